/*
 * Passes requests for one authenticated caller between the web service and the SQL layer. Each
 * instance creates its own SQL object from the caller's credentials, and that object must be
 * released with SQLDispose. Uploads are checked against their CRC before they are stored, and
 * downloads get a fresh CRC. Marking a download creates a receipt, which is stored as a new
 * transfer addressed to data.UserId. Update information comes from an XML list of files whose path
 * is set in appSettings. Most failures are written to the database through UlozChybu and rethrown,
 * while VratVerzi and the receipt step log them and go on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Text;
using System.Web.Configuration;
using System.Xml.Serialization;
using QuaviVel.Server.Properties;
using QuaviVel.Utils;

namespace QuaviVel.Server
{
    /// <summary>
    /// Business logic layer, zprostředkování komunikace mezi aplikační
    /// logikou a databázovou vrstvou
    /// </summary>
    public class BLL
    {
        /// <summary>
        /// Created once in the constructor and shared by every method; it is released only when
        /// SQLDispose is called.
        /// </summary>
        protected SQL instanceSQL;
        protected AuthHeader auth;

        /// <summary>
        /// Rejects a missing header, or an empty Login or Heslo, before any database object exists;
        /// UserId is passed on unchecked and may be null or empty.
        /// </summary>
        public BLL(AuthHeader auth)
        {
            if (auth == null || String.IsNullOrEmpty(auth.Login) || String.IsNullOrEmpty(auth.Heslo))
                throw new Exception(Resources.chybaNezadanaAuthentikace);

            this.auth = auth;
            instanceSQL = new SQL(auth.Login, auth.Heslo, auth.UserId);
        }

        /// <summary>
        /// Pošle soubor na server
        /// </summary>
        public void PosliSoubor(string cil, Soubor soubor)
        {
            // Only the recipient and the file are set here; the remaining transfer fields keep
            // their default values.
            Prenos prenos = new Prenos();
            prenos.IdPrijemce = cil;
            prenos.Soubor = soubor;

            // A null soubor.Crc never matches, because the lifted != returns true against null, so
            // such uploads fail the check; a null soubor ends in a NullReferenceException, which
            // is logged and rethrown like a mismatch.
            try
            {
                //kontrola Crc
                if (Crc32.Spocitej(soubor.Data) != soubor.Crc)
                    throw new Exception(String.Format(Resources.chybaNesoulasiCrc, soubor.Jmeno));

                // Reached only when the computed checksum equals the one the client sent.
                instanceSQL.UlozPrenosSoubor(prenos);
            }
            catch (Exception ex)
            {
                // The error is logged first and then rethrown, so the web method still reports the
                // failure to the client.
                UlozChybu(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Vrací seznam nestažených souborů pro daného klienta
        /// </summary>
        public List<Prenos> SeznamNestazenychPrenosu(string TypSouboru)
        {
            try {
                return instanceSQL.SeznamNestazenychPrenosu(TypSouboru);
            }
            catch (Exception ex) {
                UlozChybu(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stahe soubor ze serveru, jehož Id je zadané
        /// </summary>
        public Soubor StahniSoubor(int id)
        {
            try
            {
                Soubor soubor = instanceSQL.StahniSoubor(id);
                // The checksum is recomputed from the stored bytes on every download so the client
                // can check what it receives; a null result from the SQL layer ends in a
                // NullReferenceException that is logged and rethrown.
                soubor.Crc = Crc32.Spocitej(soubor.Data);
                return soubor;
            }
            catch (Exception ex)
            {
                UlozChybu(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Slouží k odeslání informace, že soubor s příslušným Id  již byl klientem stáhnut
        /// </summary>
        /// <param name="idSouboru"></param>
        public void OznacSouborStazeny(int idSouboru)
        {
            try
            {
                // The file is marked first, so a failed mark throws before any receipt is built.
                instanceSQL.SouborStazeno(idSouboru);
                // PosliDorucenku catches and logs its own errors, so once the mark is stored a
                // failed receipt never makes this call fail.
                PosliDorucenku(idSouboru);
            }
            catch (Exception ex)
            {
                UlozChybu(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Ukládá nastavení serveru
        /// </summary>
        public void UlozNastaveni(ServerNastaveni nastaveni)
        {
            try
            {
                instanceSQL.UlozNastaveni(nastaveni);
            }
            catch (Exception ex)
            {
                UlozChybu(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Vrací nastaveni serveru
        /// </summary>
        /// <returns></returns>
        public ServerNastaveni VratNastaveni()
        {
            try {
                return instanceSQL.VratNastaveni();
            }
            catch (Exception ex) {
                UlozChybu(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Vrací aktuální verzi komponent serveru
        /// </summary>
        /// <returns></returns>
        public string VratVerzi()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(SouborAktualizace[]));
                SouborAktualizace[] verze;
                // A missing appSettings key makes ToString throw on null; like an unreadable or
                // malformed file, this ends in the catch below.
                using (StreamReader ctecka = File.OpenText(WebConfigurationManager.AppSettings["PathToLastestVersionKlientFile"].ToString()))
                    verze = (SouborAktualizace[])ser.Deserialize(ctecka);
                return AssemblyName.GetAssemblyName(verze[0].PlnyNazev).Version.ToString();
            }
            catch (Exception ex)
            {
                UlozChybu(ex);
                // Unlike the other methods, failures here are logged and returned as null, and
                // that includes an empty list, where verze[0] throws.
                return null;
            }
        }

        /// <summary>
        /// Vrací novou verzi komponent serveru
        /// Důležité: U komponent je zde nutno uvádět i plnou cestu ke komponentě
        /// </summary>
        /// <returns></returns>
        public SouborAktualizace[] VratNovouVerzi()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(SouborAktualizace[]));
                SouborAktualizace[] verze;
                using (StreamReader ctecka = File.OpenText(WebConfigurationManager.AppSettings["PathToLastestVersionKlientFile"].ToString()))
                    verze = (SouborAktualizace[])ser.Deserialize(ctecka);
                // Every listed file is read whole into memory; a single missing file fails the
                // whole call, and no partial list is returned.
                foreach (SouborAktualizace item in verze)
                {
                    item.DataSouboru = File.ReadAllBytes(item.PlnyNazev);
                }
                return verze;
            }
            catch (Exception ex)
            {
                UlozChybu(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Ukládání errorů do databáze
        /// </summary>
        public void UlozChybu(Exception ex)
        {
            UlozChybu(ex, null);
        }

        /// <summary>
        /// Only ex.Message reaches the database, without the type or stack trace; idTransLog is
        /// null when called through the overload above.
        /// </summary>
        public void UlozChybu(Exception ex, int? idTransLog)
        {
            try
            {
                instanceSQL.UlozChybu(ex.Message, idTransLog);
            }
            catch (Exception) {
                // SQL.UlozChybu has already written this failure to the event log; the caller
                // goes on with the original error.
            }
        }

        /// <summary>
        /// Generuje doručenku a odešle jí zpět
        /// </summary>
        /// <param name="IdSouboru"></param>
        private void PosliDorucenku(int IdSouboru)
        {
            try
            {
                DataDorucenky data = instanceSQL.VratDorucenku(IdSouboru);
                // With no receipt data, nothing is sent and nothing is logged.
                if (data == null)
                {
                    return;
                }

                // The times are inserted exactly as the strings the SQL layer returned, with no
                // formatting here.
                string Zprava = "Doručenka " + Environment.NewLine + Environment.NewLine
                    + "Soubor  : " + data.nazev + Environment.NewLine
                    + "Posláno : " + data.uploadTime + Environment.NewLine
                    + "Příjemce: " + data.TargetUserId + Environment.NewLine
                    + "Doručeno: " + data.downloadTime;
                UTF8Encoding enc = new UTF8Encoding();
                // Crc and Velikost come from the UTF-8 bytes rather than the characters:
                // "Doručenka" has 9 characters but takes 10 bytes, because č is two bytes.
                byte[] soubor = enc.GetBytes(Zprava);
                Prenos oPrenos = new Prenos();
                // The receipt goes to data.UserId, while TargetUserId, shown as Příjemce in the
                // text, is passed to UlozPrenosSoubor as a separate argument.
                oPrenos.IdPrijemce = data.UserId;
                oPrenos.Soubor = new Soubor();
                // For example, a file named "data.xml" produces a receipt named
                // "data.xml.ralberio".
                oPrenos.Soubor.Jmeno = data.nazev + ".ralberio";
                oPrenos.Soubor.Crc = Crc32.Spocitej(soubor);
                oPrenos.Soubor.Data = soubor;
                oPrenos.Soubor.Velikost = soubor.Length;

                instanceSQL.UlozPrenosSoubor(oPrenos, data.TargetUserId);
            }
            catch (Exception ex) {
                // Logged but not rethrown, so the receipt stays optional for OznacSouborStazeny.
                UlozChybu(ex);
            }

        }

        /// <summary>
        /// Must be called once the instance is no longer needed; the web methods in Server call it
        /// after every request, on success and on failure.
        /// </summary>
        public void SQLDispose()
        {
            instanceSQL.Dispose();
        }
    }
}
