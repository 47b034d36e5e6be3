using System.IO;
using Xunit;

namespace QuaviVel.Tests
{
    /// <summary>The version check of the client window and the updater it starts (Proxy.KontrolaVerze, StahniNovouVerzi, SpustNovouVerzi).</summary>
    public class UpdaterTests
    {
        [Fact]
        public void JinaVerzeNaServeru_UpdaterStahneASpustiNovySoubor()
        {
            string slozka = Prostredi.NovaSlozka(), znacka = Path.Combine(slozka, "spusteno.txt");
            string zdroj = Path.Combine(slozka, "Novy.cs"), novy = Path.Combine(slozka, "Novy.exe");
            File.WriteAllText(zdroj, "[assembly: System.Reflection.AssemblyVersion(\"9.9.9.9\")] class N { static void Main() { System.IO.File.WriteAllText(@\"" + znacka + "\", \"ok\"); } }");
            Prostredi.Prikaz("mcs", "-out:" + novy + " " + zdroj, slozka);
            string verze = Path.Combine(Prostredi.Koren, "004_QuaviVelServer", "verze.xml"), puvodni = File.ReadAllText(verze);
            string vBin = Path.Combine(Prostredi.Bin, "Novy.exe");
            try
            {
                File.WriteAllText(verze, puvodni.Replace("../bin/QuaviVelKlient.exe", novy));
                using (Prostredi.NastaveniVBin(Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka())))
                {
                    Assert.Equal(1, Prostredi.Spust("QuaviVelKlient.exe", ""));
                    Prostredi.Cekej(() => File.Exists(znacka), 30);
                }
                Assert.Equal(File.ReadAllBytes(novy), File.ReadAllBytes(vBin));
            }
            finally
            {
                File.WriteAllText(verze, puvodni);
                File.Delete(vBin);
            }
        }
    }
}
