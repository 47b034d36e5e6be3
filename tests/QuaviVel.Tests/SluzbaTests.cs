/*
 * Tests the background service in two ways: through the service-control class ObsluhaSluzby and
 * the client's windows, and by running the service itself. Each test points QUAVIVEL_SERVICES at
 * its own folder and writes a .service file there to make a service count as installed. Toggling
 * the service checkbox in the settings window should start or stop the service. The tests then
 * check the messages shown, KontrolaSluzby and the dated state log. One test calls the service's
 * HlavniProces directly; another launches it under mono-service and ends it with kill, using the
 * process id from the lock file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaviVel.Klient;
using QuaviVel.Konfigurator;
using QuaviVel.Utils;
using Xunit;

namespace QuaviVel.Tests
{
    /// <summary>The service under mono-service, and the Konfigurator's ObsluhaSluzby over the service-manager stand-in.</summary>
    public class SluzbaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own value from
        /// Prostredi.NovaSlozka().
        /// </summary>
        private readonly string registrace = Prostredi.NovaSlozka();
        /// <summary>
        /// Set only by tests that place settings in bin; the others leave it null, hence the check
        /// in Dispose.
        /// </summary>
        private IDisposable nastaveniVBin;

        public SluzbaTests()
        {
            // The tests write .service files into this folder and expect KontrolaSluzby to react,
            // so the registration lookup depends on this variable being set before any window or
            // ObsluhaSluzby is created.
            Environment.SetEnvironmentVariable("QUAVIVEL_SERVICES", registrace);
        }

        public void Dispose()
        {
            if (nastaveniVBin != null) nastaveniVBin.Dispose();
            // Cleared so the variable does not carry over into tests of other classes running in
            // the same process.
            Environment.SetEnvironmentVariable("QUAVIVEL_SERVICES", null);
        }

        private static string StavovyLog()
        {
            // The file name starts with today's date as eight digits, so only the current day's
            // log is read; a missing file yields "" and thus no matching lines.
            string soubor = Path.Combine(Prostredi.Bin, "Logs", DateTime.Today.ToString("yyyyMMdd") + "_ServiceState.log");
            return File.Exists(soubor) ? File.ReadAllText(soubor) : "";
        }

        [Fact]
        public void BezInstalace_SluzbaNebeziABezChyby()
        {
            // With no .service file, the check must return false and show no message at all.
            var hlasky = Prostredi.Hlasky(() => Assert.False(new ObsluhaSluzby().KontrolaSluzby()));
            Assert.Empty(hlasky);
            Assert.False(Nastaveni.NastaveniAplikace.Service);
        }

        private static List<string> OkSeSluzbou(bool sluzba)
        {
            // The checkbox must be enabled before it is set; Klik returns the texts shown after
            // pressing OK.
            using (var okno = Prostredi.Ukaz(new OknoNastaveni()))
            {
                Assert.True(Prostredi.Pole<CheckBox>(okno, "chbxNastavitJakoSluzbu").Enabled);
                Prostredi.Pole<CheckBox>(okno, "chbxNastavitJakoSluzbu").Checked = sluzba;
                return Prostredi.Klik(okno, "btnOk");
            }
        }

        [Fact]
        public void Nainstalovana_SpustitAZastavitZOknaAKlientUstoupi()
        {
            string koren = Prostredi.NovaSlozka(), soubor = Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), koren);
            nastaveniVBin = Prostredi.NastaveniVBin(soubor);
            Nastaveni.NacistNastaveni(soubor);
            // Registers the service under the name MediDat; the file holds the path of the service
            // executable and a newline.
            File.WriteAllText(Path.Combine(registrace, "MediDat.service"), Path.Combine(Prostredi.Bin, "QuaviVelSluzba.exe") + "\n");
            // Counts earlier start lines, since the day's log may already hold starts from other
            // tests; the wait below then needs one more line.
            int pocetStartu = StavovyLog().Split('\n').Count(r => r.Contains("byla spuštěna"));

            Assert.Contains("Služba QuaviVel byla spuštěna. Soubory se nyní přenášejí službou.", OkSeSluzbou(true));
            Assert.True(new ObsluhaSluzby().KontrolaSluzby());
            Prostredi.Cekej(() => StavovyLog().Split('\n').Count(r => r.Contains("byla spuštěna")) > pocetStartu, 30);

            using (var okno = new HlavniOkno())
            {
                var odeslat = Prostredi.Pole<Button>(okno, "btnOdeslat");
                foreach (var tlacitko in new[] { "btnOdeslat", "btnStahnout" })
                {
                    Assert.Contains("Aplikace je již spuštěna jako služba.\nSoubory přenáší služba.",
                        Prostredi.Klik(okno, tlacitko).Select(t => t.Replace(Environment.NewLine, "\n")));
                    Assert.True(odeslat.Enabled);
                }
                Directory.CreateDirectory(koren + "/Upload/NIKDO");
                File.WriteAllText(koren + "/Upload/NIKDO/x.txt", "x");
                // A file waits for upload and the auto-send timer fires, yet it must not reach the
                // client log, because transfers belong to the running service.
                Prostredi.Volej(okno, "tmrAutomatickyOdeslat_Tick", null, null);
                Assert.DoesNotContain("x.txt", Prostredi.Log(koren));
            }

            Assert.Contains("Služba QuaviVel byla zastavena.", OkSeSluzbou(false));
            Assert.False(new ObsluhaSluzby().KontrolaSluzby());
            // Stopping must leave the stop entry as the last line of the state log.
            Assert.EndsWith("Služba MediDat byla zastavena.", StavovyLog().TrimEnd());
        }

        [Fact]
        public void AlternativniNazev_SpustitAZastavitZOkna()
        {
            string soubor = Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka());
            nastaveniVBin = Prostredi.NastaveniVBin(soubor);
            Nastaveni.NacistNastaveni(soubor);
            // Same flow with the registration named QuaviVel.service instead of MediDat.service.
            File.WriteAllText(Path.Combine(registrace, "QuaviVel.service"), Path.Combine(Prostredi.Bin, "QuaviVelSluzba.exe") + "\n");

            Assert.Contains("Služba QuaviVel byla spuštěna. Soubory se nyní přenášejí službou.", OkSeSluzbou(true));
            Assert.Contains("Služba QuaviVel byla zastavena.", OkSeSluzbou(false));
            Assert.False(new ObsluhaSluzby().KontrolaSluzby());
        }

        [Fact]
        public void NulovyInterval_DalsiPruchodCasovacemBezRekurze()
        {
            string soubor = Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka(), "IntervalOdchoziStr", "2s", "IntervalPrichoziStr", "0");
            // Places the settings beside the service assembly, where the service constructed next
            // is expected to find them.
            File.Copy(soubor, Path.Combine(Path.GetDirectoryName(typeof(QuaviVel.Sluzba.QuaviVelSluzba).Assembly.Location), "settings.xml"), true);
            var sluzba = new QuaviVel.Sluzba.QuaviVelSluzba();
            // Run on a task so a hanging or endlessly repeating pass makes Wait fail after 30000
            // ms instead of blocking the test.
            var pruchod = System.Threading.Tasks.Task.Run(() => Prostredi.Volej(sluzba, "HlavniProces", DateTime.Now));
            Assert.True(pruchod.Wait(30000));
            // System.Timers.Timer.Interval is in milliseconds, so after a pass with an incoming
            // interval of "0" the timer fires again after 1 ms.
            Assert.Equal(1, Prostredi.Pole<System.Timers.Timer>(sluzba, "_serviceTimer").Interval);
            Prostredi.Volej(sluzba, "OnStop");
        }

        [Fact]
        public void PruchodCasovace_StahneOdesleAMazeArchiv()
        {
            // Customer a owns the settings; b is the second party, whose Upload and Download
            // folders the service should handle.
            string a = Prostredi.Zakaznik(), b = Prostredi.Zakaznik(), koren = Prostredi.NovaSlozka();
            // MazatArchiv with MazatArchivDny 0 makes every file in Archiv old enough to be
            // deleted.
            nastaveniVBin = Prostredi.NastaveniVBin(Prostredi.NastaveniZakaznika(a, koren, "IntervalOdchoziStr", "2s", "IntervalPrichoziStr", "2s", "MazatArchiv", "true", "MazatArchivDny", "0", "OdeslaniPouzitArchovat", "true"));
            Directory.CreateDirectory(koren + "/Upload/" + b);
            File.WriteAllText(koren + "/Upload/" + b + "/od-sluzby.txt", "ze sluzby");
            File.WriteAllText(koren + "/Archiv/stary.txt", "x");
            byte[] data = Encoding.UTF8.GetBytes("pro sluzbu");
            // Sends pro-sluzbu.txt through the server with b's login; its Crc comes from the same
            // bytes as Data.
            new QuaviVel.Klient.Server.Server { Url = Prostredi.Url, AuthHeaderValue = new QuaviVel.Klient.Server.AuthHeader { Login = b.ToLower(), Heslo = "heslo" } }
                .PosliSoubor(a, new QuaviVel.Klient.Server.Soubor { Jmeno = "pro-sluzbu.txt", Data = data, Velikost = data.Length, Crc = Crc32.Spocitej(data) });

            string zamek = Path.Combine(registrace, "sluzba.lock");
            // The -l option names a lock file; its content is later passed to kill as the process
            // id.
            var info = new ProcessStartInfo("mono-service", "-l:" + zamek + " QuaviVelSluzba.exe") { UseShellExecute = false, WorkingDirectory = Prostredi.Bin };
            Process.Start(info).WaitForExit();
            try
            {
                Prostredi.Cekej(() => File.Exists(koren + "/Download/" + b + "/pro-sluzbu.txt"), 40);
                // The upload of od-sluzby.txt must leave exactly one transfer row with b as
                // recipient.
                Prostredi.Cekej(() => Prostredi.Sql("SELECT count(*) FROM prenos WHERE id_prijemce = :'p0';", b) == "1", 10);
                Assert.Contains("Služba MediDat úspěšně načetla nastavení aplikace.", StavovyLog());
                Assert.False(File.Exists(koren + "/Archiv/stary.txt"));
            }
            finally
            {
                // In finally so the service process is ended even when an assertion above fails.
                Process.Start("kill", "-TERM " + File.ReadAllText(zamek).Trim()).WaitForExit();
            }
            Prostredi.Cekej(() => StavovyLog().TrimEnd().EndsWith("Služba MediDat byla zastavena."), 10);
        }
    }
}
