/*
 * Entry point that allows only one running instance, then either runs a batch transfer from
 * command-line switches or opens the main window. A -c switch loads a settings file, -s sends and
 * -r receives. If -s or -r is present, a Proxy is built from the loaded settings, with or without
 * proxy-server credentials, and the process ends without showing any UI. Otherwise the UI culture
 * is set and the main form runs.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using static QuaviVel.Konfigurator.Nastaveni;

namespace QuaviVel.Klient {

    /// <summary>
    /// Trida, která je 'hlavní' a zjišťuje, zda je MediDat již spuštěn.
    /// </summary>
    static class Program {
        /// <summary>
        /// Hlavní vstupní bod aplikace.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // The result includes this process, so any other running process with the same
            // executable name prevents startup.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1) {
                MessageBox.Show("Služba Medidat je již na tomto počítači spuštěná", "Medidat", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (args != null && args.Length > 0) {
                bool poslat = false;
                bool stahnout = false;

                try {
                    // Switches are compared without regard to case, and flags are only collected
                    // here, so a -c placed after -s or -r still loads its settings before the
                    // Proxy is built.
                    for (int i = 0; i < args.Length; i++) {
                        if (args[i].ToLower() == "-c") {
                            // Moves to the argument after -c and uses it as the settings path; the
                            // -s and -r checks below then test that same argument. If -c is the
                            // last argument, the index goes past the array, and the exception is
                            // handled by the catch below.
                            i++;
                            NacistNastaveni(args[i]);
                        }
                        if (args[i].ToLower() == "-s") {
                            poslat = true;
                        }
                        if (args[i].ToLower() == "-r") {
                            stahnout = true;
                        }
                    }

                    // With only -c given, control falls through to the window, which then starts
                    // with the settings that were loaded.
                    if (poslat | stahnout) {
                        Proxy proxy;

                        // The proxy-server username, password, port and host are passed only when
                        // the settings enable a proxy.
                        if (NastaveniAplikace.NastavitProxy) {
                            proxy = new Proxy(NastaveniAplikace.UzivatelskeJmeno,
                               NastaveniAplikace.Heslo,
                               NastaveniAplikace.AdresaServeru,
                               NastaveniAplikace.ProxyUzivatelskeJmeno,
                               NastaveniAplikace.ProxyHeslo,
                               NastaveniAplikace.ProxyPort,
                               NastaveniAplikace.ProxyServer,
                               NastaveniAplikace.IdUzivatele);
                        }
                        else {
                            proxy = new Proxy(NastaveniAplikace.UzivatelskeJmeno,
                              NastaveniAplikace.Heslo,
                              NastaveniAplikace.AdresaServeru,
                              NastaveniAplikace.IdUzivatele);
                        }

                        // When both switches are given, all sending finishes before receiving
                        // starts.
                        if (poslat) {
                            proxy.PosliVsechnySoubory(NastaveniAplikace.OdeslaniSlozkaOdeslani,
                                              NastaveniAplikace.PouzitArchivace,
                                              NastaveniAplikace.OdeslaniIndexovatArchiv,
                                              NastaveniAplikace.ArchivaceVytvaretPodslozky,
                                              NastaveniAplikace.OdeslaniPouzitArchovat);
                        }
                        if (stahnout) {
                            // The settings store an inverted flag, so it is negated to tell the
                            // download whether to create a subfolder.
                            proxy.StahniVsechnySoubory(NastaveniAplikace.PrijemSlozkaPrijem,
                                              NastaveniAplikace.PouzitePriorityStazeni,
                                              !NastaveniAplikace.PrijemNevytvaretPodslozku,
                                              NastaveniAplikace.PrijemUkladatSouboryDlePripony,
                                              NastaveniAplikace.PrijemIndexovat,
                                              NastaveniAplikace.ArchivovatStazene,
                                              NastaveniAplikace.PrijemSlozkaArchiv);
                        }
                        // Batch mode ends here, without entering the GUI startup below.
                        return;
                    }
                }
                catch (Exception ex) {
                    // Command-line errors go to the console. A failed send or receive run ends
                    // with exit code 1; otherwise startup continues into the window.
                    Console.WriteLine(ex.Message);
                    if (poslat | stahnout) Environment.Exit(1);
                }
            }

            // The language is set to 0 just before the switch, so the Czech culture is always
            // chosen here.
            NastaveniAplikace.Jazyk = 0;
            switch (NastaveniAplikace.Jazyk)
            {
                //CZ
                case 0:
                    // The UI culture decides which localized resource strings the forms and log
                    // messages load.
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("cs-CZ");
                    break;
                //SK
                case 1:
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK");
                    break;
                //EN
                case 2:
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    break;
                //ENG
                default:
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    break;
            }
            // Both rendering settings must be applied before the first form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the main window closes, and then Main returns.
            Application.Run(new HlavniOkno());
        }
    }
}
