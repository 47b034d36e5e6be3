/*
 * Sets the main thread's UI culture from the stored language setting, then runs the settings
 * window.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace QuaviVel.Konfigurator
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod pro aplikaci.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The first read of NastaveniAplikace loads settings.xml, creating it with defaults
            // when missing; failures throw before any window opens.
            switch (Nastaveni.NastaveniAplikace.Jazyk)
            {
                case 0:// cs
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ");
                    break;
                case 1:// sk
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("sk-SK");
                    break;
                // Values other than 0 or 1 fall back to Czech.
                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ");
                    break;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new OknoNastaveni());
        }
    }
}
