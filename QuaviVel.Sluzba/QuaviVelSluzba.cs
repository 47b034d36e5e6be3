/*
 * Runs as a Windows service that, on a timer, loads settings from settings.xml beside the
 * assembly, optionally prunes old archive files, then downloads and uploads files through
 * Klient.Proxy. OnStart loads the settings and starts a one-second timer. Each Elapsed tick goes
 * through OnTimer to HlavniProces, which stops the timer, runs ProcesStahovani and then
 * ProcesNahravani, sets the next interval from the settings and restarts the timer. State messages
 * go to a daily log file through WriteStateLog, and transfer errors go to Log.UlozChybu. OnStop
 * releases the timer, and HlavniProces checks for that before restarting it.
 */
using QuaviVel.Konfigurator;
using QuaviVel.Klient;
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Timers;
using System.Xml.Serialization;


namespace QuaviVel.Sluzba
{
    public class QuaviVelSluzba : ServiceBase
    {
        /// <summary>
        /// Together with clientUpRunning, this records how many detections IsProcessOpen has
        /// logged. Both are static, so every instance shares them.
        /// </summary>
        private static bool clientDownRunning = false;

        private static bool clientUpRunning = false;
        /// <summary>
        /// Starts at 1000 ms, so the first run begins about a second after OnStart. HlavniProces
        /// later replaces the interval with values from the settings.
        /// </summary>
        private Timer _serviceTimer = new Timer(1000);

        /// <summary>
        /// Static, so once settings are loaded, later LoadSetting calls from any instance return at
        /// once.
        /// </summary>
        private static bool IsLoaded = false;

        /// <summary>
        /// Stays null until LoadSetting deserializes settings.xml. If that first load fails, the
        /// first read of this field in HlavniProces throws, and its catch logs the error.
        /// </summary>
        private QuaviVel.Konfigurator.Nastaveni nastaveni = null;

