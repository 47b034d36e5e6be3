/*
 * Holds the server settings that BLL stores and returns. The full constructor turns a missing
 * PosliMail or ZasilatDorucenky into false, while DobaPoslani stays nullable and MailZakaznika is
 * kept as given.
 */
using System;

namespace QuaviVel.Server
{
    /// <summary>
    /// Nastavení serveru
    /// </summary>
    public class ServerNastaveni
    {
        public Boolean PosliMail { get; set; }
        public int? DobaPoslani  { get; set; }
        public String MailZakaznika { get; set; }
        public Boolean ZasilatDorucenky { get; set; }


        public ServerNastaveni()
        {
        }

        public ServerNastaveni(Boolean? PosliMail, int? DobaPoslani, String MailZakaznika, Boolean? ZasilatDorucenky)
        {
            // For example, new ServerNastaveni(null, 5, null, true) gives PosliMail false and
            // ZasilatDorucenky true.
            if (!PosliMail.HasValue)
            {
                this.PosliMail = false;
            }
            else
            {
                this.PosliMail = PosliMail.Value;
            }

            this.DobaPoslani = DobaPoslani;
            this.MailZakaznika = MailZakaznika;

            if (!ZasilatDorucenky.HasValue)
            {
                this.ZasilatDorucenky = false;
            }
            else
            {
                this.ZasilatDorucenky = ZasilatDorucenky.Value;
            }
                        
        }
                    
    }
}
