/*
 * Represents one row of the Logy table: a long key, the message and two optional links, to a
 * transaction log and to a customer, each of which may be null.
 */
namespace QuaviVel.Server
{
    /// <summary>
    /// Represents the log from table Logy
    /// </summary>
    public class Logy
    {
        /// <summary>
        /// Autoincremental Key
        /// </summary>
        public long Id { get; set; }
        public string Zprava { get; set; }
        public int? IdTransLog { get; set; }
        public int? IdZakaznik { get; set; }

        public Logy()
        {
        }
        public Logy(long id, string zprava, int? idTransLog, int? idZakaznik)
        {
            this.Id = id;
            this.Zprava = zprava;
            this.IdTransLog = idTransLog;
            this.IdZakaznik = idZakaznik;
        }

    }
}
