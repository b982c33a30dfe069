using Domain.DAL;
using EntitiesCommon.Entities;
using System;

namespace Example
{
    /// <summary>
    /// The library's example: adds an event through DMCommon, then lists the events.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var dm = new DMCommon())
            {
                dm.AddEvento(new Evento { Descripcion = args.Length > 0 ? args[0] : "Example event", Fecha = DateTime.Now });
                foreach (Evento evento in dm.GetEventos())
                    Console.WriteLine("{0}\t{1:yyyy-MM-dd HH:mm}\t{2}", evento.ID, evento.Fecha, evento.Descripcion);
            }
        }
    }
}
