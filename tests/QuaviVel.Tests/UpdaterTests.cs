using System.IO;
using System.Linq;
using Xunit;

namespace QuaviVel.Tests
{
    /// <summary>The version check of the client window and the updater it starts (Proxy.KontrolaVerze, StahniNovouVerzi, SpustNovouVerzi).</summary>
    public class UpdaterTests
    {
        [Fact]
        public void JinaVerzeKlientaNaServeru_UpdaterNahradiKlientaASpustiHo()
        {
            string slozka = Prostredi.NovaSlozka(), znacka = Path.Combine(slozka, "spusteno.txt");
            string zdroj = Path.Combine(slozka, "Novy.cs"), novy = Path.Combine(slozka, "QuaviVelKlient.exe");
            File.WriteAllText(zdroj, "[assembly: System.Reflection.AssemblyVersion(\"9.9.9.9\")] class N { static void Main() { System.IO.File.WriteAllText(@\"" + znacka + "\", \"ok\"); } }");
            Prostredi.Prikaz("mcs", "-out:" + novy + " " + zdroj, slozka);
            // A copy of bin/, so that the other tests keep the real client.
            string kopie = Prostredi.NovaSlozka(), klient = Path.Combine(kopie, "QuaviVelKlient.exe");
            foreach (var soubor in Directory.GetFiles(Prostredi.Bin).Where(s => s.EndsWith(".exe") || s.EndsWith(".dll") || s.EndsWith(".config")))
                File.Copy(soubor, Path.Combine(kopie, Path.GetFileName(soubor)));
            // Gives the copied client its own settings.xml beside it.
            File.Copy(Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka()), Path.Combine(kopie, "settings.xml"));
            string verze = Path.Combine(Prostredi.Koren, "QuaviVel.Server", "verze.xml"), puvodni = File.ReadAllText(verze);
            try
            {
                // Swaps the relative path in verze.xml for the freshly compiled file, so the
                // server offers that file as the new version.
                File.WriteAllText(verze, puvodni.Replace("../bin/QuaviVelKlient.exe", novy));
                // Exit code 1 is what the client returns when it hands over to the updater.
                Assert.Equal(1, Prostredi.Spust(klient, ""));
                Prostredi.Cekej(() => File.Exists(znacka), 30);
                Assert.Equal(File.ReadAllBytes(novy), File.ReadAllBytes(klient));
            }
            finally
            {
                File.WriteAllText(verze, puvodni);
            }
        }
    }
}
