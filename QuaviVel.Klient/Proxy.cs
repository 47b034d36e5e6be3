/*
 * Sends files from a local outbox to a web service and downloads waiting files from it into a
 * local inbox, archiving or deleting the source copies as it goes. Every transfer goes through the
 * Server client held in `proxy`, which carries the login, password and user id in its auth header.
 * Sending and receiving each come in two forms: an all-at-once loop, and a one-file-per-call
 * cursor that keeps its list and position in instance fields until the list runs out. The per-file
 * wrappers log failures and count them in two static statistics objects, so each Proxy instance
 * adds to the same totals. A TimeoutException is rethrown rather than absorbed, which stops a
 * batch loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuaviVel.Klient.Server;
using QuaviVel.Konfigurator;
using QuaviVel.Utils;
using System.Globalization;
using System.Xml;
using QuaviVel.Klient.Properties;
using System.Net;
using System.Diagnostics;

namespace QuaviVel.Klient
{
    public class Proxy
    {
        /// <summary>
        /// Static, so every Proxy instance adds to the same running totals; no method here resets
        /// it.
        /// </summary>
        private static StatistikaPrenosu celkovaStatistikaPrenosu = new StatistikaPrenosu();

        /// <summary>
        /// Also static, so despite its per-run use it is shared by all instances; the batch methods
        /// reset it at the start of each run.
        /// </summary>
        private static StatistikaPrenosu statistikaPrenosu = new StatistikaPrenosu();

        /// <summary>
        /// Name of the file most recently read for sending; PosliJedenSoubor sets it before the
        /// upload call.
        /// </summary>
        private string jmenoSouboru = string.Empty;

        /// <summary>
        /// Cursor into keStazeniPoJednom; it points at the next transfer StahniDalsiSoubor will
        /// take.
        /// </summary>
        private int keStazeniPoJednomIndex = 0;

        /// <summary>
        /// Download list for the one-at-a-time mode; null means the next StahniDalsiSoubor call
        /// fetches a fresh list from the server.
        /// </summary>
        private Prenos[] keStazeniPoJednom = null;

        /// <summary>
        /// Upload list for the one-at-a-time mode; null means the next PosliDalsiSoubor call
        /// rebuilds it from the outbox folder.
        /// </summary>
        private string[] odeslaniPoJednomSoubory = null;

        /// <summary>
        /// Cursor into odeslaniPoJednomSoubory; it is advanced before the send runs, so a failed
        /// file is not retried.
        /// </summary>
        private int odeslaniPoJednomSouboryIndex = 0;

        /// <summary>
        /// Both cursor methods set this to their current cursor before taking the next item, so it
        /// holds the count of items already taken.
        /// </summary>
        private int pocetSouboru;

        /// <summary>
        /// Web service client; every server call and the credentials exposed by the properties go
        /// through it.
        /// </summary>
        private Server.Server proxy;

        /// <summary>
        /// Sets the thread UI culture from the language setting (1 gives Slovak, any other value
        /// Czech) so resource strings come out localised. A malformed server address is silently
        /// ignored and the client keeps its default Url.
        /// </summary>
        public Proxy(string login, string heslo, string uri, string UserId)
        {
            // Nastaveni jazyka serveru
            switch (Nastaveni.NastaveniAplikace.Jazyk)
            { case 0: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ"); break;
                case 1: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("sk-SK"); break;
                default: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ"); break;
            }
            

            proxy = new Server.Server();

            // The auth header must exist before its fields are set; later property setters write
            // into this same object.
            proxy.AuthHeaderValue = new AuthHeader();
            proxy.AuthHeaderValue.Login = login;
            proxy.AuthHeaderValue.Heslo = heslo;

            proxy.AuthHeaderValue.UserId = UserId;

            if (Uri.IsWellFormedUriString(uri, UriKind.Absolute))
            {
                proxy.Url = uri;
            }
        }

        /// <summary>
        /// Variant that routes traffic through an HTTP proxy built from the address and port, with
        /// its own credentials. Unlike the shorter constructor it sets no culture, and it throws
        /// when the server address is not a well-formed absolute URI.
        /// </summary>
        public Proxy(string login, string heslo, string uri, string proxyLogin, string proxyHeslo, int proxyPort, string ProxyAdress, string UserId)
        {
            proxy = new Server.Server();

            proxy.AuthHeaderValue = new AuthHeader();
            proxy.AuthHeaderValue.Login = login;
            proxy.AuthHeaderValue.Heslo = heslo;

            proxy.AuthHeaderValue.UserId = UserId;

            proxy.Proxy = new System.Net.WebProxy(ProxyAdress, proxyPort);
            proxy.Proxy.Credentials = new System.Net.NetworkCredential(proxyLogin, proxyHeslo);

            if (Uri.IsWellFormedUriString(uri, UriKind.Absolute))
            {
                proxy.Url = uri;
            }
            else
            {
                throw new Exception(Resources.chybaSpatnaAdresaServeru);
            }
        }

        /// <summary>
        /// Returns the shared static totals kept across all transfers since the process started.
        /// </summary>
        public StatistikaPrenosu CelkovaStatistikaPrenosu
        {
            get
            {
                return celkovaStatistikaPrenosu;
            }
        }

        public string Heslo
        {
            get
            {
                return proxy.AuthHeaderValue.Heslo;
            }
            set
            {
                proxy.AuthHeaderValue.Heslo = value;
            }
        }

        public string JmenoSouboru
        {
            get
            {
                return jmenoSouboru;
            }
            set
            {
                jmenoSouboru = value;
            }
        }

        public string Login
        {
            get
            {
                return proxy.AuthHeaderValue.Login;
            }
            set
            {
                proxy.AuthHeaderValue.Login = value;
            }
        }

        public string[] OdeslaniPoJednomSoubory
        {
            get
            {
                return odeslaniPoJednomSoubory;
            }
            set
            {
                odeslaniPoJednomSoubory = value;
            }
        }

        public int PocetSouboru
        {
            get
            {
                return pocetSouboru;
            }
            set
            {
                pocetSouboru = value;
            }
        }

        /// <summary>
        /// Returns the static per-run statistics; the batch and cursor methods reset parts of it.
        /// </summary>
        public StatistikaPrenosu StatistikaPrenosu
        {
            get
            {
                return statistikaPrenosu;
            }
        }

        public string UserId
        {
            get
            {
                return proxy.AuthHeaderValue.UserId;
            }
            set
            {
                proxy.AuthHeaderValue.UserId = value;
            }
        }

        /// <summary>
        /// Compares this assembly's version string with the one the server reports. Any difference,
        /// newer or older, starts the updater from the application folder and ends the process with
        /// exit code 1. Any exception is logged as a generic update-check error and the original is
        /// discarded.
        /// </summary>
        public void KontrolaVerze()
        {
            try
            {
                string actualVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string serverVersion = proxy.VratVerzi();

                // A null version from the server skips the check, and the client keeps running.
                if (serverVersion == null)
                {
                    return;
                }

                if (actualVersion != serverVersion)
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.WorkingDirectory = Application.StartupPath;
                    info.FileName = "Klient_QuaviVel_Updater.exe";
                    Process.Start(info);
                    Environment.Exit(1);
                }
            }
            catch (Exception)
            {
                Log.UlozChybu(new Exception(Resources.chybaKontrolyAktualizace));
            }
        }

        /// <summary>
        /// Any exception from the probe, such as a network or authentication failure, is reported
        /// as false instead of being thrown.
        /// </summary>
        public bool OverPripojeni()
        {
            try
            {
                return proxy.OvereniPripojeni();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends one file per call from a list built on the first call, and returns true while a
        /// file was taken. Once the list is exhausted, calls keep returning false until
        /// OdeslaniPoJednomSoubory is set back to null through the property. A timeout rethrown by
        /// the wrapper is caught here, logged, and returned as false.
        /// </summary>
        public bool PosliDalsiSoubor(string adresarOdkud, string slozkaArchivu, bool indexovatSoubory, bool pouzitPodslozky, bool archivovat)
        {
            try
            {
                string soubor = null;

                // Records how many files were already taken before this call; on the first call of
                // a run it still holds the previous run's index.
                PocetSouboru = odeslaniPoJednomSouboryIndex;

                // Starting a run resets only the sent counters and adds the new list length to the
                // lifetime total, so three files add 3 once, not once per call.
                if (odeslaniPoJednomSoubory == null)
                {
                    odeslaniPoJednomSoubory = SeznamKOdeslani(adresarOdkud);
                    odeslaniPoJednomSouboryIndex = 0;
                    statistikaPrenosu.VynulujOdeslane();
                    statistikaPrenosu.PosilanoCelkem = odeslaniPoJednomSoubory.Length;
                    celkovaStatistikaPrenosu.PosilanoCelkem += odeslaniPoJednomSoubory.Length;
                }

                // The index is post-incremented, so with files [a, b] calls return true, true,
                // then false, and PocetSouboru reads 0, 1, 2.
                if (odeslaniPoJednomSouboryIndex < odeslaniPoJednomSoubory.Length)
                {
                    soubor = odeslaniPoJednomSoubory[odeslaniPoJednomSouboryIndex++];
                    PosliSouborOsetriChybu(slozkaArchivu, indexovatSoubory, soubor, pouzitPodslozky, archivovat);
                    return true;
                }

                return false;
            }
            catch (Exception exc)
            {
                Log.UlozChybu(exc);
                return false;
            }
        }

        /// <summary>
        /// Sends every file from the outbox's subfolders in one loop after resetting all per-run
        /// statistics. Ordinary per-file errors are absorbed by the wrapper and the loop moves on;
        /// a TimeoutException or a folder-listing error ends the loop and is logged and rethrown.
        /// </summary>
        public void PosliVsechnySoubory(string adresarOdkud, string slozkaArchivu, bool indexovatSoubory, bool pouzitPodslozky, bool archivovat)
        {
            statistikaPrenosu.Vynuluj();

            try
            {
                string[] soubory = SeznamKOdeslani(adresarOdkud);

                statistikaPrenosu.PosilanoCelkem = soubory.Length;
                celkovaStatistikaPrenosu.PosilanoCelkem += soubory.Length;

                foreach (var soubor in soubory)
                {
                    PosliSouborOsetriChybu(slozkaArchivu, indexovatSoubory, soubor, pouzitPodslozky, archivovat);
                }
            }
            catch (Exception exc)
            {
                Log.UlozChybu(exc);
                throw exc;
            }
        }

        /// <summary>
        /// Starts the given executable with its own folder as the working directory; nothing waits
        /// for it to finish.
        /// </summary>
        public void SpustNovouVerzi(string cesta)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.WorkingDirectory = Path.GetDirectoryName(cesta);
            info.FileName = Path.GetFileName(cesta);
            Process.Start(info);
        }

        /// <summary>
        /// Downloads one transfer per call and returns true while one was taken. The list is
        /// fetched on the first call and ordered by the extension priority in prijemPripony. When
        /// the list is used up the cursor list is set back to null and false is returned, so the
        /// next call begins a new round against the server.
        /// </summary>
        public bool StahniDalsiSoubor(string adresarKam, string prijemPripony, bool vytvaretPodslozku, bool vytvaretSlozkuKoncovky, bool indexovatSoubory, bool archivovat, string archivSlozka)
        {
            try
            {
                // A null list from the server leaves the field null, so the check below returns
                // false and the next call asks the server again.
                if (keStazeniPoJednom == null)
                {
                    keStazeniPoJednom = SeradDlePriority(proxy.VratSeznamKeStazeni(prijemPripony), prijemPripony);
                    keStazeniPoJednomIndex = 0;
                    statistikaPrenosu.VynulujPrijate();
                }

                if (keStazeniPoJednom == null)
                    return false;

                if (keStazeniPoJednom != null)
                {
                    statistikaPrenosu.StahovanoCelkem = keStazeniPoJednom.Length;
                    // The lifetime total is raised only while the cursor is 0, so a list of four
                    // adds 4 once. An empty list also passes here with 0 before the reset below.
                    celkovaStatistikaPrenosu.StahovanoCelkem += keStazeniPoJednomIndex == 0 ? keStazeniPoJednom.Length : 0;

                    PocetSouboru = keStazeniPoJednomIndex;

                    // The end-of-list check runs before the take, so with two items the third call
                    // resets the list and returns false.
                    if (keStazeniPoJednomIndex >= keStazeniPoJednom.Length)
                    {
                        keStazeniPoJednom = null;
                        return false;
                    }

                    // Advancing first means a transfer that fails is skipped rather than retried
                    // in this round.
                    var prenos = keStazeniPoJednom[keStazeniPoJednomIndex++];
                    StahniSouborOsetriChybu(adresarKam, vytvaretPodslozku, vytvaretSlozkuKoncovky, indexovatSoubory, prenos, archivovat, archivSlozka);
                }

                return true;
            }
            catch (Exception exc)
            {
                Log.UlozChybu(exc);
                return false;
            }
        }

        /// <summary>
        /// Saves each update file the server returns into the application folder under its bare
        /// file name, overwriting any file of that name. Returns the path of the first file, which
        /// the caller can hand to SpustNovouVerzi. An empty array makes the indexing throw, and
        /// every exception is rethrown to the caller.
        /// </summary>
        public string StahniNovouVerzi()
        {
            SouborAktualizace[] updates = null;
            try
            {
                updates = proxy.VratNovouVerzi();
                foreach (var soubor in updates)
                {
                    // Path.GetFileName drops any folders in PlnyNazev, so every update file lands
                    // flat in the startup folder.
                    File.WriteAllBytes(Application.StartupPath + "\\" + Path.GetFileName(soubor.PlnyNazev), soubor.DataSouboru);
                }
                return Application.StartupPath + "\\" + Path.GetFileName(updates[0].PlnyNazev);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Fetches and orders the full download list, then downloads each transfer through the
        /// error-handling wrapper. Only the received counters are reset here.
        /// </summary>
        public void StahniVsechnySoubory(string adresarKam, string prijemPripony, bool vytvaretPodslozku, bool vytvaretSlozkuKoncovky, bool indexovatSoubory, bool archivovat, string archivSlozka)
        {
            // The server call sits outside the try block, so its failures reach the caller without
            // being logged here.
            Prenos[] prenosy = SeradDlePriority(proxy.VratSeznamKeStazeni(prijemPripony), prijemPripony);
            statistikaPrenosu.VynulujPrijate();

            try
            {
                // A null list from the server means nothing to do, not an error.
                if (prenosy != null)
                {
                    foreach (var prenos in prenosy)
                    {
                        StahniSouborOsetriChybu(adresarKam, vytvaretPodslozku, vytvaretSlozkuKoncovky, indexovatSoubory, prenos, archivovat, archivSlozka);
                    }
                }
            }
            catch (Exception exc)
            {
                Log.UlozChybu(exc);
                throw exc;
            }
        }

        /// <summary>
        /// Reports a file as locked when it can't be opened exclusively for reading. Only
        /// IOException counts as locked, so a missing file also returns true, while an
        /// access-denied error is thrown to the caller.
        /// </summary>
        protected virtual bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // FileShare.None makes the open fail if any other handle is open on the file,
                // whether it is reading or writing.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Moves a processed file into the archive, or deletes it when no archive folder is given.
        /// Any error is logged and not thrown, so the caller cannot tell whether the file was
        /// archived.
        /// </summary>
        private void ArchiveFile(string fullPath, string archiveDirectory, string targetUser, bool createFileIndex, bool useSubDirectory )
        {
            try
            {

                // An empty or null archive folder means the source file is removed rather than
                // kept.
                if (String.IsNullOrEmpty(archiveDirectory))
                {
                    DeleteFile(fullPath);
                }
                else
                {
                    String archFilePath;

                    if (useSubDirectory)
                    {
                        archFilePath = String.Format("{0}\\{1:yyyy}\\{1:MM}\\{1:dd}\\{2}", archiveDirectory, DateTime.Now, Path.GetFileName(fullPath));
                    }
                    else
                    {
                        archFilePath = archiveDirectory + "\\" + targetUser + "\\" + Path.GetFileName(fullPath);
                    }

                    if (!Directory.Exists(Path.GetDirectoryName(archFilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(archFilePath));
                    }

                    // With indexing on, the loop tries new names with a two-digit suffix until it
                    // finds a free path, starting from _01.
                    if (createFileIndex)
                    {
                        var i = 1;
                        for (; i < 101; i++)
                        {
                            if (!File.Exists(archFilePath))
                            {
                                break;
                            }

                            archFilePath = $"{Path.GetDirectoryName(archFilePath) }\\{Path.GetFileNameWithoutExtension(archFilePath)}_{i:00}{Path.GetExtension(archFilePath)}";
                        }

                        // When the counter reaches 100, the move is abandoned with an overflow
                        // error, which the catch below logs.
                        if (i >= 100)
                        {
                            throw new Exception(Resources.chybaIndexOfNewFileOwerflow);
                        }
                    }

                    // Without indexing an existing archive copy is deleted first, because
                    // File.Move fails when the target exists.
                    if (File.Exists(archFilePath))
                    {
                        File.Delete(archFilePath);
                    }

                    File.Move(fullPath, archFilePath);
                }

            }
            catch (Exception exc)
            {
                Log.UlozChybu(exc);
            }
        }

        /// <summary>
        /// Archives one file after a transfer. For uploads (isUpload true) it moves the sent file
        /// into the archive. For downloads it writes fileData as a fresh copy under the archive,
        /// optionally in sender, extension and LIS name/lab subfolders. Errors are logged and
        /// swallowed, so a failed archive never fails the transfer that called it.
        /// </summary>
        public void ArchiveFile(string fullPath, string archiveDirectory, string targetUser, bool isUpload, bool createFileIndex = false, bool useSubDirectory = false, bool createSameFileIndex = false, bool createFileExtensionDir = false, string fileExtension="" , string fileName = "", bool createLISSubDir=false, string LISName = "", bool createLISLabSubDir=false, string LISLabName="", byte[] fileData=null)
        {
            try
            {
                // Upload branch: the same path rules as the private overload, but an empty archive
                // folder is not turned into a delete.
                if (isUpload==true)
                {
                    String archFilePath;

                    if (useSubDirectory)
                    {
                        archFilePath = String.Format("{0}\\{1:yyyy}\\{1:MM}\\{1:dd}\\{2}", archiveDirectory, DateTime.Now, Path.GetFileName(fullPath));
                    }
                    else
                    {
                        archFilePath = archiveDirectory + "\\" + targetUser + "\\" + Path.GetFileName(fullPath);
                    }

                    if (!Directory.Exists(Path.GetDirectoryName(archFilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(archFilePath));
                    }

                    if (createFileIndex)
                    {
                        var i = 1;
                        for (; i < 101; i++)
                        {
                            if (!File.Exists(archFilePath))
                            {
                                break;
                            }

                            // Suffixes are built from the source name, so collisions give
                            // name_01.ext, then name_02.ext, and so on.
                            archFilePath = $"{Path.GetDirectoryName(archFilePath)}\\{Path.GetFileNameWithoutExtension(fullPath)}_{i:00}{Path.GetExtension(archFilePath)}";
                        }

                        // When the counter reaches 100 the archive step gives up with an overflow
                        // error instead of overwriting.
                        if (i >= 100)
                        {
                            throw new Exception(Resources.chybaIndexOfNewFileOwerflow);
                        }
                    }

                    if (File.Exists(archFilePath))
                    {
                        File.Delete(archFilePath);
                    }

                    File.Move(fullPath, archFilePath);
                }
                else
                {
                    // Download branch: for example archive "E:\A", user "U1", extension "XML" and
                    // name "r.xml" give "E:\A\U1\XML\r.xml" when both subfolder flags are set.
                    string path = archiveDirectory + "\\" + (useSubDirectory ? targetUser + "\\" : "") + (createFileExtensionDir ? fileExtension +"\\" : "") + fileName;
                    // Checked before any folder is created, so a file name carrying ".." segments
                    // that would leave the archive root throws instead.
                    OverCestu(archiveDirectory, path);
                    string directoryPath = Path.GetDirectoryName(path);
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    // The LIS folder and the lab folder below it are each used only when enabled;
                    // the lab folder is never used without the LIS folder.
                    if (createLISSubDir & createLISLabSubDir)
                    {
                        OverCestu(archiveDirectory, directoryPath + "\\" + LISName + "\\" + LISLabName + "\\" + Path.GetFileName(fullPath));
                        if (!Directory.Exists(directoryPath + "\\" + LISName + "\\" + LISLabName))
                        {
                            Directory.CreateDirectory(directoryPath + "\\" + LISName + "\\" + LISLabName);
                        }
                        // The copy is written from the passed bytes, not moved, so the downloaded
                        // file in the inbox stays where it is.
                        File.WriteAllBytes(directoryPath + "\\" + LISName + "\\" + LISLabName + "\\" + Path.GetFileName(fullPath), fileData);

                    }
                    else if(createLISSubDir)
                    {
                        OverCestu(archiveDirectory, directoryPath + "\\" + LISName + "\\" + Path.GetFileName(fullPath));
                        if (!Directory.Exists(directoryPath + "\\" + LISName ))
                        {
                            Directory.CreateDirectory(directoryPath + "\\" + LISName);
                        }
                        File.WriteAllBytes(directoryPath + "\\" + LISName + "\\" + Path.GetFileName(fullPath), fileData);
                    }
                    else
                    {
                        // Neither LIS folder is used, so the copy lands directly in the folder
                        // derived above.
                        File.WriteAllBytes(directoryPath + "\\" + Path.GetFileName(fullPath), fileData);
                    }
                }
            }
            catch (Exception exc)
            {
                Log.UlozChybu(exc);
            }
        }

        /// <summary>
        /// A null or empty path is ignored instead of raising an argument error.
        /// </summary>
        private void DeleteFile(string fullPath)
        {
            if (!String.IsNullOrEmpty(fullPath))
            {
                File.Delete(fullPath);
            }
        }

        /// <summary>
        /// Throws IOException when a path resolves outside the base folder.
        /// </summary>
        private static void OverCestu(string zakladniSlozka, string cesta)
        {
            // A trailing separator is added so that base "C:\In" does not accept "C:\Inbox\x" as a
            // child.
            string zaklad = Path.GetFullPath((zakladniSlozka ?? string.Empty).TrimEnd('\\', '/') + "\\");
            // GetFullPath collapses ".." segments: "C:\In\..\Win\x" becomes "C:\Win\x", which
            // fails the prefix test against "C:\In\".
            string plna = Path.GetFullPath(cesta);
            if (!plna.StartsWith(zaklad, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(String.Format("Cesta {0} leží mimo složku {1}.", plna, zaklad));
            }
        }

        /// <summary>
        /// Reads a file, uploads it with a CRC to the user named by its parent folder, then
        /// archives or deletes the local copy. Problems before or during the upload propagate to
        /// the wrapper, while archive errors are only logged, because the file has already been
        /// sent by then.
        /// </summary>
        private void PosliJedenSoubor(string slozkaArchivu, string plnaCestaSouboru, bool indexovatSoubory, bool pouzitPodslozky, bool archivovat)
        {
            // Nastaveni jazyka Klienta
            switch (Nastaveni.NastaveniAplikace.Jazyk)
            {
                case 0: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ"); break;
                case 1: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("sk-SK"); break;
                case 2: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-US"); break;
                default: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-US"); break;
            }

            var soubor = new Soubor();
            // The recipient is the second-to-last path segment: "D:\Out\USER1\a.xml" yields
            // "USER1", so each subfolder of the outbox stands for one target user.
            var cilovyUzivatel = plnaCestaSouboru.Split('\\', '/')[plnaCestaSouboru.Split('\\', '/').Length-2];

            soubor.Data = File.ReadAllBytes(plnaCestaSouboru);
            soubor.Velikost = soubor.Data.Length;

            // Files larger than 5242880 bytes (5 × 1024 × 1024) are refused after being read; the
            // exception is counted as a send error.
            if (soubor.Velikost > 5242880)
            {
                Log.ZalogujProvoz(String.Format(Resources.logPrilizVelkySoubor, Path.GetFileName(plnaCestaSouboru)));
                throw new Exception(Resources.logPrilizVelkySoubor);
            }

            soubor.Jmeno = Path.GetFileName(plnaCestaSouboru);
            JmenoSouboru = soubor.Jmeno;
            // The checksum is computed over the exact bytes being sent, so the receiving side can
            // check them against it.
            soubor.Crc = Crc32.Spocitej(soubor.Data);

            proxy.PosliSoubor(cilovyUzivatel, soubor);

            Log.ZalogujProvoz(String.Format(Resources.logSouborOdeslan, Path.GetFileName(plnaCestaSouboru), cilovyUzivatel));
            //Archiovat soubor a presunout do slozky
            try
            {
                // The source file leaves the outbox either way, so a successful send is not
                // repeated on the next scan.
                if (archivovat)
                {
                    ArchiveFile(plnaCestaSouboru, slozkaArchivu, cilovyUzivatel, true, indexovatSoubory, pouzitPodslozky, false, false, "", "", false, "", false, "", soubor.Data);
                }
                else
                {
                    DeleteFile(plnaCestaSouboru);
                }
            }
            catch (Exception ex)
            {
                Log.ZalogujProvoz(String.Format(Resources.logSelhaniArchivace, Path.GetFileName(plnaCestaSouboru)));
                Log.UlozChybu(ex);
            }
        }

        /// <summary>
        /// Runs one send and updates both statistics objects. A TimeoutException counts as an error
        /// and is rethrown so the batch stops. Any other exception is logged, counted and absorbed,
        /// and the next file is tried.
        /// </summary>
        private void PosliSouborOsetriChybu(string slozkaArchivu, bool indexovatSoubory, string plnaCestaSouboru, bool pouzitPodslozky, bool archivovat)
        {
            try
            {
                PosliJedenSoubor(slozkaArchivu, plnaCestaSouboru, indexovatSoubory, pouzitPodslozky, archivovat);
                statistikaPrenosu.PoslanoPocetOperaci++;
                celkovaStatistikaPrenosu.PoslanoPocetOperaci++;
            }
            catch (System.TimeoutException exc)
            {
                // Rethrowing lets PosliVsechnySoubory stop the loop and PosliDalsiSoubor report
                // false.
                Log.ZalogujProvoz(String.Format(Resources.logSouborChybaPoslaniStop, plnaCestaSouboru));
                statistikaPrenosu.PoslanoPocetChyb++;
                celkovaStatistikaPrenosu.PoslanoPocetChyb++;
                throw exc;
            }
            catch (Exception exc)
            {
                // Known permission message in Czech, English and Slovak; the switch below swaps
                // the Czech wording in the server's message for the user's language.
                string c1 = "Uživatel nemá dostatečné oprávnění k odeslání souboru.";
                string c2 = "User Does not Have Permission to Send the File.";
                string c3 = "Užívateľ nemá dostatočné oprávnenie na odoslanie súboru.";

                Log.ZalogujProvoz(String.Format(Resources.logSouborNebylOdeslan, plnaCestaSouboru));
                // Language 1 gets the Slovak text; every other value, 0 included, gets the English
                // text. A message without the Czech text passes through unchanged.
                switch (Nastaveni.NastaveniAplikace.Jazyk)
                    {
                        case 1: exc = new Exception(exc.Message.Replace(c1, c3) + exc.StackTrace); break;   // 1 - Slov
                        case 2: exc = new Exception(exc.Message.Replace(c1, c2) + exc.StackTrace); break;   // 2 - Eng
                        default: exc = new Exception(exc.Message.Replace(c1, c2) + exc.StackTrace); break;
                    }
                // The new exception carries the old stack trace appended to its message, since a
                // fresh exception has no trace of its own.
                Log.UlozChybu(exc);
                statistikaPrenosu.PoslanoPocetChyb++;
                celkovaStatistikaPrenosu.PoslanoPocetChyb++;
                
            }
        }

        /// <summary>
        /// Orders transfers by a ";"-separated extension list: with "XML;PDF", the list a.pdf,
        /// b.xml, c.txt becomes b.xml, a.pdf, c.txt. Extensions are compared case-insensitively,
        /// and unmatched items keep their original order at the end. A null list gives null, and an
        /// empty priority string returns the input unchanged.
        /// </summary>
        private Prenos[] SeradDlePriority(Prenos[] PuvodniPrenos, string TypySouboru)
        {
            if (PuvodniPrenos == null)
            {
                return null;
            }
            if (String.IsNullOrEmpty(TypySouboru))
            {
                return PuvodniPrenos;
            }

            // Each part is compared as given, so spaces or a leading dot in the setting stop it
            // from matching.
            var VypreparovanePripony = TypySouboru.Split(';');
            List<Prenos> Serazeno = new List<Prenos>();

            for (var i = 0; i < VypreparovanePripony.Length; i++)
            {
                for (var j = 0; j < PuvodniPrenos.Length; j++)
                {
                    if ((PuvodniPrenos[j] != null) && (Path.GetExtension(PuvodniPrenos[j].Soubor.Jmeno).TrimStart('.').ToUpper() == VypreparovanePripony[i].ToUpper()))
                    {
                        Serazeno.Add(PuvodniPrenos[j]);
                        // Entries are set to null in the caller's array so a file matching two
                        // listed extensions is added only once; the passed array is changed as a
                        // side effect.
                        PuvodniPrenos[j] = null;
                    }
                }
            }

            // Whatever matched no listed extension is appended in its original order.
            foreach (var x in PuvodniPrenos)
            {
                if (x != null)
                {
                    Serazeno.Add(x);
                }
            }

            return Serazeno.ToArray();
        }

        /// <summary>
        /// Lists the files to send. Only first-level subfolders are scanned, because each one names
        /// a recipient; files lying directly in the outbox root and deeper subfolders are not
        /// picked up.
        /// </summary>
        private string[] SeznamKOdeslani(string adresarOdkud)
        {
            string[] adresare = Directory.GetDirectories(adresarOdkud);

            List<string> soubory = new List<string>();

            foreach (var adresar in adresare)
            {
                foreach (var soubor in Directory.GetFiles(adresar))
                {
                    // .tmp files are skipped; the extension test is case-insensitive.
                    if (Path.GetExtension(soubor).ToUpper() != ".TMP")
                    {
                        soubory.Add(soubor);
                    }
                }
            }

            return soubory.ToArray();
        }

        /// <summary>
        /// Downloads one file by id and checks its CRC. It builds the inbox path, optionally
        /// rerouting XML files into LIS and lab subfolders read from the document, and writes the
        /// file, adding a numbered suffix when indexing finds an existing file. It optionally
        /// archives a copy, and only then marks the file as downloaded on the server. Any failure
        /// before that mark leaves the file unmarked.
        /// </summary>
        private void StahniJedenSoubor(string adresarKam, Prenos prenos, bool vytvaretPodslozku, bool vytvaretSlozkuKoncovky, bool indexovatSoubory, bool archivovat, string archivSlozka)
        {
            string cilovaCesta;
            string indexovanaCesta;

            // The LIS subfolder options are read from global settings rather than passed in,
            // unlike the other options.
            bool podslozkaLIS = QuaviVel.Konfigurator.Nastaveni.NastaveniAplikace.PrijemPodslozkaLIS;
            bool podslozkaLab = QuaviVel.Konfigurator.Nastaveni.NastaveniAplikace.PrijemPodslozkaLab;

            // Only languages 0 and 1 change the culture; any other value keeps whatever culture
            // the thread already has.
            switch (QuaviVel.Konfigurator.Nastaveni.NastaveniAplikace.Jazyk)
            {
                case 0: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ"); break;
                case 1: Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("sk-SK"); break;
            }


            var soubor = proxy.StahniSoubor(prenos.Soubor.Id);

            uint spocitaneCrc = Crc32.Spocitej(soubor.Data);
            // A mismatch throws before anything is written, so corrupted data never reaches the
            // inbox.
            if (soubor.Crc != spocitaneCrc) throw new Exception(String.Format(Resources.chybaNesouhlasiCrc, soubor.Jmeno));

            // For example inbox "C:\In", sender "S1", and "r.xml" with both flags on give
            // "C:\In\S1\XML\r.xml". The folder name is the upper-cased extension.
            cilovaCesta = adresarKam + "\\" + (vytvaretPodslozku ? prenos.IdOdesilatel + "\\" : "") + (vytvaretSlozkuKoncovky ? Path.GetExtension(soubor.Jmeno).TrimStart('.').ToUpper() + "\\" : "") + prenos.Soubor.Jmeno;
            // The name and sender id come from the server, so the resolved path must stay inside
            // the inbox root.
            OverCestu(adresarKam, cilovaCesta);

            string directoryPath = Path.GetDirectoryName(cilovaCesta);

            // CREATE DIRECTORY IF NOT EXIST
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }


            string suffix = Path.GetExtension(soubor.Jmeno).TrimStart('.');
            string zpravaNazev = "";
            string labCis = "";

            // Only XML files are parsed, and only when the LIS option is on; other files keep the
            // path built above.
            if (podslozkaLIS && suffix.ToLower() == "xml")
            {
                XmlDocument doc = new XmlDocument();
                MemoryStream strm = new MemoryStream(soubor.Data);
                doc.Load(strm);

                // Reads the attributes of the first child of the document's last top-level node; a
                // document without such a child throws here, and the wrapper counts it as a
                // download error.
                XmlAttributeCollection attributes = doc.LastChild.FirstChild.Attributes;

                for (int i = 0; i < attributes.Count; i++)
                {
                    // Each matching attribute overwrites the LIS name, so when both appear, the
                    // later one decides the folder.
                    if (attributes[i].Name == "kod_prog" || attributes[i].Name == "zdroj_is verze_prog")
                    {
                        string LISName = attributes[i].InnerText;
                        zpravaNazev = LISName;
                        if (!String.IsNullOrEmpty(LISName))
                        {
                            // The LIS name is text from inside the file, so the resulting path is
                            // checked against the inbox root before any folder is created.
                            OverCestu(adresarKam, directoryPath + "\\" + LISName + "\\" + soubor.Jmeno);
                            if (!Directory.Exists(directoryPath + "\\" + LISName))
                            {
                                Directory.CreateDirectory(directoryPath + "\\" + LISName);
                            }

                            // Lab mode searches is/a/jmeno elements under the root; each non-empty
                            // jmeno overwrites the target, so the last one found wins.
                            if (podslozkaLab)
                            {
                                XmlNodeList listNodes = doc.LastChild.ChildNodes;
                                for (int j = 0; j < listNodes.Count; j++)
                                {
                                    if (listNodes[j].Name == "is")
                                    {
                                        XmlNodeList list2Nodes = listNodes[j].ChildNodes;
                                        for (int k = 0; k < list2Nodes.Count; k++)
                                        {
                                            if (list2Nodes[k].Name == "a")
                                            {
                                                XmlNodeList list3Nodes = list2Nodes[k].ChildNodes;
                                                for (int l = 0; l < list3Nodes.Count; l++)
                                                {
                                                    if (list3Nodes[l].Name == "jmeno")
                                                    {
                                                        string LISLabName = list3Nodes[l].InnerText;
                                                        labCis = LISLabName;
                                                        if (!String.IsNullOrEmpty(LISLabName))
                                                        {
                                                            OverCestu(adresarKam, directoryPath + "\\" + LISName + "\\" + LISLabName + "\\" + soubor.Jmeno);
                                                            if (!Directory.Exists(directoryPath + "\\" + LISName + "\\" + LISLabName))
                                                            {
                                                                Directory.CreateDirectory(directoryPath + "\\" + LISName + "\\" + LISLabName);
                                                            }
                                                            // The file goes to inbox\sender\ext\LIS\lab\name; if
                                                            // no jmeno is found the path built earlier is kept.
                                                            cilovaCesta = directoryPath + "\\" + LISName + "\\" + LISLabName + "\\" + soubor.Jmeno;
                                                        }
                                                    }
                                                }

                                            }

                                        }


                                    }

                                }
                            }
                            else // Všechno v LIS jméno slozky
                            {
                            // Without lab mode, every XML file with a LIS name lands in that LIS
                            // folder.
                            cilovaCesta = directoryPath + "\\" + LISName + "\\" + soubor.Jmeno;

                            }
                        }
                    }
                }
            }

            // Without indexing an existing file of the same name is overwritten; with indexing a
            // fresh file is written only when the name is free.
            if ((indexovatSoubory == false) || (File.Exists(cilovaCesta) == false))
            {
                File.WriteAllBytes(cilovaCesta, soubor.Data);
                if (archivovat == true)
                {
                    // The archive gets its own copy from the downloaded bytes, following the same
                    // sender, extension and LIS/lab folder choices.
                    ArchiveFile(cilovaCesta, archivSlozka, prenos.IdOdesilatel, false, false, vytvaretPodslozku, indexovatSoubory, vytvaretSlozkuKoncovky, suffix, soubor.Jmeno, podslozkaLIS, zpravaNazev, podslozkaLab, labCis, soubor.Data);
                }
            }
            else
            {
                // Suffixes run (1) to (98): "r.xml" taken gives "r(1).xml", then "r(2).xml", and
                // so on.
                int i;
                i = 1;
                while (true)
                {
                    // The suffix goes before the extension and in the same folder as the target
                    // path.
                    indexovanaCesta = directoryPath + "\\" + Path.GetFileNameWithoutExtension(cilovaCesta) + "(" + i.ToString() + ")" + Path.GetExtension(cilovaCesta);
                    if (File.Exists(indexovanaCesta) == false)
                    {
                        File.WriteAllBytes(indexovanaCesta, soubor.Data);
                        if (archivovat == true)
                        {
                            ArchiveFile(cilovaCesta, archivSlozka, prenos.IdOdesilatel, false, false,vytvaretPodslozku, indexovatSoubory, vytvaretSlozkuKoncovky, suffix, soubor.Jmeno, podslozkaLIS, zpravaNazev, podslozkaLab, labCis, soubor.Data);
                        }
                        break;
                    }
                    i += 1;
                    // Reaching 99 throws an overflow error, so (99) is never written.
                    if (i == 99)
                    {
                        throw new Exception(Resources.chybaIndexOfNewFileOwerflow);
                    }
                }
            }

            // Marking happens only after the inbox write has succeeded.
            proxy.OznacSouborStazeny(soubor.Id);

            Log.ZalogujProvoz(String.Format(Resources.logSouborStazen, soubor.Jmeno, prenos.IdOdesilatel));
        }

        /// <summary>
        /// Runs one download and updates both statistics objects. A TimeoutException is counted and
        /// rethrown to stop the batch, while any other exception, such as a CRC mismatch or an XML
        /// parse error, is logged, counted and absorbed.
        /// </summary>
        private void StahniSouborOsetriChybu(string adresarKam, bool vytvaretPodslozku, bool vytvaretSlozkuKoncovky, bool indexovatSoubory, Prenos prenos, bool archivovat, string archivSlozka)
        {
            try
            {
                StahniJedenSoubor(adresarKam, prenos, vytvaretPodslozku, vytvaretSlozkuKoncovky, indexovatSoubory, archivovat, archivSlozka);
                statistikaPrenosu.StahnutoPocetOperaci++;
                celkovaStatistikaPrenosu.StahnutoPocetOperaci++;
            }
            catch (System.TimeoutException exc)
            {
                Log.ZalogujProvoz(String.Format(Resources.logSouborChybaStazeniStop, prenos.Soubor.Jmeno, prenos.IdOdesilatel));
                statistikaPrenosu.StahnutoPocetChyb++;
                celkovaStatistikaPrenosu.StahnutoPocetChyb++;
                // Rethrowing ends StahniVsechnySoubory's loop, and StahniDalsiSoubor turns it into
                // false.
                throw exc;
            }
            catch (Exception exc)
            {
                // Both the sender and the file name are logged, so a skipped transfer can be
                // traced; the file stays unmarked on the server.
                Log.ZalogujProvoz(String.Format(Resources.logSouborChybaStazeni, prenos.Soubor.Jmeno, prenos.IdOdesilatel));
                Log.UlozChybu(exc);
                statistikaPrenosu.StahnutoPocetChyb++;
                celkovaStatistikaPrenosu.StahnutoPocetChyb++;
            }
        }
    }
}
