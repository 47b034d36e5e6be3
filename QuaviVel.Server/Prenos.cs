/*
 * Describes one file transfer between two users: who sent it, who receives it, the file itself,
 * and whether and when it was sent and downloaded. The two full constructors set the same fields
 * and differ only in whether a Soubor is attached. The parameterless one leaves everything at its
 * defaults, and BLL fills only IdPrijemce and Soubor when it stores a file.
 */
using System;
using System.Web.Services;

namespace QuaviVel.Server
{
    /// <summary>
    /// Datová struktura pro přenos souborů mezi aplikační logikou a databázovou vrstvou
    /// </summary>
    public class Prenos
    {
        public int Id { get; set; }
        public string IdOdesilatel { get; set; }
        public string IdPrijemce { get; set; }
        public Soubor Soubor { get; set; }
        public bool Odeslano { get; set; }
        public bool Stazeno { get; set; }
        public DateTime DatumOdeslani { get; set; }
        public DateTime? DatumStazeni { get; set; }
        /// <summary>
        /// Follows the XmlSerializer naming rule for XSpecified members: DatumStazeni is written
        /// only when this returns true, that is, when it has a value, so a null date is left out of
        /// the XML.
        /// </summary>
        public bool DatumStazeniSpecified
        {
            get { return DatumStazeni.HasValue; }
        }
        public short PovoleneZarizeni { get; set; }
        public short StazenoZarizenim { get; set; }


        public Prenos() { }
        public Prenos(int Id, string IdOdesilatel, string IdPrijemce, bool Odeslano, bool Stazeno, DateTime DatumOdeslani, DateTime? DatumStazeni, short PovoleneZarizeni, short StazenoZarizenim)
        {
            this.Id = Id;

            this.IdOdesilatel = IdOdesilatel;
            this.IdPrijemce = IdPrijemce;

            this.Odeslano = Odeslano;
            this.Stazeno = Stazeno;

            this.DatumOdeslani = DatumOdeslani;
            this.DatumStazeni = DatumStazeni;

            this.PovoleneZarizeni = PovoleneZarizeni;
            this.StazenoZarizenim = StazenoZarizenim;
        }

        public Prenos(int Id, string IdOdesilatel, string IdPrijemce, bool Odeslano, bool Stazeno, DateTime DatumOdeslani, DateTime? DatumStazeni, short PovoleneZarizeni, short StazenoZarizenim, Soubor soubor)
        {
            this.Id = Id;

            this.IdOdesilatel = IdOdesilatel;
            this.IdPrijemce = IdPrijemce;

            this.Odeslano = Odeslano;
            this.Stazeno = Stazeno;

            this.DatumOdeslani = DatumOdeslani;
            this.DatumStazeni = DatumStazeni;

            this.PovoleneZarizeni = PovoleneZarizeni;
            this.StazenoZarizenim = StazenoZarizenim;
            this.Soubor = soubor;
        }
    }
}