        /// <summary>
        /// Wyświetla komunikat w pliku logu. 
        /// </summary>
        /// <param name="message">Zpráva</param>
        public static void WriteStateLog(string message)
        {
            try
            {
                // Builds the date as yyyyMMdd with a zero-padded month and day, so each day gets
                // its own log file.
                var dateString = string.Format("{0}{1}{2}", DateTime.Today.Year,
                    DateTime.Today.ToString("MM"), DateTime.Today.ToString("dd"));
                var logPath = System.AppDomain.CurrentDomain.BaseDirectory + string.Format("\\Logs\\{0}_ServiceState.log", dateString);

                // FileMode.Append creates the file if it is absent, but not the Logs folder. If
                // that folder is missing, the open throws and the empty catch drops the message.
                using (FileStream fileStream = new FileStream(logPath, FileMode.Append, FileAccess.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(fileStream))
                    {
                        streamWriter.WriteLine(string.Format("{0}: {1}", DateTime.Now, message));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zkontroluje každý proces zda náhodou neběží klient aplikace.
        /// </summary>
        private bool IsProcessOpen(string name, string state)
        {
            // Matches by substring, so any process whose name contains name counts. The first
            // match ends the scan.
            foreach (Process process in Process.GetProcesses())
            {
                if (process.ProcessName.Contains(name))
                {
                    // The first detection logs and sets clientUpRunning. A later detection, while
                    // clientDownRunning is still clear, logs again and sets it. Further detections
                    // log nothing. The state text fills the gap in the message.
                    if (!clientUpRunning)
                    {
                        WriteStateLog(string.Format("Byl detekován spuštěný klient aplikace MediDat, z tohoto důvodu bylo {0} u služby pozastaveno.", state));
                        clientUpRunning = true;
                    }
                    else if (!clientDownRunning)
                    {
                        WriteStateLog(string.Format("Byl detekován spuštěný klient aplikace MediDat, z tohoto důvodu bylo {0} u služby pozastaveno.", state));
                        clientDownRunning = true;
                    }
                    return true;
                }
            }
            // The resume message is logged, and both flags cleared, only when both flags were set.
            // After a single detection, a call with no match leaves clientUpRunning set and logs
            // nothing.
            if (clientUpRunning && clientDownRunning)
            {
                WriteStateLog("Služba MediDat byla opět spuštěna.");
                clientUpRunning = false;
                clientDownRunning = false;
            }
            return false;
        }

        /// <summary>
        /// Metoda vyvolaná uplynutím intervalu časovače.
        /// </summary>
        /// <param name="sender">Instance</param>
        /// <param name="e">Parametry</param>
        public void OnTimer(object sender, ElapsedEventArgs e)
        {
            // SignalTime is when the timer fired, so HlavniProces measures the run's length from
            // that moment.
            HlavniProces(e.SignalTime);
        }

        public QuaviVelSluzba()
        {
            this.InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            WriteStateLog("Služba MediDat byla spuštěna.");

            // An error opening settings.xml is not caught in LoadSetting or here, so it propagates
            // out of OnStart.
            this.LoadSetting();

            _serviceTimer.Elapsed += new ElapsedEventHandler(OnTimer);
            _serviceTimer.Start();
        }

        protected override void OnStop()
        {
            WriteStateLog("Služba MediDat byla zastavena.");

            try
            {
                // Any error while stopping or disposing is swallowed, so OnStop returns normally
                // after the stop message is written.
                _serviceTimer.Stop();
                _serviceTimer.Dispose();
                _serviceTimer = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Načte a aplikuje nastavení služby.
        /// </summary>
        private void LoadSetting()
        {
            // Settings once loaded are kept, so a settings file missing or locked on a later tick
            // does not stop that tick's run.
            if (IsLoaded) return;
            // Create an XmlSerializer for the Nastaveni type.
            XmlSerializer ser = new XmlSerializer(typeof(QuaviVel.Konfigurator.Nastaveni));
            // The file is looked up next to the service assembly, not in the process working
            // directory.
            string path = String.Format("{0}\\settings.xml", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            // FileMode.Open throws if the file is missing. Because this line is outside the try,
            // that exception goes to the caller instead of the state log.
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                try
                {
                    if (!IsLoaded)
                    {
                        // On success, nastaveni is replaced. On failure, it keeps its earlier
                        // value.
                        nastaveni = (QuaviVel.Konfigurator.Nastaveni)ser.Deserialize(fs);
                        WriteStateLog("Služba MediDat úspěšně načetla nastavení aplikace.");
                    }

                    IsLoaded = true;
                }
                catch (Exception e)
                {
                    WriteStateLog("Služba MediDat má potíže s načtením nastavení aplikace." + Environment.NewLine + Environment.NewLine + e.Message);
                    // Clearing IsLoaded makes the next LoadSetting call read the file again.
                    IsLoaded = false;
                }
            }
        }

        /// <summary>
        /// Hlavní proces služby.
        /// </summary>
        /// <param name="start">Udává čas spuštění procesu.</param>
        private void HlavniProces(DateTime start)
        {
            // The timer is paused for the whole run so a slow transfer cannot overlap the next
            // tick; finally restarts it even after an error, unless OnStop has released it.
            _serviceTimer.Stop();

            try
            {
                LoadSetting();
                if (nastaveni.MazatArchiv)
                {
                    var dirInfoArchivPrijemu = new System.IO.DirectoryInfo(nastaveni.PrijemSlozkaArchiv);
                    var dirInfoArchivOdesilani = new System.IO.DirectoryInfo(nastaveni.OdeslaniSlozkaArchivace);
                    foreach (var file in dirInfoArchivPrijemu.GetFiles())
                    {
                        // TimeSpan.Days truncates, so with MazatArchivDny 7, a file created 6 days
                        // 23 hours ago has Days 6 and is kept. A value of 0 deletes every file.
                        // Only files directly in the folder are checked, and only by creation
                        // time.
                        if (DateTime.Now.Subtract(file.CreationTime).Days >= nastaveni.MazatArchivDny) file.Delete();
                    }
                    foreach (var file in dirInfoArchivOdesilani.GetFiles())
                    {
                        if (DateTime.Now.Subtract(file.CreationTime).Days >= nastaveni.MazatArchivDny) file.Delete();
                    }
                }        
                // Timer.Interval is in milliseconds, so IntervalOdchozi is taken as milliseconds,
                // while IntervalPrichozi below is compared in seconds.
                _serviceTimer.Interval = nastaveni.IntervalOdchozi;
                // The download runs before the upload. Each method catches its own errors, so a
                // failed download does not stop the upload.
                ProcesStahovani();
                ProcesNahravani();

                // If the run took at least IntervalPrichozi seconds, the timer restarted below fires
                // the next run at once instead of after the interval.
                if ((DateTime.Now - start).TotalSeconds >= nastaveni.IntervalPrichozi)
                {
                    // For example, with IntervalPrichozi 60, a run of 75 s sets 1 ms, while a run
                    // of 40 s keeps IntervalOdchozi.
                    _serviceTimer.Interval = 1;
                }
            }
            catch (Exception e)
            {
                Log.UlozChybu(e);
            }
            finally
            {
                if (_serviceTimer != null) _serviceTimer.Start();
            }


        }

        /// <summary>
        /// Proces stahování souborů.
        /// </summary>
        private void ProcesStahovani()
        {
            try
            {
                // Connection logging brackets the transfer: true before it and false after it
                // succeeds. If an exception occurs, only the error is logged.
                QuaviVel.Klient.Log.ZalogujPripojeni(true);

                Klient.Proxy proxy;
                // NastavitProxy chooses the constructor that also takes the proxy server, port and
                // credentials.
                if (this.nastaveni.NastavitProxy)
                {
                    proxy = new Klient.Proxy(this.nastaveni.UzivatelskeJmeno, this.nastaveni.Heslo, this.nastaveni.AdresaServeru, this.nastaveni.ProxyUzivatelskeJmeno, this.nastaveni.ProxyHeslo, this.nastaveni.ProxyPort, this.nastaveni.ProxyServer, this.nastaveni.IdUzivatele);
                }
                else 
                {
                    proxy = new Klient.Proxy(this.nastaveni.UzivatelskeJmeno, this.nastaveni.Heslo, this.nastaveni.AdresaServeru, this.nastaveni.IdUzivatele);
                }
                // PrijemNevytvaretPodslozku is negated, so the call receives true when subfolders
                // should be created.
                proxy.StahniVsechnySoubory(nastaveni.PrijemSlozkaPrijem, nastaveni.PouzitePriorityStazeni, !nastaveni.PrijemNevytvaretPodslozku, nastaveni.PrijemUkladatSouboryDlePripony, this.nastaveni.PrijemIndexovat, this.nastaveni.ArchivovatStazene, this.nastaveni.PrijemSlozkaArchiv);
                
                QuaviVel.Klient.Log.ZalogujPripojeni(false);
            }
            catch (Exception e)
            {
                Klient.Log.UlozChybu(e);
            }
        }

        /// <summary>
        /// Proces nahrávání souborů.
        /// </summary>
        private void ProcesNahravani()
        {
            try
            {
                // Uses the same bracketing as ProcesStahovani, but on failure it also calls
                // ZalogujPripojeni with null after logging the error.
                QuaviVel.Klient.Log.ZalogujPripojeni(true);

                Klient.Proxy proxy;
                if (this.nastaveni.NastavitProxy)
                {
                    proxy = new Klient.Proxy(this.nastaveni.UzivatelskeJmeno, this.nastaveni.Heslo, this.nastaveni.AdresaServeru, this.nastaveni.ProxyUzivatelskeJmeno, this.nastaveni.ProxyHeslo, this.nastaveni.ProxyPort, this.nastaveni.ProxyServer, this.nastaveni.IdUzivatele);
                }
                else
                {
                    proxy = new Klient.Proxy(this.nastaveni.UzivatelskeJmeno, this.nastaveni.Heslo, this.nastaveni.AdresaServeru, this.nastaveni.IdUzivatele);
                }
                proxy.PosliVsechnySoubory(nastaveni.OdeslaniSlozkaOdeslani, nastaveni.OdeslaniSlozkaArchivace, nastaveni.OdeslaniIndexovatArchiv, nastaveni.ArchivaceVytvaretPodslozky,nastaveni.OdeslaniPouzitArchovat);

                QuaviVel.Klient.Log.ZalogujPripojeni(false);
            }
            catch (Exception e)
            {
                Klient.Log.UlozChybu(e);
                QuaviVel.Klient.Log.ZalogujPripojeni(null);
            }
        }

        /// <summary>
        /// Uvolňuje všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">
        /// Hodnota true, pokud se spravované prostředky mají odstranit; jinak false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components field stays null because InitializeComponent adds nothing, so only
            // the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Metoda vyžadovaná pro podporu návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
    }
}
