/*
 * Talks to the running site through the client's generated SOAP client. Each call builds a Server
 * with the site URL and an AuthHeader for a customer made by Prostredi.Zakaznik. Files travel as
 * Soubor objects with size and CRC: they are sent with PosliSoubor, listed with
 * VratSeznamKeStazeni, fetched with StahniSoubor and confirmed with OznacSouborStazeny. The tests
 * check this path, its refusals, and the rows left in the database, read through psql.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using QuaviVel.Klient.Server;
using QuaviVel.Utils;
using Xunit;

namespace QuaviVel.Tests
{
    /// <summary>SOAP calls to the running site, made through the client's own web-service client.</summary>
    public class ServerTests
    {
        /// <summary>
        /// Login is the lower-case id and UserId the id itself, as Prostredi.Zakaznik stores them;
        /// any other password is expected to fail.
        /// </summary>
        private static Server Klient(string id, string heslo = "heslo")
        {
            return new Server { Url = Prostredi.Url, AuthHeaderValue = new AuthHeader { Login = id.ToLower(), Heslo = heslo, UserId = id } };
        }

        private static Soubor Soubor(string jmeno, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            // Size and CRC are computed from the UTF-8 bytes; they are the values the site checks
            // the data against.
            return new Soubor { Jmeno = jmeno, Data = data, Velikost = data.Length, Crc = Crc32.Spocitej(data) };
        }

        [Fact]
        public void OvereniPripojeni_OdpoviTrue()
        {
            Assert.True(Klient(Prostredi.Zakaznik()).OvereniPripojeni());
        }

        [Fact]
        public void SpatneHeslo_OdmitnutoAZapsanaChyba()
        {
            string id = Prostredi.Zakaznik();
            // Counts this customer's log rows before the failed call.
            int pred = int.Parse(Prostredi.Sql("SELECT count(*) FROM logy WHERE id_zakaznik = :'p0';", id));
            var chyba = Assert.Throws<SoapException>(() => Klient(id, "spatne").VratSeznamKeStazeni(""));
            Assert.Contains("Chyba při autentifikaci", chyba.Message);
            // One failed login adds exactly one row to logy.
            Assert.Equal(pred + 1, int.Parse(Prostredi.Sql("SELECT count(*) FROM logy WHERE id_zakaznik = :'p0';", id)));

            // Counts the open connections of the site's database user, leaving out psql's own.
            const string spojeni = "SELECT count(*) FROM pg_stat_activity WHERE usename = 'quavivel' AND application_name <> 'psql';";
            int otevrena = int.Parse(Prostredi.Sql(spojeni));
            for (int i = 0; i < 5; i++) Assert.Throws<SoapException>(() => Klient(id, "spatne").VratSeznamKeStazeni(""));
            // Five more failures may leave at most one extra open connection.
            Assert.True(int.Parse(Prostredi.Sql(spojeni)) <= otevrena + 1);
        }

        [Fact]
        public void Prenos_UlozeniSeznamStazeniOznaceniADorucenka()
        {
            string a = Prostredi.Zakaznik(dorucenky: true), b = Prostredi.Zakaznik();
            Klient(a).PosliSoubor(b, Soubor("zprava.txt", "ahoj"));

            // When nothing waits the list comes back null, not empty; the sender has nothing yet.
            Assert.Null(Klient(a).VratSeznamKeStazeni(""));
            var seznam = Klient(b).VratSeznamKeStazeni("");
            var prenos = Assert.Single(seznam);
            Assert.Equal(a, prenos.IdOdesilatel);
            Assert.Equal("zprava.txt", prenos.Soubor.Jmeno);

            var soubor = Klient(b).StahniSoubor(prenos.Soubor.Id);
            Assert.Equal("ahoj", Encoding.UTF8.GetString(soubor.Data));
            // The CRC that comes with the file matches its data.
            Assert.Equal(Crc32.Spocitej(soubor.Data), soubor.Crc);

            // Marking the file downloaded removes it from b's list; because a asked for receipts,
            // a receipt is expected in a's list.
            Klient(b).OznacSouborStazeny(prenos.Soubor.Id);
            Assert.Null(Klient(b).VratSeznamKeStazeni(""));
            var dorucenka = Assert.Single(Klient(a).VratSeznamKeStazeni(""));
            Assert.Equal(b, dorucenka.IdOdesilatel);
            // The receipt comes from b and is named after the file with that suffix added.
            Assert.Equal("zprava.txt.ralberio", dorucenka.Soubor.Jmeno);
        }

        [Fact]
        public void ChybnePrenosy_CrcNeznamyPrijemceCiziSoubor()
        {
            string a = Prostredi.Zakaznik(), b = Prostredi.Zakaznik(), c = Prostredi.Zakaznik();
            var vadny = Soubor("vadny.txt", "data");
            // A CRC one off from the correct value must be refused with a message naming the file.
            vadny.Crc++;
            Assert.Contains("CRC součet souboru vadny.txt nesouhlasí", Assert.Throws<SoapException>(() => Klient(a).PosliSoubor(b, vadny)).Message);
            // NIKDO is not a customer and is refused as lacking permission.
            Assert.Contains("Uživatel nemá dostatečné oprávnění k odeslání souboru.",
                Assert.Throws<SoapException>(() => Klient(a).PosliSoubor("NIKDO", Soubor("x.txt", "x"))).Message);
            Assert.Null(Klient(b).VratSeznamKeStazeni(""));

            Klient(a).PosliSoubor(b, Soubor("pro-b.txt", "b"));
            int idSouboru = Klient(b).VratSeznamKeStazeni("").Single().Soubor.Id;
            // c is neither sender nor recipient, so downloading b's file fails, and the failure is
            // logged once for c.
            Assert.Throws<SoapException>(() => Klient(c).StahniSoubor(idSouboru));
            Assert.Equal("1", Prostredi.Sql("SELECT count(*) FROM logy WHERE id_zakaznik = :'p0';", c));
        }

        [Fact]
        public void BezDorucenek_OdesilatelZadnouNedostane()
        {
            // Zakaznik defaults to no receipts, so a asked for none.
            string a = Prostredi.Zakaznik(), b = Prostredi.Zakaznik();
            Klient(a).PosliSoubor(b, Soubor("bez.txt", "x"));
            Klient(b).OznacSouborStazeny(Klient(b).VratSeznamKeStazeni("").Single().Soubor.Id);
            Assert.Null(Klient(a).VratSeznamKeStazeni(""));
        }

        [Fact]
        public void Nastaveni_VratiCoUlozilo()
        {
            string id = Prostredi.Zakaznik();
            // Uses the Konfigurator's own web-service client, which has its own AuthHeader type.
            var server = new QuaviVel.Konfigurator.Server.Server { Url = Prostredi.Url,
                AuthHeaderValue = new QuaviVel.Konfigurator.Server.AuthHeader { Login = id.ToLower(), Heslo = "heslo", UserId = id } };
            server.UlozNastaveni(new QuaviVel.Konfigurator.Server.ServerNastaveni { PosliMail = true, DobaPoslani = 12, MailZakaznika = "a@b.cz", ZasilatDorucenky = true });
            var n = server.VratNastaveni();
            Assert.True(n.PosliMail);
            Assert.Equal(12, n.DobaPoslani);
            Assert.Equal("a@b.cz", n.MailZakaznika);
            Assert.True(n.ZasilatDorucenky);
        }

        [Fact]
        public void Verze_ZeSouboruVerzi()
        {
            var server = Klient(Prostredi.Zakaznik());
            string klient = Path.Combine(Prostredi.Bin, "QuaviVelKlient.exe");
            // VratVerzi returns the assembly version of the client built into bin.
            Assert.Equal(AssemblyName.GetAssemblyName(klient).Version.ToString(), server.VratVerzi());
            var soubory = server.VratNovouVerzi();
            Assert.Equal("QuaviVelKlient.exe", Path.GetFileName(soubory.Single().PlnyNazev));
            // The single file offered as an update has the same bytes as that client.
            Assert.Equal(File.ReadAllBytes(klient), soubory[0].DataSouboru);
        }
    }
}
