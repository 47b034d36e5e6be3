namespace QuaviVel.Server
{
    /// <summary>
    /// Datová struktura pro přenos souborů mezi aplikační logikou a databázovou vrstvou
    /// </summary>
    public class Soubor
    {
        public int Id { get; set; }
        public string Jmeno { get; set; }
        /// <summary>
        /// Set apart from Data, so nothing here makes it equal Data.Length.
        /// </summary>
        public int Velikost { get; set; }
        public byte[] Data { get; set; }
        public uint? Crc { get; set; }       

        public Soubor() { }
        public Soubor(int Id, string Jmeno, int Velikost, byte[] Data, uint? Crc)
        {
            this.Id = Id;
            this.Jmeno = Jmeno;
            this.Velikost = Velikost;
            this.Data = Data;
            this.Crc = Crc;
        }
    }
}
