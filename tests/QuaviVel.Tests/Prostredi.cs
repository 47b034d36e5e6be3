using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using QuaviVel.Konfigurator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaviVel.Tests
{
    /// <summary>What the tests share: the repository's paths, customers in the site's database, settings files, processes.</summary>
    static class Prostredi
    {
        public static readonly string Koren = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Prostredi).Assembly.CodeBase).LocalPath), "..", "..", ".."));
        public static readonly string Bin = Path.Combine(Koren, "bin");
        public static readonly string Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("QUAVIVEL_PORT") ?? "8080") + "/Server.asmx";

        public static string NovaSlozka()
        {
            string s = Path.Combine(Path.GetTempPath(), "qv-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(s);
            return s;
        }

        /// <summary>Runs SQL through psql; the values travel as psql variables, quoted by psql itself.</summary>
        public static string Sql(string sql, params string[] hodnoty)
        {
            var args = "-qtA -h 127.0.0.1 -U quavivel -d quavivel -v ON_ERROR_STOP=1";
            for (int i = 0; i < hodnoty.Length; i++) args += " -v p" + i + "=\"" + hodnoty[i] + "\"";
            var info = new ProcessStartInfo("psql", args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            info.EnvironmentVariables["PGPASSWORD"] = "quavivel";
            using (var p = Process.Start(info))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                string vystup = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return vystup.Trim();
            }
        }

        /// <summary>Adds a customer with a fresh id; its login is the id in lower case, its password "heslo".</summary>
        public static string Zakaznik(bool dorucenky = false)
        {
            string id = "Z" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Sql("INSERT INTO zakaznik (id, login, heslo, dorucenky) VALUES (:'p0', :'p1', 'heslo', :'p2');", id, id.ToLower(), dorucenky ? "true" : "false");
            return id;
        }

        private static string vychozi;

        /// <summary>Writes a settings file for a customer: defaults as Nastaveni writes them, folders under koren, then the given values.</summary>
        public static string NastaveniZakaznika(string id, string koren, params string[] hodnoty)
        {
            if (vychozi == null)
            {
                string prazdny = Path.Combine(NovaSlozka(), "settings.xml");
                File.WriteAllText(prazdny, "<Nastaveni />");
                Nastaveni.NacistNastaveni(prazdny);
                Nastaveni.NastaveniAplikace.UlozitNastaveni();
                vychozi = File.ReadAllText(prazdny);
            }
            foreach (var s in new[] { "Upload", "Download", "Logs", "Archiv" }) Directory.CreateDirectory(Path.Combine(koren, s));
            var doc = XDocument.Parse(vychozi);
            var pary = new List<string> { "UzivatelskeJmeno", id.ToLower(), "Heslo", "heslo", "AdresaServeru", Url, "IdUzivatele", id,
                "OdeslaniSlozkaOdeslani", koren + "/Upload", "PrijemSlozkaPrijem", koren + "/Download", "LogSlozkaLogu", koren + "/Logs",
                "OdeslaniSlozkaArchivace", koren + "/Archiv", "PrijemSlozkaArchiv", koren + "/Archiv" };
            pary.AddRange(hodnoty);
            for (int i = 0; i < pary.Count; i += 2)
            {
                var prvek = doc.Root.Element(pary[i]);
                if (prvek == null) doc.Root.Add(prvek = new XElement(pary[i]));
                prvek.Value = pary[i + 1];
            }
            string soubor = Path.Combine(koren, "settings.xml");
            doc.Save(soubor);
            return soubor;
        }

        /// <summary>Runs one of the programs in the shared output folder under Mono and returns its exit code.</summary>
        public static int Spust(string exe, string argumenty, int limitMs = 120000)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + argumenty) { UseShellExecute = false, WorkingDirectory = Bin };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(info))
            {
                Assert.True(p.WaitForExit(limitMs), exe + " did not end");
                return p.ExitCode;
            }
        }

        /// <summary>Puts a settings file beside the programs in bin/ until disposed, then puts back what was there.</summary>
        public static IDisposable NastaveniVBin(string soubor)
        {
            string cil = Path.Combine(Bin, "settings.xml");
            string zaloha = File.Exists(cil) ? File.ReadAllText(cil) : null;
            File.Copy(soubor, cil, true);
            return new Obnova(() => { if (zaloha != null) File.WriteAllText(cil, zaloha); else File.Delete(cil); });
        }

        private class Obnova : IDisposable
        {
            private readonly Action akce;
            public Obnova(Action akce) { this.akce = akce; }
            public void Dispose() { akce(); }
        }

        public static string Log(string koren)
        {
            return string.Join("\n", Directory.GetFiles(Path.Combine(koren, "Logs")).Select(File.ReadAllText));
        }

        public static T Pole<T>(object o, string jmeno)
        {
            return (T)o.GetType().GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Volej(object o, string metoda, params object[] argumenty)
        {
            return o.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, argumenty);
        }

        /// <summary>Runs a command line tool in a folder and checks that it succeeded.</summary>
        public static void Prikaz(string program, string argumenty, string slozka)
        {
            var p = Process.Start(new ProcessStartInfo(program, argumenty) { UseShellExecute = false, WorkingDirectory = slozka, RedirectStandardOutput = true });
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        /// <summary>Waits, handling window messages, until the condition holds or the time runs out.</summary>
        public static void Cekej(Func<bool> podminka, int sekund)
        {
            for (int i = 0; i < sekund * 20 && !podminka(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Assert.True(podminka());
        }

        /// <summary>Shows a window, so that its Load runs, closing the message boxes it shows.</summary>
        public static T Ukaz<T>(T okno) where T : Form
        {
            Hlasky(() => { okno.Show(); Application.DoEvents(); });
            return okno;
        }

        /// <summary>Clicks a button of a window through its Click handler; returns the texts of the message boxes shown.</summary>
        public static List<string> Klik(Form okno, string tlacitko)
        {
            return Hlasky(() => Volej(okno, tlacitko + "_Click", okno, EventArgs.Empty));
        }

        /// <summary>Runs the action and closes each message box it shows; returns their texts.</summary>
        public static List<string> Hlasky(Action akce)
        {
            var texty = new List<string>();
            var casovac = new Timer { Interval = 200 };
            casovac.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    var pole = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texty.Add(pole != null ? (string)pole.GetValue(f) : f.Text);
                    f.Close();
                }
            };
            casovac.Start();
            try { akce(); }
            finally { casovac.Stop(); casovac.Dispose(); }
            return texty;
        }
    }
}
