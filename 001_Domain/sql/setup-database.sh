#!/usr/bin/env bash
# Creates the control tool's database and its login on the local PostgreSQL, and loads schema.sql and the
# stored procedures.
# Run as root (or as a user that may sudo to postgres); an existing database is dropped first.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run() { if [ "$(id -un)" = postgres ]; then "$@"; else su postgres -c "$(printf '%q ' "$@")"; fi; }
run psql -v ON_ERROR_STOP=1 -q -d postgres <<'SQL'
DROP DATABASE IF EXISTS controloperaciones;
DROP ROLE IF EXISTS controloperaciones;
CREATE ROLE controloperaciones LOGIN PASSWORD 'controloperaciones';
CREATE DATABASE controloperaciones OWNER controloperaciones ENCODING 'UTF8' TEMPLATE template0;
-- The import procedures read CSV files on the database's machine.
GRANT pg_read_server_files TO controloperaciones;
\connect controloperaciones
GRANT EXECUTE ON FUNCTION pg_read_file(text, bigint, bigint) TO controloperaciones;
SQL
for sql in schema electricidad gas; do
    PGPASSWORD=controloperaciones psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U controloperaciones -d controloperaciones -f "$here/$sql.sql"
done
