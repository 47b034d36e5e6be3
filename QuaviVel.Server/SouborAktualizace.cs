using System;

namespace QuaviVel.Server
{
    /// <summary>
    /// Struktura pro předávání jednotlivých aktualizací
    /// </summary>
    public class SouborAktualizace
    {
        /// <summary>
        /// Both properties stay null until the caller sets them.
        /// </summary>
        public String PlnyNazev { get; set; }
        public Byte[] DataSouboru { get; set; }
    }
}
