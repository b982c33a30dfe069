#!/usr/bin/env bash
# Starts or stops the two Web Forms sites on 127.0.0.1: each under its own fastcgi-mono-server4, behind
# one nginx. Web on port 8080, WebForms_ControlOperaciones on port 8081. Build them first.
#   004_Web/sites.sh start | stop
set -euo pipefail
src=$(cd "$(dirname "$0")/src" && pwd)
run=${TMPDIR:-/tmp}/controloperaciones-sites
sites=("Web 8080 9000" "WebForms_ControlOperaciones 8081 9001")

stop() {
    [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
    for pid in "$run"/fastcgi-*.pid; do
        [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
        rm -f "$pid"
    done
}

start() {
    stop
    mkdir -p "$run"
    {
        echo "pid $run/nginx.pid; error_log $run/nginx-error.log; events {}"
        echo "http { access_log $run/nginx-access.log;"
        for site in "${sites[@]}"; do
            set -- $site
            echo "  server { listen 127.0.0.1:$2; root $src/$1; index Default.aspx;"
            echo "    location / { include /etc/nginx/fastcgi_params; fastcgi_index Default.aspx;"
            echo "      fastcgi_param PATH_INFO \"\"; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;"
            echo "      fastcgi_pass 127.0.0.1:$3; } }"
        done
        echo "}"
    } > "$run/nginx.conf"
    for site in "${sites[@]}"; do
        set -- $site
        MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$src/$1" /socket=tcp:127.0.0.1:$3 \
            > "$run/fastcgi-$1.log" 2>&1 &
        echo $! > "$run/fastcgi-$1.pid"
    done
    nginx -c "$run/nginx.conf"
    for site in "${sites[@]}"; do
        set -- $site
        for i in $(seq 60); do
            [ "$(curl -s -o /dev/null -w "%{http_code}" "http://127.0.0.1:$2/")" != 502 ] && break
            sleep 1
        done
        echo "$1: http://127.0.0.1:$2/"
    done
}

"${1:-start}"
