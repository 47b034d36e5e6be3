/*
 * Appends timestamped lines to three daily log files in the configured log folder: errors,
 * connection events and operation messages. Each file has its own reader-writer lock, so
 * concurrent threads write whole entries. Each writer checks its settings switch and that the
 * folder exists, then appends while holding its write lock. If the connection or operation log
 * cannot be written, the exception goes to the error log; if the error log cannot be written, one
 * Windows Event Log entry is written instead. Logging a connection first purges old log files,
 * holding all three locks so no append runs during deletion.
 */
using System;
using System.IO;
using System.Diagnostics;
using QuaviVel.Klient.Properties;
using static QuaviVel.Konfigurator.Nastaveni;
using System.Threading;

namespace QuaviVel.Klient
{
    public static class Log
    {
        /// <summary>
        /// Event Log source name, used only by the fallback in ZalogujNelzeZapsatError.
        /// </summary>
        private static string appName = "MediDat";
        /// <summary>
        /// Set after the first Event Log entry, so a log folder that stays unwritable produces one
        /// entry per process run rather than one per failed write.
        /// </summary>
        private static bool NelzeZapisovatZalogovano = false;
        private static ReaderWriterLockSlim rwlChyby = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// These two locks do not allow recursion; in the code here, a thread holding either one
        /// only goes on to take rwlChyby, never the same lock again.
        /// </summary>
        private static ReaderWriterLockSlim rwlPripojeni = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        private static ReaderWriterLockSlim rwlProvoz = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        /// <summary>
        /// Vraci aktualni datum.
        /// </summary>
        private static string Datum
        {
            get
            {
                // Builds a yyyyMMdd stamp, for example month 3 and day 5 become 03 and 05, so a
                // four-digit year gives eight digits that JeLog can recognise.
                return string.Format("{0}{1:00}{2:00}", DateTime.Now.Year, DateTime.Now.Date.Month, DateTime.Now.Day);
            }
        }

        /// <summary>
        /// Cesta k logu provozu.
        /// </summary>
        public static string CestaKLoguProvozu
        {
            get
            {
                // The path is recomputed on every call, so entries move to a new file as soon as
                // the date changes, without any rollover code.
                return NastaveniAplikace.LogSlozkaLogu + "\\" + Datum + ".log";
            }
        }

        /// <summary>
        /// Cesta k logu spojeni.
        /// </summary>
        public static string CestaKLoguPripojeni
        {
            get
            {
                return NastaveniAplikace.LogSlozkaLogu + "\\" + Datum + "_Control.log";
            }
        }

        /// <summary>
        /// Cesta k logu chyb.
        /// </summary>
        public static string CestaKLoguChyb
        {
            get
            {
                return NastaveniAplikace.LogSlozkaLogu + "\\" + Datum + "_ErrorLog.log";
            }
        }

        
        /// <summary>
        /// Metoda, ktera zjisti zda dany soubor je log.
        /// </summary>
        /// <param name="cestaSouboru">Soubor.</param>
        /// <returns>je Log.</returns>
        private static bool JeLog(string cestaSouboru) {
            int tmpDatum;

            // Accepts only files directly in the log folder, compared as exact strings, with a
            // .log extension in any letter case and a name whose first eight characters parse as
            // an integer. All three daily paths above match; a name such as notes.log is shorter
            // than eight characters and is never matched.
            return (System.IO.Path.GetDirectoryName(cestaSouboru) == NastaveniAplikace.LogSlozkaLogu
                && System.IO.Path.GetExtension(cestaSouboru).ToLower() == ".log"
                && System.IO.Path.GetFileNameWithoutExtension(cestaSouboru).Length >= 8
                && int.TryParse(System.IO.Path.GetFileNameWithoutExtension(cestaSouboru).Substring(0, 8), out tmpDatum));
        }

        private static string slozka;
        public static string Slozka
        {
            get
            {
                return slozka;
            }
            set
            {
                slozka = value;
            }
        }

        private static string pripona;

        public static string Pripona
        {
            get
            {
                return pripona;
            }
            set
            {
                pripona = value;
            }
        }

