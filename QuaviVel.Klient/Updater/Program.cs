using System;
using System.IO;
using QuaviVel.Konfigurator;

namespace QuaviVel.Klient.Updater
{
    /// <summary>
    /// Program, který spouští Proxy.KontrolaVerze, když se verze klienta liší od verze na serveru:
    /// stáhne soubory nové verze do složky programu a spustí první z nich.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            Nastaveni n = Nastaveni.NastaveniAplikace;
            Proxy proxy = n.NastavitProxy
                ? new Proxy(n.UzivatelskeJmeno, n.Heslo, n.AdresaServeru, n.ProxyUzivatelskeJmeno, n.ProxyHeslo, n.ProxyPort, n.ProxyServer, n.IdUzivatele)
                : new Proxy(n.UzivatelskeJmeno, n.Heslo, n.AdresaServeru, n.IdUzivatele);
            // Načtená sestavení ze složky programu (klient, konfigurátor) se přesunou stranou
            // a nahradí kopií, aby je stahování nepřepisovalo v místě, kde jsou načtena.
            string slozka = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            foreach (var sestaveni in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (sestaveni.IsDynamic || Path.GetDirectoryName(sestaveni.Location) != slozka) continue;
                string stary = sestaveni.Location + ".old";
                File.Delete(stary);
                File.Move(sestaveni.Location, stary);
                File.Copy(stary, sestaveni.Location);
            }
            proxy.SpustNovouVerzi(proxy.StahniNovouVerzi());
        }
    }
}
