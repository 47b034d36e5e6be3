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
            proxy.SpustNovouVerzi(proxy.StahniNovouVerzi());
        }
    }
}