        /// <summary>
        /// Ulozi chybu do logu.
        /// </summary>
        /// <param name="message">Text chyby.</param>
        public static void UlozChybu(Exception message)
        {
            // Error entries are written only when the debug-log switch is on.
            if (NastaveniAplikace.LogVytvaretDebugLog && Directory.Exists(NastaveniAplikace.LogSlozkaLogu))
            {
                if (Directory.Exists(NastaveniAplikace.LogSlozkaLogu))
                {
                    try
                    {
                        rwlChyby.EnterWriteLock();
                        // Removes the SOAP exception type prefix from the text and ends each entry
                        // with a blank line to separate multi-line stack traces.
                        File.AppendAllText(CestaKLoguChyb, DateTime.Now.ToString() + " - " + message.ToString().Replace("System.Web.Services.Protocols.SoapException:", "") + Environment.NewLine + Environment.NewLine);
                    }
                    catch (Exception ex)
                    {
                        // Runs while rwlChyby is still held, so only one thread at a time reaches
                        // the Event Log fallback from here.
                        ZalogujNelzeZapsatError(ex);
                    }
                    finally {
                        rwlChyby.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Ulozi informace o pripojeni do logu.
        /// </summary>
        /// <param name="pripojeno">Zda je pripojeni.</param>
        public static void ZalogujPripojeni(bool? pripojeno)
        {
            // Cleanup runs on every connection event, even when the connection log itself is
            // switched off.
            SmazStareLogy();
            if (NastaveniAplikace.LogVytvaretLogPripojeni && System.IO.Directory.Exists(NastaveniAplikace.LogSlozkaLogu))
            {
                string message = string.Empty;
                // The nullable flag selects one of three messages: true means connected, false
                // means the connection ended, and null means no connection could be made.
                switch (pripojeno)
                {
                    case false:
                        message = Properties.Resources.logSpojeniUkonceno;
                        break;
                    case true:
                        message = Properties.Resources.logNavazanoSpojeni;
                        break;
                    default:
                        message = Properties.Resources.logSpojeniNelzeNavazat;
                        break;
                }

                try
                {
                    rwlPripojeni.EnterWriteLock();
                    File.AppendAllText(CestaKLoguPripojeni, DateTime.Now.ToString() + " - " + message + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    // Error logging takes rwlChyby, which is separate from rwlPripojeni, so
                    // calling it while this lock is held does not re-enter the same lock.
                    Log.UlozChybu(ex);
                }
                finally {
                    rwlPripojeni.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Ulozi text (Message) do logu provozu
        /// </summary>
        public static void ZalogujProvoz(string message)
        {
            if (NastaveniAplikace.LogVytvaretLogProvozu && System.IO.Directory.Exists(NastaveniAplikace.LogSlozkaLogu))
            {
                try
                {
                    rwlProvoz.EnterWriteLock();
                    File.AppendAllText(CestaKLoguProvozu, DateTime.Now.ToString() + " - " + message + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    Log.UlozChybu(ex);
                }
                finally
                {
                    rwlProvoz.ExitWriteLock();
                }
            }
        }

        private static void ZalogujNelzeZapsatError(Exception ex) {
            // A single Event Log entry with a fixed resource text is written; the exception that
            // caused it is not included.
            if (!NelzeZapisovatZalogovano) {
                System.Diagnostics.EventLog log = new System.Diagnostics.EventLog();
                log.Source = appName;
                log.WriteEntry(Resources.chybaNelzeZalogovat);

                NelzeZapisovatZalogovano = true;
            }
        }

        /// <summary>
        /// Metoda, ktera smaze stare logy.
        /// </summary>
        private static void SmazStareLogy() {
            try
            {
                // All three write locks are taken in this fixed order and released in finally, so
                // no append can open a file while it is being deleted.
                rwlChyby.EnterWriteLock();
                rwlPripojeni.EnterWriteLock();
                rwlProvoz.EnterWriteLock();

                // A day count of zero or less turns purging off even when the delete switch is on.
                if (NastaveniAplikace.LogMazatStareSoubory && NastaveniAplikace.LogMazatPoDnech > 0 && Directory.Exists(NastaveniAplikace.LogSlozkaLogu))
                {
                    var soubory = Directory.GetFileSystemEntries(NastaveniAplikace.LogSlozkaLogu);

                    foreach (string soubor in soubory) {
                        // The age is measured from the file's creation time in UTC, and Days drops
                        // the fraction. With a limit of 7, a file created 6 days and 23 hours ago
                        // gives 6 and is kept. An exception on one file ends the loop, so the
                        // remaining files wait for the next call.
                        if (JeLog(soubor) && (DateTime.UtcNow - File.GetCreationTimeUtc(soubor)).Days >= NastaveniAplikace.LogMazatPoDnech) {
                            File.Delete(soubor);
                        }
                    }

                }
            }
            catch (Exception ex)
            {

                // UlozChybu re-enters rwlChyby, already held by this thread, which is why that lock
                // allows recursion.
                Log.UlozChybu(ex);
            }
            finally
            {
                rwlChyby.ExitWriteLock();
                rwlPripojeni.ExitWriteLock();
                rwlProvoz.ExitWriteLock();
            }

        }
    }
}
