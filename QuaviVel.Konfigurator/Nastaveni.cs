using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using QuaviVel.Konfigurator.Server;

namespace QuaviVel.Konfigurator
{
    /// <summary>
    /// Třída Nastaveni obsahuje data potřebná ke správnénmu chodu aplikace. V defaultním stavu si aplikace otevře
    /// XML soubor s nastavením a data si načte do této třídy. Jakékoliv změny, pokud se ponechá defaultní cesta
    /// souboru nastavení, se ukládají do tohoto souboru. Softwarová třída je přístupna staticky, aby k datům
    /// mohly přistupovat všechny podřízené třídy.
    /// 
    /// Třída umožňuje načíst nastavení aplikace i ze speciní cesty, v tomto případě jsou veškeré změny ukládány
    /// do tohoto souboru nastavení.
    /// </summary>
    public class Nastaveni
    {
        /// <summary>
        /// Neměnná cesta k aplikaci.
        /// </summary>
        private static string appAdr = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Neměnná cesta ke konfiguracnímu souboru.
        /// </summary>
        private static string configAdr = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary> Uloží, kde je uloženo nastavení aplikace.</summary>
        private static string souborSNastavenim = DefaultCestaSouboruNastaveni();
        /// <summary> Instance samotné třídy Nastavení.</summary>
        private static Nastaveni nastaveni = null;
        /// <summary> Server nastavení.</summary>
        private static ServerNastaveni serverNastaveni = new ServerNastaveni();

        /// <summary>
        /// Vrací aktuální instanci třídy Nastaveni.
        /// </summary>
        public static Nastaveni NastaveniAplikace
        {
            get
            {
                // Loads lazily on first access; after that the cached instance is returned until
                // NacistNastaveni replaces it.
                if (nastaveni == null) { NacistNastaveni(); }
                return nastaveni;
            }
        }

        /// <summary>
        /// Vrací aktuální server nastavení.
        /// </summary>
        public static ServerNastaveni ServerNastaveni
        {
            get
            {
                // A missing send time from the server is shown as 0, so callers never see null
                // here.
                if (serverNastaveni.DobaPoslani == null) { serverNastaveni.DobaPoslani = 0; }
                return serverNastaveni;
            }
        }

