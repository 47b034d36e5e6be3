/*
 * Runs the client in three ways and checks the results on disk, in the log text and with SQL. It
 * starts the client as a separate process through Prostredi.Spust, drives its main window in code,
 * and calls Proxy and Log directly. Each test creates fresh customers in the site's database and a
 * fresh folder tree with Upload, Download, Logs and Archiv. The tests that load settings through
 * Nastaveni.NacistNastaveni share that static state, and test parallelization is turned off for
 * the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuaviVel.Klient;
using QuaviVel.Konfigurator;
using Xunit;

namespace QuaviVel.Tests
{
    /// <summary>The client: headless runs as a user starts them, and the rules of Proxy against the running site.</summary>
    public class KlientTests
    {
        [Fact]
        public void Odeslani_SouboryKPrijemcumArchivaceNeznamyPrijemceVelkySoubor()
        {
            // a is the sender whose settings are used and b the recipient; both are real
            // customers, so the site accepts the transfer.
            string a = Prostredi.Zakaznik(), b = Prostredi.Zakaznik(), koren = Prostredi.NovaSlozka();
            // With archiving on, sent files are expected to move into Archiv under the recipient's
            // folder instead of being deleted.
            string nastaveni = Prostredi.NastaveniZakaznika(a, koren, "OdeslaniPouzitArchovat", "true");
            Directory.CreateDirectory(koren + "/Upload/" + b);
            // NIKDO is not a customer, so the file under it must stay in place and be logged as
            // not sent.
            Directory.CreateDirectory(koren + "/Upload/NIKDO");
            File.WriteAllText(koren + "/Upload/" + b + "/zprava.txt", "ahoj");
            File.WriteAllText(koren + "/Upload/" + b + "/rozepsane.tmp", "x");
            // 5 242 881 bytes is one byte over 5 × 1 048 576, just enough to trip the size rule
            // logged below.
            File.WriteAllBytes(koren + "/Upload/" + b + "/velky.bin", new byte[5242881]);
            File.WriteAllText(koren + "/Upload/NIKDO/nikomu.txt", "x");

            // -c names the settings file and -s asks for sending; the process must end with code 0
            // even though some files were refused.
            Assert.Equal(0, Prostredi.Spust("QuaviVelKlient.exe", "-c " + nastaveni + " -s"));

            Assert.True(File.Exists(koren + "/Archiv/" + b + "/zprava.txt"));
            Assert.False(File.Exists(koren + "/Upload/" + b + "/zprava.txt"));
            // A .tmp file is left in the upload folder unsent.
            Assert.True(File.Exists(koren + "/Upload/" + b + "/rozepsane.tmp"));
            Assert.True(File.Exists(koren + "/Upload/NIKDO/nikomu.txt"));
            string log = Prostredi.Log(koren);
            Assert.Contains("Soubor zprava.txt byl odeslán uživateli " + b, log);
            Assert.Contains("Soubor velky.bin je větší než 5 MB", log);
            Assert.Contains("nikomu.txt nebyl odeslán", log);
            // psql prints one row per line, so equality with a single name also proves that only
            // one transfer to b was recorded.
            Assert.Equal("zprava.txt", Prostredi.Sql("SELECT s.f_jmeno FROM prenos p JOIN soubor s USING (f_id) WHERE p.id_prijemce = :'p0';", b));
        }

        [Fact]
        public void Prijem_DoSlozkyOdesilateleSIndexemAOznacenim()
        {
            // Two customers with separate folder trees: a sends from ka and b receives into kb.
            string a = Prostredi.Zakaznik(), b = Prostredi.Zakaznik(), ka = Prostredi.NovaSlozka(), kb = Prostredi.NovaSlozka();
            // The receiver's settings turn on indexing of clashing names and the two subfolder
            // options that the XML files below are sorted by.
            string na = Prostredi.NastaveniZakaznika(a, ka), nb = Prostredi.NastaveniZakaznika(b, kb, "PrijemIndexovat", "true", "PrijemPodslozkaLIS", "true", "PrijemPodslozkaLab", "true");
            Directory.CreateDirectory(ka + "/Upload/" + b);
            File.WriteAllText(ka + "/Upload/" + b + "/zprava.txt", "nova");
            // The test expects this file under LISX/LAB1, taken from the kod_prog attribute and
            // the jmeno element; the copy with a second dot checks that such names are sorted the
            // same way.
            File.WriteAllText(ka + "/Upload/" + b + "/vysledek.xml", "<zprava><hlavicka kod_prog=\"LISX\"/><is><a><jmeno>LAB1</jmeno></a></is></zprava>");
            File.Copy(ka + "/Upload/" + b + "/vysledek.xml", ka + "/Upload/" + b + "/vysledek.v2.xml");
            File.WriteAllText(ka + "/Upload/" + b + "/bezpripony", "x");
            Assert.Equal(0, Prostredi.Spust("QuaviVelKlient.exe", "-c " + na + " -s"));
            // An older zprava.txt already waits in the sender's download folder, so the new file
            // must not overwrite it.
            Directory.CreateDirectory(kb + "/Download/" + a);
            File.WriteAllText(kb + "/Download/" + a + "/zprava.txt", "stara");

            Assert.Equal(0, Prostredi.Spust("QuaviVelKlient.exe", "-c " + nb + " -r"));

            Assert.Equal("stara", File.ReadAllText(kb + "/Download/" + a + "/zprava.txt"));
            // With indexing on, the clash becomes zprava(1).txt, with the number placed before the
            // extension.
            Assert.Equal("nova", File.ReadAllText(kb + "/Download/" + a + "/zprava(1).txt"));
            Assert.True(File.Exists(kb + "/Download/" + a + "/LISX/LAB1/vysledek.xml"));
            Assert.True(File.Exists(kb + "/Download/" + a + "/LISX/LAB1/vysledek.v2.xml"));
            // A file without an extension is stored directly in the sender's folder.
            Assert.True(File.Exists(kb + "/Download/" + a + "/bezpripony"));
            // There are four transfers to b, and each is expected to be marked downloaded after
            // the receive run.
            Assert.Equal("true|true|true|true", Prostredi.Sql("SELECT string_agg(stazeno::text, '|') FROM prenos WHERE id_prijemce = :'p0';", b));
        }

        [Fact]
        public void Okno_OdeslatTlacitkemAPripojeni()
        {
            string a = Prostredi.Zakaznik(), b = Prostredi.Zakaznik(), koren = Prostredi.NovaSlozka();
            // Settings are loaded into the static Nastaveni before the window is made, so its Load
            // sees this customer.
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika(a, koren, "OdeslaniPouzitArchovat", "true"));
            Directory.CreateDirectory(koren + "/Upload/" + b);
            using (var okno = Prostredi.Ukaz(new HlavniOkno()))
            {
                // The file is written after the window is shown, so only the button click can have
                // sent it.
                File.WriteAllText(koren + "/Upload/" + b + "/tlacitkem.txt", "x");
                var odeslat = Prostredi.Pole<Button>(okno, "btnOdeslat");
                Prostredi.Volej(okno, "btnOdeslat_Click", okno, EventArgs.Empty);
                // Waits up to 10 seconds, 200 rounds of 50 ms with window messages handled, for
                // the button to be enabled again; the test takes that as the end of sending.
                Prostredi.Cekej(() => odeslat.Enabled, 10);
            }
            Assert.Equal("tlacitkem.txt", Prostredi.Sql("SELECT s.f_jmeno FROM prenos p JOIN soubor s USING (f_id) WHERE p.id_prijemce = :'p0';", b));
            Assert.True(File.Exists(koren + "/Archiv/" + b + "/tlacitkem.txt"));
            Assert.Contains("Navázáno spojení se serverem.", Prostredi.Log(koren));
        }

        /// <summary>
        /// Logs in as the customer id with the lower-case login and the password that
        /// Prostredi.Zakaznik stores.
        /// </summary>
        private static Proxy Proxy(string id)
        {
            return new Proxy(id.ToLower(), "heslo", Prostredi.Url, id);
        }

        [Fact]
        public void SeradDlePriority_NejdrivPriponyVZadanemPoradi()
        {
            Func<string, QuaviVel.Klient.Server.Prenos> p = j => new QuaviVel.Klient.Server.Prenos { Soubor = new QuaviVel.Klient.Server.Soubor { Jmeno = j } };
            // Calls the non-public method by reflection with four transfers and a
            // semicolon-separated list of extensions in priority order.
            var serazeno = (QuaviVel.Klient.Server.Prenos[])Prostredi.Volej(Proxy("X"), "SeradDlePriority",
                new[] { p("a.txt"), p("b.pdf"), p("c.xml"), p("d.PDF") }, "PDF;XML;");
            // Matching ignores case, so d.PDF joins b.pdf. Files with the same extension keep
            // their input order, and unlisted extensions come last.
            Assert.Equal(new[] { "b.pdf", "d.PDF", "c.xml", "a.txt" }, serazeno.Select(x => x.Soubor.Jmeno));
        }

        [Fact]
        public void ArchivaceOdeslanych_PodslozkyDataAIndex()
        {
            string koren = Prostredi.NovaSlozka();
            var proxy = Proxy("X");
            File.WriteAllText(koren + "/a.txt", "1");
            // With these flags the file goes into year, month and day folders for today instead of
            // the recipient folder B.
            proxy.ArchiveFile(koren + "/a.txt", koren + "/Archiv", "B", true, false, true);
            Assert.True(File.Exists(string.Format("{0}/Archiv/{1:yyyy}/{1:MM}/{1:dd}/a.txt", koren, DateTime.Now)));

            File.WriteAllText(koren + "/a.txt", "2");
            proxy.ArchiveFile(koren + "/a.txt", koren + "/Archiv", "B", true);
            File.WriteAllText(koren + "/a.txt", "3");
            // The extra flag keeps the existing a.txt in B and writes the new file as a_01.txt.
            proxy.ArchiveFile(koren + "/a.txt", koren + "/Archiv", "B", true, true);
            Assert.Equal("2", File.ReadAllText(koren + "/Archiv/B/a.txt"));
            Assert.Equal("3", File.ReadAllText(koren + "/Archiv/B/a_01.txt"));
        }

        [Fact]
        public void Statistika_ChybyAUspechyOdeslani()
        {
            string a = Prostredi.Zakaznik(), b = Prostredi.Zakaznik(), koren = Prostredi.NovaSlozka();
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika(a, koren));
            Directory.CreateDirectory(koren + "/Upload/" + b);
            File.WriteAllBytes(koren + "/Upload/" + b + "/velky.bin", new byte[5242881]);
            File.WriteAllText(koren + "/Upload/" + b + "/maly.txt", "x");
            var proxy = Proxy(a);
            // Sends everything under Upload with the settings loaded above; archiving is not asked
            // for, so the sent file is expected to be deleted.
            proxy.PosliVsechnySoubory(koren + "/Upload", "", false, false, false);
            // Two files were tried: the small one counts as one operation, and the oversized one
            // counts as one error and stays in place.
            Assert.Equal(2, proxy.StatistikaPrenosu.PosilanoCelkem);
            Assert.Equal(1, proxy.StatistikaPrenosu.PoslanoPocetOperaci);
            Assert.Equal(1, proxy.StatistikaPrenosu.PoslanoPocetChyb);
            Assert.False(File.Exists(koren + "/Upload/" + b + "/maly.txt"));
            Assert.True(File.Exists(koren + "/Upload/" + b + "/velky.bin"));
        }

        [Fact]
        public void StareLogy_KratkeJmenoAChybaMazani()
        {
            string koren = Prostredi.NovaSlozka(), logy = koren + "/Logs";
            // Log files older than one day are to be deleted; the debug and connection logs are
            // turned on so that ZalogujPripojeni writes.
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika("X", koren, "LogMazatStareSoubory", "true", "LogMazatPoDnech", "1",
                "LogVytvaretDebugLog", "true", "LogVytvaretLogPripojeni", "true"));
            // x.log has a name that is not a date; the test only requires that it does not stop
            // the cleanup or cause an error log.
            File.WriteAllText(logy + "/x.log", "");
            File.WriteAllText(logy + "/20200101.log", "");
            File.SetLastWriteTime(logy + "/20200101.log", new DateTime(2020, 1, 1));
            // Logging a connection also runs the cleanup, which is expected to remove the old
            // dated file without writing the error log.
            Log.ZalogujPripojeni(true);
            Assert.False(File.Exists(logy + "/20200101.log"));
            Assert.False(File.Exists(Log.CestaKLoguChyb));

            // A directory with a log's name and an old date is expected to make the cleanup fail
            // and write the error log.
            Directory.CreateDirectory(logy + "/20200102.log");
            Directory.SetLastWriteTime(logy + "/20200102.log", new DateTime(2020, 1, 2));
            Log.ZalogujPripojeni(false);
            Assert.True(File.Exists(Log.CestaKLoguChyb));
            // A null state must be logged too and must not hang; the call runs on a task with a
            // 5-second limit.
            Assert.True(System.Threading.Tasks.Task.Run(() => Log.ZalogujPripojeni(null)).Wait(5000));
            // Three calls above give three lines in the connection log.
            Assert.Equal(3, File.ReadAllLines(Log.CestaKLoguPripojeni).Length);
        }
    }
}
