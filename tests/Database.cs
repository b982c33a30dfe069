/*
 * Empties the shared database before each test and runs tests one at a time, because every test
 * class clears and refills the same tables in its constructor and a parallel class would truncate
 * rows another test still reads.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    using Domain.Context;

    /// <summary>
    /// Empties every table of the stand-in database, so that each test starts from known rows.
    /// </summary>
    internal static class Database
    {
        public static void Clear()
        {
            // RESTART IDENTITY resets the sequences, so rows added next get ids from 1, which the
            // tests pass as literals; CASCADE also empties any table whose foreign keys point at
            // these.
            using (var db = new CommonContext())
                db.Database.ExecuteSqlCommand(@"TRUNCATE dbo.""Evento"", dbo.""TipoNotificacion"", dbo.""Mapa"",
                    operaciones.""Centro"", operaciones.""Contrata"", operaciones.""GrupoOS"", operaciones.""TipoControlOperacion"",
                    ""operacionesE"".""EstadoOS"", ""operacionesGas"".""Team"", ""operacionesGas"".""Estado"",
                    ""operacionesGas"".""ResultadoIntervencion"", ""operacionesGas"".""MotivoFracaso"", ""operacionesGas"".""TipoOperacion""
                    RESTART IDENTITY CASCADE");
        }
    }
}
