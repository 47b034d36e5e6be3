/*
 * Drives the settings window in code and checks what it saves. Otevri shows the window so that
 * Load reads the static Nastaveni. Prvek reaches its private controls by reflection, and
 * Prostredi.Klik calls a button's Click handler while closing and collecting each message box it
 * opens. Each test loads a settings file written for a new customer, changes controls, clicks
 * Apply or OK, then checks the saved file, the reloaded Nastaveni or the site's database. The last
 * tests call Secure and the interval properties directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuaviVel.Konfigurator;
using Xunit;

namespace QuaviVel.Tests
{
    /// <summary>The settings program: its window driven in code under Xvfb, against the running site.</summary>
    public class KonfiguratorTests
    {
        /// <summary>
        /// Showing the window through Prostredi.Ukaz runs its Load against the current Nastaveni
        /// and closes any message box raised meanwhile.
        /// </summary>
        private static OknoNastaveni Otevri()
        {
            return Prostredi.Ukaz(new OknoNastaveni());
        }

        private static T Prvek<T>(Form okno, string jmeno) { return Prostredi.Pole<T>(okno, jmeno); }

        [Fact]
        public void BezNastaveni_ZapiseVychoziSoubor()
        {
            // The default file sits beside the Konfigurator assembly, located from its code base
            // path.
            string vychozi = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Nastaveni).Assembly.CodeBase).LocalPath), "settings.xml");
            File.Delete(vychozi);
            // An empty path makes NacistNastaveni fall back to the default file, which is expected
            // to be written when missing.
            Nastaveni.NacistNastaveni("");
            Assert.True(File.Exists(vychozi));
            using (var okno = Otevri())
            {
                // This default server address is shown when no settings existed.
                Assert.Equal("http://127.0.0.1:8080/Server.asmx", Prvek<TextBox>(okno, "txtAdresaServeru").Text);
            }
        }

        [Fact]
        public void PouzitAOk_HodnotySeUlozi()
        {
            string id = Prostredi.Zakaznik(), koren = Prostredi.NovaSlozka();
            // Extensions are stored as one semicolon-terminated string and shown as separate list
            // items without the separators.
            string soubor = Prostredi.NastaveniZakaznika(id, koren, "PrijemPripony", "PDF;TXT;");
            Nastaveni.NacistNastaveni(soubor);
            using (var okno = Otevri())
            {
                Assert.Equal(new[] { "PDF", "TXT" }, Prvek<ListView>(okno, "lvwPrijemPripony").Items.Cast<ListViewItem>().Select(i => i.Text));
                // The interval box accepts a unit suffix; 91s is expected back as 91 000 ms after
                // reloading.
                Prvek<TextBox>(okno, "txtIntervalOdeslat").Text = "91s";
                Prvek<CheckBox>(okno, "chbxLogMazatStareSoubory").Checked = true;
                Prvek<TextBox>(okno, "txtLogPocetDnu").Text = "7";
                Prvek<CheckBox>(okno, "chbxPrijemIndexovat").Checked = false;
                // Klik returns the texts of the message boxes shown, so an empty list means Apply
                // accepted every value.
                Assert.Empty(Prostredi.Klik(okno, "btnPouzit"));
                Prvek<TextBox>(okno, "txtProxyServer").Text = "proxy.local";
                // This check box is saved under the PrijemPouzitPrioritu element, as the assertion
                // on the file text shows.
                Prvek<CheckBox>(okno, "chbxPrijemPouzitPriponu").Checked = true;
                Assert.Empty(Prostredi.Klik(okno, "btnOk"));
            }
            Assert.Contains("<PrijemPouzitPrioritu>true</PrijemPouzitPrioritu>", File.ReadAllText(soubor));
            // Reloading from disk makes the asserts see what was saved rather than values still in
            // memory.
            Nastaveni.NacistNastaveni(soubor);
            var n = Nastaveni.NastaveniAplikace;
            Assert.Equal(91000, n.IntervalOdchozi);
            Assert.True(n.LogMazatStareSoubory);
            Assert.Equal(7, n.LogMazatPoDnech);
            Assert.False(n.PrijemIndexovat);
            Assert.Equal("proxy.local", n.ProxyServer);
            Assert.Equal("PDF;TXT;", n.PrijemPripony);
            using (var okno = Otevri())
            {
                Assert.True(Prvek<CheckBox>(okno, "chbxPrijemPouzitPriponu").Checked);
            }
        }

        [Fact]
        public void NeexistujiciSlozky_OdmitnutoANicSeNeulozi()
        {
            string id = Prostredi.Zakaznik(), koren = Prostredi.NovaSlozka();
            string soubor = Prostredi.NastaveniZakaznika(id, koren);
            Nastaveni.NacistNastaveni(soubor);
            string pred;
            using (var okno = Otevri())
            {
                // The file text is taken before any attempt, to prove that none of the refused
                // clicks wrote it.
                pred = File.ReadAllText(soubor);
                Prvek<TextBox>(okno, "txtOdeslaniSlozkaProOdeslani").Text = koren + "/neni";
                // Each invalid value yields exactly one message and stops saving. The fields are
                // corrected one by one, so each later check is reached in turn.
                Assert.Equal(new[] { "Složka pro odesílání neexistuje." }, Prostredi.Klik(okno, "btnOk"));
                Prvek<TextBox>(okno, "txtOdeslaniSlozkaProOdeslani").Text = koren + "/Upload";
                Prvek<TextBox>(okno, "txtPrijemSlozkaPrijem").Text = koren + "/neni";
                Assert.Equal(new[] { "Složka pro příjem neexistuje." }, Prostredi.Klik(okno, "btnPouzit"));
                Prvek<TextBox>(okno, "txtPrijemSlozkaPrijem").Text = koren + "/Download";
                // An empty port is refused as not an integer.
                Prvek<TextBox>(okno, "txtProxyServerPort").Text = "";
                Assert.Equal(new[] { "Je možné vkládat pouze celočíselné hodnoty" }, Prostredi.Klik(okno, "btnOk"));
                // The window stays open after a refused OK.
                Assert.True(okno.Visible);
            }
            Assert.Equal(pred, File.ReadAllText(soubor));
        }

        [Fact]
        public void PriponyPrijmu_PridatUpravitSmazatADuplicita()
        {
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka(), "PrijemPouzitPrioritu", "true"));
            using (var okno = Otevri())
            {
                // The receiving tab is selected and window messages handled before its controls
                // are used.
                Prvek<TabControl>(okno, "tbcHlavni").SelectedTab = Prvek<TabPage>(okno, "tabPrijem");
                Application.DoEvents();
                var text = Prvek<TextBox>(okno, "txtPrijemPripony");
                var seznam = Prvek<ListView>(okno, "lvwPrijemPripony");
                // Lower-case input is stored upper-case, so adding PDF afterwards counts as a
                // duplicate.
                text.Text = "pdf";
                Prostredi.Klik(okno, "btnPrijemPridat");
                text.Text = "PDF";
                Assert.Equal(new[] { "Tato přípona je již zadána." }, Prostredi.Klik(okno, "btnPrijemPridat"));
                text.Text = "txt";
                // With no item focused, Edit changes nothing.
                Prostredi.Klik(okno, "btnPrijemUpravit");
                Assert.Equal("PDF", seznam.Items.Cast<ListViewItem>().Single().Text);
                // Edit acts on the focused item, Delete on the selected one.
                seznam.Items[0].Focused = true;
                text.Text = "xml";
                Prostredi.Klik(okno, "btnPrijemUpravit");
                Assert.Equal("XML", seznam.Items.Cast<ListViewItem>().Single().Text);
                seznam.Items[0].Selected = true;
                Prostredi.Klik(okno, "btnPrijemSmazat");
                Assert.Empty(seznam.Items);
            }
        }

        [Fact]
        public void OveritPripojeni_DobreAChybneHeslo()
        {
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka()));
            using (var okno = Otevri())
            {
                // The customer's login and password come from the settings file, so the check
                // succeeds.
                Assert.Equal(new[] { "Připojení k serveru bylo úspěšně ověřeno." }, Prostredi.Klik(okno, "btnOveritPripojeni"));
                Prvek<TextBox>(okno, "txtHeslo").Text = "spatne";
                // A wrong password gives these two messages in this order.
                Assert.Equal(new[] { "Nepodařilo se navázat spojení se serverem.", "Není zadáno uživatelské jméno nebo heslo." }, Prostredi.Klik(okno, "btnOveritPripojeni"));
            }
        }

        [Fact]
        public void UpozorneniADorucenky_JdouNaServerAVraceji()
        {
            string id = Prostredi.Zakaznik();
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika(id, Prostredi.NovaSlozka()));
            using (var okno = Otevri())
            {
                Prvek<CheckBox>(okno, "chbxEmailZapnout").Checked = true;
                // The interval is in hours; it and the other alert values are expected to reach
                // the server on OK.
                Prvek<TextBox>(okno, "txtEmailInterval").Text = "24";
                Prvek<TextBox>(okno, "txtEmailAdresa").Text = "upozorneni@example.cz";
                Prvek<CheckBox>(okno, "chbxEmailZasilatDorucenky").Checked = true;
                Assert.Empty(Prostredi.Klik(okno, "btnOk"));
            }
            // psql's unaligned output joins columns with | and prints booleans as t.
            Assert.Equal("t|24|upozorneni@example.cz|t", Prostredi.Sql("SELECT alertenabled, alertafterhours, mail, dorucenky FROM zakaznik WHERE id = :'p0';", id));
            // A second window reads the values back, as the site stored them.
            using (var okno = Otevri())
            {
                Assert.Equal("upozorneni@example.cz", Prvek<TextBox>(okno, "txtEmailAdresa").Text);
                Assert.True(Prvek<CheckBox>(okno, "chbxEmailZasilatDorucenky").Checked);
            }
        }

        [Fact]
        public void Secure_NajdeCertifikatASifrujeProNejADesifruje()
        {
            string slozka = Prostredi.NovaSlozka();
            // Makes a self-signed RSA certificate and key with openssl in the test folder.
            Prostredi.Prikaz("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout k.pem -out c.crt -days 2 -subj /CN=QuaviVelTest", slozka);
            // Packs the certificate and key into a PKCS#12 file protected by the password x, using
            // SHA1 and 3DES settings.
            Prostredi.Prikaz("openssl", "pkcs12 -export -in c.crt -inkey k.pem -out c.pfx -passout pass:x -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", slozka);
            // Mono's certmgr adds the certificate, then its private key, to the current user's My
            // store.
            Prostredi.Prikaz("certmgr", "-add -c My c.crt", slozka);
            Prostredi.Prikaz("certmgr", "-importKey -c -p x My c.pfx", slozka);
            var cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(slozka, "c.crt"));

            // The lookup takes both the serial number and the thumbprint; a thumbprint that does
            // not match gives null.
            Assert.NotNull(Secure.FindCertificate(cert.SerialNumber, cert.GetCertHashString()));
            Assert.Null(Secure.FindCertificate(cert.SerialNumber, "00"));
            // The recipient certificate is registered under its serial number before encrypting
            // for it.
            Secure.RecipientCert[cert.SerialNumber] = cert;
            byte[] data = { 1, 2, 3, 4 };
            byte[] sifra = Secure.EncryptData(data, new Nastaveni.RecipientCertificate("X", cert.SerialNumber, cert.GetCertHashString(), true));
            Assert.NotEqual(data, sifra);
            // Decrypting with the certificate from the store gives back the same four bytes.
            Assert.Equal(data, Secure.DecryptData(sifra, new Nastaveni.MyCertificate("X", cert.SerialNumber, cert.GetCertHashString())));
            Secure.MyCert = cert;
            // With MyCert set, ExportPublicKey is still expected to throw ArgumentException for
            // this id.
            Assert.Throws<ArgumentException>(() => Secure.ExportPublicKey("00"));
        }

        /// <summary>
        /// An s suffix means seconds, a bare number minutes (12 × 60 000 = 720 000), and unreadable
        /// text falls back to 60 000 ms.
        /// </summary>
        [Theory]
        [InlineData("91s", 91000)]
        [InlineData("12", 720000)]
        [InlineData("nesmysl", 60000)]
        public void Interval_TextNaMilisekundy(string text, int ms)
        {
            // NastaveniAplikace is static, so each case changes shared settings; this relies on
            // tests not running in parallel.
            Nastaveni.NastaveniAplikace.IntervalOdchoziStr = text;
            Nastaveni.NastaveniAplikace.IntervalPrichoziStr = text;
            Assert.Equal(ms, Nastaveni.NastaveniAplikace.IntervalOdchozi);
            Assert.Equal(ms, Nastaveni.NastaveniAplikace.IntervalPrichozi);
        }
    }
}