        /// <summary> Adresa serveru. </summary>
        private string adresaServeru;
        /// <summary> Seznam adresátů. </summary>
        private List<AdresatSeznam> seznamAdresatu;
        /// <summary> Uloží, zda se má použít podsložka.</summary>
        private bool archivVytvaretPodslozky;
        /// <summary> Uloží heslo uživatele.</summary>
        private string heslo;
        /// <summary> Uloží id uživatele.</summary>
        private string idUzivatele;
        /// <summary> Interval online času v milisekundách</summary>
        private int intervalOdchozi;
        /// <summary> Uloží interval online času.</summary>
        private string intervalOdchoziStr;
        /// <summary> Interval online času v milisekundách</summary>
        private int intervalPrichozi;
        /// <summary> Uloží interval online času.</summary>
        private string intervalPrichoziStr;
        /// <summary> Uloží jazyk aplikace.</summary>
        private int jazyk;
        /// <summary> Uloží počet denů uchování souboru.</summary>
        private short logMazatPoDnech;
        /// <summary> Uloží, zda se mají mazat staré soubory.</summary>
        private bool logMazatStareSoubory;
        /// <summary> Uloží adresu souboru, kam se mají ukládat logy.</summary>
        private string logSlozkaLogu;
        /// <summary> Uloží, zda se má vytvářet DEBUG log.</summary>
        private bool logVytvaretDebugLog;
        /// <summary> Uloží, zda se má vytvářet log připojení.</summary>
        private bool logVytvaretLogPripojeni;
        /// <summary> Uloží, zda se má vytvářet log provozu.</summary>
        private bool logVytvaretLogProvozu;
        /// <summary> Uloží, zda se má nastavit proxy server.</summary>
        private bool nastavitProxy;
        /// <summary> Uloží, zda se má indexovat archiv.</summary>
        private bool odeslaniIndexovat;
        /// <summary> Uloží, zda se má vytvořit složka pro archivaci.</summary>
        private bool odeslaniPouzitArchovat;
        /// <summary> Uloží, zda se mají používat pípony.</summary>
        private bool odeslaniPouzitPripony;
        /// <summary> Uloží, jaké soubory se mají odesílat.</summary>
        private string odeslaniPripony;
        /// <summary> Uloží, jaký je odesílací archiv.</summary>
        private string odeslaniSlozkaArchivace;
        /// <summary> Uloží, jaká je složka pro odesílání.</summary>
        private string odeslaniSlozkaOdeslani;
        /// <summary> Uloží, zda se má indexovat archiv.</summary>
        private bool prijemIndexovat;
        /// <summary> Uloží, zda se nemá vytvořit dodatečná složka pro příjem PDF.</summary>
        private bool prijemNevytvaretPodslozku;
        /// <summary> Uloží, zda má být složka /Lab použita.</summary>
        private bool prijemPodslozkaLab;
        /// <summary> Uloží, zda má být vytvořena LIS složka.</summary>
        private bool prijemPodslozkaLIS;
        /// <summary> Uloží uživatelkou volbu zda se soubory stahovat vždy nebo pouze v určeném pořádí.</summary>
        private bool prijemPouzitPrioritu;
        /// <summary> Uloží priority pro stahování.</summary>
        private string prijemPripony;
        /// <summary> Uloží, jaká je složka pro příjem.</summary>
        private string prijemSlozkaPrijem;
        /// <summary> Uloží, zda se mají soubory ukládat se zohledněním přípony.</summary>
        private bool prijemUkladatSouboryDlePripony;
        /// <summary> Uloží heslo pro proyx server.</summary>
        private string proxyHeslo;
        /// <summary> Uloží port pro proyx server.</summary>
        private int proxyPort;
        /// <summary> Uloží adresu proyx serveru.</summary>
        private string proxyServer;
        /// <summary> Uloží uživatelské jméno pro proyx server.</summary>
        private string proxyUzivatelskeJmeno;
        /// <summary> Uloží, zda aplikace běží jako aplikace nebo Windows služba.</summary>
        private bool service;
        /// <summary> Uloží uživatelské jméno.</summary>
        private string uzivatelskeJmeno;
        /// <summary> Uloží, zda se má zobrazovat výběr připojení.</summary>
        private bool vyberPripojeni;
        /// <summary> Uloží, zda se místí zobrazovat notifikace.</summary>
        private bool zobrazitNotifikaci;
        /// <summary> Certifikát uživatele.</summary>
        private MyCertificate myCerts;
        /// <summary> Certifikáty příjemců.</summary>
        private List<RecipientCertificate> recipientCerts;

        /// <summary> Klient webové služby serveru. </summary>
        private static QuaviVel.Konfigurator.Server.Server proxy;

        /// <summary> Uloží, zda se má archivovat stažené.</summary>
        private bool archivovatStazene;
        /// <summary> Uloží jaký je příjemný archiv.</summary>
        private string prijemSlozkaArchiv;
        /// <summary> Uloží, zda se mají mazat soubory v archivu.</summary>
        private bool mazatArchiv;
        /// <summary> Uloží, kolik dní se mají soubory v archivu ponechat. </summary>
        private int mazatArchivDny;
        /// <summary> Uloží, kdy bylo naposledy provedeno mazání starých objektů. </summary>
        private DateTime mazatArchivPosledniMazani;


        /// <summary>
        /// Metoda vrací aktuální adresu serveru.
        /// </summary>
        public string AdresaServeru
        {
            get { return adresaServeru; }
            set { adresaServeru = value; }
        }

