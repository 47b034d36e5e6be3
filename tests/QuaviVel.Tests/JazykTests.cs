/*
 * Checks that the settings window and the client window change their texts between Czech, Slovak
 * and English. The settings window is expected to switch as soon as its language box changes. The
 * client window is expected to follow the thread's UI culture when its Activated handler runs.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using QuaviVel.Klient;
using QuaviVel.Konfigurator;
using Xunit;

namespace QuaviVel.Tests
{
    /// <summary>Slovak and English texts of the two windows.</summary>
    public class JazykTests : IDisposable
    {
        public void Dispose()
        {
            // xUnit disposes the class after each test, so this puts the thread back to Czech
            // after the client test switched it to English; the other tests compare against Czech
            // texts.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ");
        }

        [Fact]
        public void Konfigurator_VolbaJazykaPrelozi()
        {
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka()));
            using (var okno = Prostredi.Ukaz(new OknoNastaveni()))
            {
                var jazyk = Prostredi.Pole<ComboBox>(okno, "cmbJazyk");
                var pouzit = Prostredi.Pole<Button>(okno, "btnPouzit");
                Assert.Equal("Použít", pouzit.Text);
                // Index 0 gives Czech, 1 is expected to give Slovak and 2 English, without
                // pressing Apply.
                jazyk.SelectedIndex = 1;
                Assert.Equal("Použiť", pouzit.Text);
                jazyk.SelectedIndex = 2;
                Assert.Equal("Apply", pouzit.Text);
                Assert.Equal("Sending", Prostredi.Pole<TabPage>(okno, "tabOdeslani").Text);
            }
        }

        [Fact]
        public void Klient_PoZmeneJazykaPriAktivaci()
        {
            Nastaveni.NacistNastaveni(Prostredi.NastaveniZakaznika(Prostredi.Zakaznik(), Prostredi.NovaSlozka()));
            using (var okno = new HlavniOkno())
            {
                var odeslat = Prostredi.Pole<Button>(okno, "btnOdeslat");
                Assert.Equal("Odeslat", odeslat.Text);
                // Only the thread's culture changes here; the button keeps its Czech text until
                // the Activated handler runs below.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-US");
                Prostredi.Volej(okno, "HlavniOkno_Activated", okno, EventArgs.Empty);
                Assert.Equal("Send", odeslat.Text);
            }
        }
    }
}