        public List<AdresatSeznam> AdresatiSeznam
        {
            get { return seznamAdresatu; }
            set { seznamAdresatu = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má použít podsložka.
        /// </summary>
        public bool ArchivaceVytvaretPodslozky
        {
            get { return archivVytvaretPodslozky; }
            set { archivVytvaretPodslozky = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální heslo, se kterým se může zaheslovat uživatel.
        /// </summary>
        public string Heslo
        {
            get { return heslo; }
            set { heslo = value; }
        }

        /// <summary>
        /// Metoda vrací id aktuálně používaného uživatele.
        /// </summary>
        public string IdUzivatele
        {
            get { return idUzivatele; }
            set { idUzivatele = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální interval online času pro odešílaní.
        /// </summary>
        [XmlIgnore]
        public int IntervalOdchozi
        {
            // Not serialized; it is rebuilt from IntervalOdchoziStr whenever the XML loads, so a
            // value set directly is lost on the next load unless the string is set too.
            get { return intervalOdchozi; }
            set { intervalOdchozi = value; }
        }

        /// <summary>
        /// Metoda vrací interval online času (91s nebo 12).
        /// </summary>
        public string IntervalOdchoziStr
        {
            get { return intervalOdchoziStr; }
            set
            {
                intervalOdchoziStr = value;

                try
                {
                    if (char.ToLower(intervalOdchoziStr[intervalOdchoziStr.Length - 1]) == 's')
                    {
                        // A trailing "s" or "S" means seconds, so "91s" becomes 91 * 1000 = 91000
                        // ms.
                        intervalOdchozi = Int32.Parse(intervalOdchoziStr.Substring(0, intervalOdchoziStr.Length - 1)) * 1000;
                    }
                    else { intervalOdchozi = Int32.Parse(intervalOdchoziStr) * 60000; }
                }
                catch { intervalOdchozi = 60000; }
            }
        }

        /// <summary>
        /// Metoda vrací aktuální interval online času v milisekundách pro příjem.
        /// </summary>
        [XmlIgnore]
        public int IntervalPrichozi
        {
            // Not serialized; it is rebuilt from IntervalPrichoziStr on load, so set the string to
            // keep a change.
            get { return intervalPrichozi; }
            set { intervalPrichozi = value; }
        }

        /// <summary>
        /// Metoda vrací interval online času (91s nebo 12).
        /// </summary>
        public string IntervalPrichoziStr
        {
            get { return intervalPrichoziStr; }
            set
            {
                intervalPrichoziStr = value;

                try
                {
                    if (char.ToLower(intervalPrichoziStr[intervalPrichoziStr.Length - 1]) == 's')
                    {
                        // Same rule as the outgoing interval: "91s" gives 91000 ms.
                        intervalPrichozi = Int32.Parse(intervalPrichoziStr.Substring(0, intervalPrichoziStr.Length - 1)) * 1000;
                    }
                    else { intervalPrichozi = Int32.Parse(intervalPrichoziStr) * 60000; }
                }
                catch { intervalPrichozi = 60000; }
            }
        }

        /// <summary>
        /// Metoda vrací jazyk aplikace.
        /// </summary>
        public int Jazyk
        {
            get { return jazyk; }
            set { jazyk = value; }
        }

        public short LogMazatPoDnech
        {
            get { return logMazatPoDnech; }
            set { logMazatPoDnech = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se mají mazat staré soubory.
        /// </summary>
        public bool LogMazatStareSoubory
        {
            get { return logMazatStareSoubory; }
            set { logMazatStareSoubory = value; }
        }

        /// <summary>
        /// Metoda vrací adresu složky s logy.
        /// </summary>
        public string LogSlozkaLogu
        {
            get { return logSlozkaLogu; }
            set { logSlozkaLogu = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má vytvářet DEBUG log.
        /// </summary>
        public bool LogVytvaretDebugLog
        {
            get { return logVytvaretDebugLog; }
            set { logVytvaretDebugLog = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má vytvářet log připojení.
        /// </summary>
        public bool LogVytvaretLogPripojeni
        {
            get { return logVytvaretLogPripojeni; }
            set { logVytvaretLogPripojeni = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má vytvářet log provozu.
        /// </summary>
        public bool LogVytvaretLogProvozu
        {
            get { return logVytvaretLogProvozu; }
            set { logVytvaretLogProvozu = value; }
        }

        public MyCertificate MyCerts
        {
            get { return myCerts; }
            set { myCerts = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má nastavit proxy server.
        /// </summary>
        public bool NastavitProxy
        {
            get { return nastavitProxy; }
            set { nastavitProxy = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se mají indexovat archivy.
        /// </summary>
        public bool OdeslaniIndexovatArchiv
        {
            get { return odeslaniIndexovat; }
            set { odeslaniIndexovat = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má archivovat.
        /// </summary>
        public bool OdeslaniPouzitArchovat
        {
            get { return odeslaniPouzitArchovat; }
            set { odeslaniPouzitArchovat = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se mají používat pípony.
        /// </summary>
        public bool OdeslaniPouzitPripony
        {
            get { return odeslaniPouzitPripony; }
            set { odeslaniPouzitPripony = value; }
        }

        /// <summary>
        /// Metoda vrací přípony pro odesílání.
        /// </summary>
        public string OdeslaniPripony
        {
            get { return odeslaniPripony; }
            set { odeslaniPripony = value; }
        }

        /// <summary>
        /// Metoda vrací aktutální složku pro archivaci.
        /// </summary>
        public string OdeslaniSlozkaArchivace
        {
            get { return odeslaniSlozkaArchivace; }
            set { odeslaniSlozkaArchivace = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální složku pro odesílání.
        /// </summary>
        public string OdeslaniSlozkaOdeslani
        {
            get { return odeslaniSlozkaOdeslani; }
            set { odeslaniSlozkaOdeslani = value; }
        }

        /// <summary>
        /// Metoda vrací adresu složky pro archivaci z aplikace, pokud je vytvoření archivace povoleno.
        /// </summary>
        public string PouzitArchivace
        {
            // Reads the shared instance, not this object, so on another instance it still reflects
            // the loaded settings.
            get { return NastaveniAplikace.OdeslaniPouzitArchovat ? NastaveniAplikace.OdeslaniSlozkaArchivace.ToString() : string.Empty; }
        }

        /// <summary>
        /// Metoda vrací použité přípopny pro stahování, pokud je využívání priorit povoleno.
        /// </summary>
        public string PouzitePriorityStazeni
        {
            // Empty when priorities are turned off, so callers get no extension list even if
            // PrijemPripony holds one.
            get { return NastaveniAplikace.PrijemPouzitPrioritu ? NastaveniAplikace.PrijemPripony : string.Empty; }
        }


        /// <summary>
        /// Metoda vrací, zda se mají indexovat archivy.
        /// </summary>
        public bool PrijemIndexovat
        {
            get { return prijemIndexovat; }
            set { prijemIndexovat = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se nemá vytvořit podsložka.
        /// </summary>
        public bool PrijemNevytvaretPodslozku
        {
            get { return prijemNevytvaretPodslozku; }
            set { prijemNevytvaretPodslozku = value; }
        }

        public bool PrijemPodslozkaLab
        {
            get { return prijemPodslozkaLab; }
            set { prijemPodslozkaLab = value; }
        }

        /// <summary>
        /// Metoda vrací, zda má být vytvořena LIS složka.
        /// </summary>
        public bool PrijemPodslozkaLIS
        {
            get { return prijemPodslozkaLIS; }
            set { prijemPodslozkaLIS = value; }
        }

        /// <summary>
        /// Metoda vrací uživatelkou volbu zda se soubory stahovat vždy nebo pouze v určeném pořádí.
        /// </summary>
        public bool PrijemPouzitPrioritu
        {
            get { return prijemPouzitPrioritu; }
            set { prijemPouzitPrioritu = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální priority pro stahování.
        /// </summary>
        public string PrijemPripony
        {
            get { return prijemPripony; }
            set { prijemPripony = value; }
        }

        public string PrijemSlozkaPrijem
        {
            get { return prijemSlozkaPrijem; }
            set { prijemSlozkaPrijem = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se mají soubory ukládat se zohledněním přípony.
        /// </summary>
        public bool PrijemUkladatSouboryDlePripony
        {
            get { return prijemUkladatSouboryDlePripony; }
            set { prijemUkladatSouboryDlePripony = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální heslo uživatele pro proxy.
        /// </summary>
        public string ProxyHeslo
        {
            get { return proxyHeslo; }
            set { proxyHeslo = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální port pro proxy.
        /// </summary>
        public int ProxyPort
        {
            get { return proxyPort; }
            set { proxyPort = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální adresu proxy.
        /// </summary>
        public string ProxyServer
        {
            get { return proxyServer; }
            set { proxyServer = value; }
        }

        /// <summary>
        /// Metoda vrací aktuální uživatelské jméno uživatele pro proxy.
        /// </summary>
        public string ProxyUzivatelskeJmeno
        {
            get { return proxyUzivatelskeJmeno; }
            set { proxyUzivatelskeJmeno = value; }
        }

        public List<RecipientCertificate> RecipientCerts
        {
            get { return recipientCerts; }
            set { recipientCerts = value; }
        }

        /// <summary>
        /// Metoda vrací, zda aplikace běží jako aplikace nebo Windows služba.
        /// </summary>
        public bool Service
        {
            get { return service; }
            set { service = value; }
        }

        /// <summary>
        /// Metoda vrací uživatelské jméno.
        /// </summary>
        public string UzivatelskeJmeno
        {
            get { return uzivatelskeJmeno; }
            set { uzivatelskeJmeno = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má zobrazovat výběr připojení.
        /// </summary>
        public bool VyberPripojeni
        {
            get { return vyberPripojeni; }
            set { vyberPripojeni = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má zobrazit notifikační ikona.
        /// </summary>
        public bool ZobrazitNotifikaci
        {
            get { return zobrazitNotifikaci; }
            set { zobrazitNotifikaci = value; }
        }

        /// <summary>
        /// Metoda vrací, zda se má archivovat stažené.
        /// </summary>
        public bool ArchivovatStazene
        {
            get { return archivovatStazene; }
            set { archivovatStazene = value; }
        }

        /// <summary>
        /// Metoda vrací adresu složky archivu pro příjem.
        /// </summary>
        public string PrijemSlozkaArchiv
        {
            get { return prijemSlozkaArchiv; }
            set { prijemSlozkaArchiv = value; }
        }

        /// <summary>
        /// Get, set zda se mají mazat soubory v archivu.
        /// </summary>
        public bool MazatArchiv
        {
            get { return mazatArchiv; }
            set { mazatArchiv = value; }
        }

        /// <summary>
        /// Get, set kolik dní se mají soubory v archivu ponechat.
        /// </summary>
        public int MazatArchivDny
        {
            get { return mazatArchivDny; }
            set { mazatArchivDny = value; }
        }

        /// <summary>
        /// Get, set kdy bylo naposledy provedeno mazání archivu.
        /// </summary>
        public DateTime MazatArchivPosledniMazani
        {
            get { return mazatArchivPosledniMazani; }
            set { mazatArchivPosledniMazani = value; }
        }

        /// <summary>
        /// Standardni konstruktor třídy.
        /// </summary>
        private Nastaveni()
        {
            // These defaults apply only to a brand-new settings.xml, or to elements missing from
            // an existing one, because the serializer starts from this constructor and overwrites
            // what the file contains.
            jazyk = global::QuaviVel.Konfigurator.Properties.Settings.Default.Jazyk;
            zobrazitNotifikaci = global::QuaviVel.Konfigurator.Properties.Settings.Default.ZobrazitNotifikaci;
            adresaServeru = global::QuaviVel.Konfigurator.Properties.Settings.Default.AdresaServeru;
            vyberPripojeni = global::QuaviVel.Konfigurator.Properties.Settings.Default.VyberPripojeni;
            uzivatelskeJmeno = global::QuaviVel.Konfigurator.Properties.Settings.Default.UzivatelskeJmeno;
            idUzivatele = global::QuaviVel.Konfigurator.Properties.Settings.Default.IdUzivatele;
            heslo = global::QuaviVel.Konfigurator.Properties.Settings.Default.Heslo;
            intervalOdchozi = global::QuaviVel.Konfigurator.Properties.Settings.Default.IntervalPripojeni;
            intervalPrichozi = global::QuaviVel.Konfigurator.Properties.Settings.Default.IntervalPripojeni;
            // The text form holds the bare number, so the string setter treats it as minutes when
            // the XML is read back.
            intervalOdchoziStr = global::QuaviVel.Konfigurator.Properties.Settings.Default.IntervalPripojeni.ToString();
            intervalPrichoziStr = global::QuaviVel.Konfigurator.Properties.Settings.Default.IntervalPripojeni.ToString();
            nastavitProxy = global::QuaviVel.Konfigurator.Properties.Settings.Default.NastavitProxy;
            proxyServer = global::QuaviVel.Konfigurator.Properties.Settings.Default.ProxyServer;
            proxyUzivatelskeJmeno = global::QuaviVel.Konfigurator.Properties.Settings.Default.ProxyUzivatelskeJmeno;
            proxyHeslo = global::QuaviVel.Konfigurator.Properties.Settings.Default.ProxyHeslo;
            proxyPort = global::QuaviVel.Konfigurator.Properties.Settings.Default.ProxyPort;
            // Folder defaults come from the application directory rather than from Settings, so a
            // fresh file points next to the executable.
            odeslaniSlozkaOdeslani = appAdr + "\\Upload";
            odeslaniPouzitPripony = global::QuaviVel.Konfigurator.Properties.Settings.Default.OdeslaniPouzitPripony;
            odeslaniPripony = global::QuaviVel.Konfigurator.Properties.Settings.Default.OdeslaniPripony;
            odeslaniPouzitArchovat = global::QuaviVel.Konfigurator.Properties.Settings.Default.OdeslaniPouzitArchovat;
            odeslaniSlozkaArchivace = appAdr + "\\Archiv";
            // The send indexing flag takes the receive default, so both start out the same.
            odeslaniIndexovat = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemIndexovat;
            prijemSlozkaPrijem = appAdr + "\\Download";
            prijemNevytvaretPodslozku = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemNevytvaretPodslozku;
            prijemUkladatSouboryDlePripony = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemUkladatSouboryDlePripony;
            prijemPouzitPrioritu = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemPouzitPrioritu;
            prijemPripony = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemPripony;
            prijemIndexovat = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemIndexovat;
            prijemPodslozkaLIS = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemPodslozkaLIS;
            logVytvaretLogProvozu = global::QuaviVel.Konfigurator.Properties.Settings.Default.LogVytvaretLogProvozu;
            logVytvaretLogPripojeni = global::QuaviVel.Konfigurator.Properties.Settings.Default.LogVytvaretLogPripojeni;
            logVytvaretDebugLog = global::QuaviVel.Konfigurator.Properties.Settings.Default.LogVytvaretDebugLog;
            logSlozkaLogu = appAdr + "\\Logs";
            logMazatStareSoubory = global::QuaviVel.Konfigurator.Properties.Settings.Default.LogMazatStareSoubory;
            logMazatPoDnech = global::QuaviVel.Konfigurator.Properties.Settings.Default.LogMazatPoDnech;
            archivVytvaretPodslozky = global::QuaviVel.Konfigurator.Properties.Settings.Default.ArchivPouzitPodslozky;
            seznamAdresatu = new List<AdresatSeznam>();

            prijemSlozkaArchiv = global::QuaviVel.Konfigurator.Properties.Settings.Default.PrijemSlozkaArchiv;
            ArchivovatStazene = global::QuaviVel.Konfigurator.Properties.Settings.Default.ArchivovatStazene;
            MazatArchiv = global::QuaviVel.Konfigurator.Properties.Settings.Default.MazatArchiv;
            MazatArchivDny = global::QuaviVel.Konfigurator.Properties.Settings.Default.MazatArchivDny;
            MazatArchivPosledniMazani = global::QuaviVel.Konfigurator.Properties.Settings.Default.MazatArchivPosledniMazani;

            // Each construction, including every one the deserializer makes, replaces the shared
            // web service client, so any URL or auth header set earlier is discarded.
            proxy = new Server.Server();
        }

        /// <summary>
        /// Metoda je určena k nastavení tohoto softwaru pomocí načtených dat ze XML souboru.
        /// Tato metoda je vyžádána v tomto případě, pokud je třeba, aby aplikace načetla nastavení
        /// z místa mimo defaultní cestu uloženou v souboru App.config.
        /// </summary>
        /// <param name="cestaKNastaveni">Zobrazí absolutní cestu ke konfigurační souboru.</param>
        /// <exception cref="System.Exception">Výjimka upozorňuje, pokud narazí kód na nedořešený problém.</exception>
        public static void NacistNastaveni(string cestaKNastaveni)
        {
            // An empty or null path resets to the default file next to the executable; a given
            // path must already exist or loading stops.
            if (!string.IsNullOrEmpty(cestaKNastaveni))
            {
                // The path switches only after the existence check, so a missing file leaves the
                // previous location in use.
                if (!File.Exists(cestaKNastaveni)) { throw new Exception(Properties.Resources.chybaConfigSouborNenalezen); }
                souborSNastavenim = cestaKNastaveni;
            }
            else { souborSNastavenim = DefaultCestaSouboruNastaveni(); }
            NacistNastaveni();
        }

        /// <summary>
        /// Metoda nastaví aktuální instanci této třídy.
        /// </summary>
        /// <exception cref="System.Exception">Výjimka upozorňuje, pokud narazí kód na nedořešený problém.</exception>
        public static void NacistNastaveni()
        {
            Nastaveni n = new Nastaveni();
            XmlSerializer serializer = new XmlSerializer(typeof(Nastaveni));
            StreamReader sR;

            // With no file present, the defaults are written out first and then read straight
            // back, so the first run produces a complete settings.xml.
            if (!File.Exists(souborSNastavenim))
            {
                try
                {
                    using (StreamWriter sRW = new StreamWriter(souborSNastavenim))
                    {
                        serializer.Serialize(sRW, n);
                        sRW.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is rethrown, and the original exception type and stack are
                    // lost.
                    throw new Exception(ex.Message);
                }

                nastaveni = n;
            }

            sR = null;

            try
            {
                sR = new StreamReader(souborSNastavenim);
                // A corrupt or incompatible XML file ends up in the catch below, and the existing
                // cached instance stays in place.
                n = (Nastaveni)serializer.Deserialize(sR);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally { if (sR != null) { sR.Close(); } }

            // The shared instance is replaced only after a successful read, so a failed load never
            // leaves it half filled.
            nastaveni = n;
        }

        /// <summary>
        /// Metoda načítá serverové nastavení.
        /// </summary>
        /// <exception cref="System.Exception">Výjimka upozorňuje, pokud narazí kód na nedořešený problém.</exception>
        public static void NacistServerNastaveni()
        {
            try
            {
                // The auth header is rebuilt on every call so that credentials edited since the
                // last call are the ones sent.
                proxy.AuthHeaderValue = new AuthHeader();
                proxy.AuthHeaderValue.Login = NastaveniAplikace.UzivatelskeJmeno;
                proxy.AuthHeaderValue.Heslo = NastaveniAplikace.Heslo;
                proxy.AuthHeaderValue.UserId = NastaveniAplikace.idUzivatele;
                // The URL is set from the current address before the call; a null reply keeps the
                // previous server settings.
                proxy.Url = NastaveniAplikace.AdresaServeru;

                ServerNastaveni novyServerNastaveni = null;
                ServerNastaveni sn;
                sn = proxy.VratNastaveni();

                if (sn != null) { novyServerNastaveni = sn; }

                if (novyServerNastaveni != null)
                {
                    serverNastaveni = novyServerNastaveni;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a server-side error, surfaces as the same connection
                // message with the cause kept as the inner exception.
                throw new Exception(Properties.Resources.chybaNavazaniSpojeniSeServerem, ex);
            }
        }

        /// <summary>
        /// Metoda přepíše adresu serveru v klientovi webové služby.
        /// </summary>
        public static void PrepisUrlProxy()
        {
            // Call this after changing AdresaServeru, because the client keeps the old URL until
            // then.
            proxy.Url = NastaveniAplikace.AdresaServeru;
        }

        /// <summary>
        /// Metoda ukládá serverové nastavení.
        /// </summary>
        /// <exception cref="System.Exception">Výjimka upozorňuje, pokud narazí kód na nedořešený problém.</exception>
        public static void UlozServerNastaveni()
        {
            try
            {
                proxy.AuthHeaderValue = new AuthHeader();
                proxy.AuthHeaderValue.Login = NastaveniAplikace.UzivatelskeJmeno;
                proxy.AuthHeaderValue.Heslo = NastaveniAplikace.Heslo;
                proxy.AuthHeaderValue.UserId = NastaveniAplikace.idUzivatele;
                // Sends the cached server settings as they are; nothing is fetched first, so call
                // NacistServerNastaveni beforehand to avoid sending defaults.
                proxy.UlozNastaveni(serverNastaveni);
            }
            catch (Exception ex)
            {
                throw new Exception(Properties.Resources.chybaNavazaniSpojeniSeServerem, ex);
            }
        }

        /// <summary>
        /// Metoda zahazuje nově zadané nastavení a obnovuje do aplikace předešlá nastavení.
        /// </summary>
        public void ObnovitNastaveni()
        {
            // Rereads the file into the shared instance; this object itself is left unchanged.
            NacistNastaveni();
        }

        /// <summary>
        /// Metoda zajišťuje aktualizaci stávajícího nastavení.
        /// </summary>
        /// <exception cref="System.Exception">Výjimka upozorňuje, pokud narazí kód na nedořešený problém.</exception>
        public void UlozitNastaveni()
        {
            // Always writes the shared instance rather than this object, to the path chosen by the
            // last load.
            try
            {
                // The writer truncates the file at once, so a failed serialization can leave
                // settings.xml partial or empty; serializer errors are not caught here, but the
                // writer is closed either way.
                using (StreamWriter sRW = new StreamWriter(souborSNastavenim))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Nastaveni));
                    serializer.Serialize(sRW, nastaveni);
                    sRW.Close();
                }
            }
            catch (IOException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Metoda volá sloučení cesty aplikace a názvu souboru settings.xml pro získání aktuální polohy.
        /// </summary>
        /// <returns>Vrací řetězec, který využívám další metody.</returns>
        /// <exception cref="System.Exception">Výjimka upozorňuje, pokud narazí kód na nedořešený problém.</exception>
        private static string DefaultCestaSouboruNastaveni()
        {
            // The folder is the executable's own directory, so it normally exists already and the
            // creation is only a fallback.
            if (!Directory.Exists(configAdr))
            {
                try { Directory.CreateDirectory(configAdr); }
                catch (Exception ex) { throw new Exception(ex.Message); }
            }

            return string.Format("{0}\\settings.xml", configAdr);
        }

        /// <summary>
        /// Třída AdresatSeznam vrací údaje o adresátech.
        /// </summary>
        public class AdresatSeznam
        {
            /// <summary> Sériové číslo certifikátu adresáta. </summary>
            public string CertSn;
            /// <summary> Certifikát pro šifrování adresáta. </summary>
            public string Encrypt;
            /// <summary> Id adresáta. </summary>
            public string Id;
            /// <summary> Adresát. </summary>
            public string Jmeno;
            /// <summary> Certifikát pro podepisování adresáta. </summary>
            public string Sign;

            /// <summary>
            /// Konstruktor třídy AdresatSeznam.
            /// </summary>
            /// <param name="jmeno">Jméno adresáta.</param>
            /// <param name="id">Id adresáta.</param>
            /// <param name="certSn">Sériové číslo certifikátu adresáta.</param>
            /// <param name="sign">Certifikát adresáta pro podepisování.</param>
            /// <param name="encrypt">Certifikát adresáta pro šifrování.</param>
            public AdresatSeznam(string jmeno, string id, string certSn, string sign, string encrypt)
            {
                Jmeno = jmeno;
                Id = id;
                CertSn = certSn;
                Sign = sign;
                Encrypt = encrypt;
            }

            /// <summary>
            /// Defaultní konstruktor třídy.
            /// </summary>
            private AdresatSeznam() { }
        }

        /// <summary>
        /// Klíčové údaje o certifikátu.
        /// </summary>
        public class MyCertificate
        {
            /// <summary> Otisk certifikátu. </summary>
            public string Hash;
            /// <summary> ID certifikátu. </summary>
            public string ID;
            /// <summary> Sériové číslo certifikátu. </summary>
            public string SerialNumber;

            /// <summary>
            /// Konstruktor pro nastavení Certifikátu.
            /// </summary>
            /// <param name="id">Id klíče.</param>
            /// <param name="serNum">Sériové číslo certifikátu.</param>
            /// <param name="hash">Otisk certifikátu.</param>
            public MyCertificate(string id, string serNum, string hash)
            {
                ID = id;
                SerialNumber = serNum;
                Hash = hash;
            }

            /// <summary>
            /// Defaultní konstruktor třídy MyCertificate.
            /// </summary>
            public MyCertificate() { }
        }

        /// <summary>
        /// Klíčové údaje o certifikátu. Používají se tyto údaje pro šifrování pouze tohoto adresáta.
        /// </summary>
        public class RecipientCertificate
        {
            /// <summary> Povolení šifrování. </summary>
            public bool Encrypt;
            /// <summary> Otisk certifikátu. </summary>
            public string Hash;
            /// <summary> ID certifikátu. </summary>
            public string ID;
            /// <summary> Sériové číslo certifikátu. </summary>
            public string SerialNumber;

            /// <summary>
            /// Konstruktor pro nastavení certifikátu.
            /// </summary>
            /// <param name="id">Id klíče.</param>
            /// <param name="serNum">Sériové číslo certifikátu.</param>
            /// <param name="hash">Otisk certifikátu.</param>
            /// <param name="encr">Povolení šifrování.</param>
            public RecipientCertificate(string id, string serNum, string hash, bool encr)
            {
                ID = id;
                SerialNumber = serNum;
                Hash = hash;
                Encrypt = encr;
            }

            /// <summary>
            /// Defaultní konstruktor třídy RecipientCertificate.
            /// </summary>
            public RecipientCertificate() { }
        }
    }
}
