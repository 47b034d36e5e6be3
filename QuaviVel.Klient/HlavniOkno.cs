/*
 * A tray-resident window that sends and receives files through a Proxy object, either on demand
 * from buttons and tray menu items or automatically on two timers. Nastaveni.NastaveniAplikace
 * supplies the UI culture, the proxy credentials, the folders and flags passed to each transfer,
 * the archive purge age and the timer intervals. Init rebuilds the proxy, purges old archive files
 * and restarts the timers, and it runs again after every settings dialog. The buttons run
 * transfers on two BackgroundWorkers, which call the proxy once per file and report back to the UI
 * thread. Timer ticks and tray items call the proxy's whole-folder methods directly on the UI
 * thread. The Enabled state of btnOdeslat and btnStahnout serves as the busy flag: every transfer
 * path disables at least one of them, and a tick starts only when both are enabled.
 */
namespace QuaviVel.Klient
{
    using QuaviVel.Konfigurator;
    using QuaviVel.Klient.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Threading;
    using System.Windows.Forms;

    public class HlavniOkno : Form
    {
        /// <summary>
        /// Written by bgwOdeslani_DoWork when the proxy throws and read by
        /// bgwOdeslani_RunWorkerCompleted to choose the critical balloon. It is reset at the start
        /// of each run, so an earlier failure does not mark a later successful run.
        /// </summary>
        private System.Exception chybaPriOdeslani = null;
        /// <summary>
        /// The receive counterpart of chybaPriOdeslani, written by bgwPrijem_DoWork and read by
        /// bgwPrijem_RunWorkerCompleted.
        /// </summary>
        private System.Exception chybaPriPrijmu = null;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the thread's culture
        /// from before the language switch. For example, if the thread starts as en-US and Jazyk 0
        /// switches it to cs-CZ, the first Activated sees "cs-CZ" != "en-US", reloads the resources
        /// and then stores cs-CZ here.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
        private ContextMenuStrip cmsIkonMenu;
        private Button btnErrorLog;
        private Button btnLogPripojeni;
        private Button btnLogProvozu;
        private Button btnNastaveni;
        private Button btnOdeslat;
        private Button btnPrerusit;
        private Button btnStahnout;
        private BackgroundWorker bgwOdeslani;
        private BackgroundWorker bgwPrijem;
        private GroupBox gbxKomunikace;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ImageList imageList1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblCasOdeslani;
        private Label lblCasPrijeti;
        private Label lblNazevOdeslanehoSouboru;
        private Label lblNazevPrijatehoSouboru;
        private Label lblPocetOdeslanych;
        private Label lblPocetPrijatych;
        private Label lblPocetSouboru;
        private Label lblSoubor;
        private Label lblČasOdeslani;
        private NotifyIcon notifyIkona;
        private PictureBox pbGlobeNepripojeno;
        private PictureBox pbGlobePripojeno;
        private PictureBox pbPocitac;

        /// <summary>
        /// Replaced by Init and HlavniOkno_Load. Every transfer path, statistics label and balloon
        /// reads it, and it shares its per-run statistics between the worker thread and the UI
        /// handlers.
        /// </summary>
        private Proxy proxy;
        private ProgressBar progressBar1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;

        private ToolStripMenuItem tsmiMaximalizovat;
        private ToolStripMenuItem tsmiOdeslat;
        private ToolStripMenuItem tsmiPrijmout;
        private ToolStripMenuItem tsmiUkoncit;
        /// <summary>
        /// Its Interval comes from IntervalOdchozi in spustitCasovac. The tick handler stops it for
        /// the length of a transfer.
        /// </summary>
        private System.Windows.Forms.Timer tmrAutomatickyOdeslat;
        private System.Windows.Forms.Timer tmrAutomatickyPrijmout;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiPripojeni;
        private ToolStripMenuItem tsmiProvoz;
        private ToolStripMenuItem tsmiChyby;
        private ToolStripMenuItem tsmiNastaveni;
        private ToolStripSeparator toolStripSeparator2;

        private IContainer components = null;
        /// <summary>
        /// Becomes the window title. Through this.Text it also becomes the tray icon text set in
        /// HlavniOkno_Load and the prefix of every balloon title.
        /// </summary>
        private string NazevAplikace = string.Empty;
        // Global bool property to check if the timer is working or not .. . . .
        private bool casovacBezi = false;

        /// <summary>
        /// Selects the icon and text that ShowBubble builds. Oboje puts both download and upload
        /// counts into one balloon, and Criticka ignores the counts and shows a fixed error text.
        /// </summary>
        private enum TypBubliny
        {
            Odeslani,
            Prijeti,
            Oboje,
            Criticka
        }

        /// <summary>
        /// Jazyk 1 selects Slovak with a plain title. Jazyk 0 and any other value select Czech,
        /// with Application.ProductVersion appended to the title. Both the UI culture and the
        /// formatting culture are set here, so later ToString calls and resource lookups follow the
        /// chosen language.
        /// </summary>
        public HlavniOkno()
        {
            #region Detekce jazyka
            switch (Nastaveni.NastaveniAplikace.Jazyk)
            {
                case 0:
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("cs-CZ");
                    Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("cs-CZ");
                    NazevAplikace = String.Format("MediDat klient {0}", Application.ProductVersion);
                    break;
                case 1:
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK");
                    Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK");
                    NazevAplikace = "MediDat klient";
                    break;
                default:
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("cs-CZ");
                    Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("cs-CZ");
                    NazevAplikace = String.Format("MediDat klient {0}", Application.ProductVersion);
                    break;
            }
            #endregion
            // InitializeComponent must run after the culture switch, because its
            // ComponentResourceManager applies resources for the current UI culture. this.Text is
            // set afterwards so the name built above replaces any title the resources gave the
            // form.
            InitializeComponent();
            this.Text = NazevAplikace;
            this.Icon = Properties.Resources.MediDat_Final;
            Init();
        }

        /// <summary>
        /// Called by the constructor and again after each settings dialog. It rebuilds the proxy
        /// from the current settings, using the longer constructor with proxy server credentials
        /// only when NastavitProxy is set. It then purges the archives and reconciles the timers,
        /// so changed intervals take effect without a restart.
        /// </summary>
        public void Init()
        {
            if (Nastaveni.NastaveniAplikace.NastavitProxy)
            {
                proxy = new Proxy(
                    Nastaveni.NastaveniAplikace.UzivatelskeJmeno,
                    Nastaveni.NastaveniAplikace.Heslo,
                    Nastaveni.NastaveniAplikace.AdresaServeru,
                    Nastaveni.NastaveniAplikace.ProxyUzivatelskeJmeno,
                    Nastaveni.NastaveniAplikace.ProxyHeslo,
                    Nastaveni.NastaveniAplikace.ProxyPort,
                    Nastaveni.NastaveniAplikace.ProxyServer,
                    Nastaveni.NastaveniAplikace.IdUzivatele);
            }
            else
            {
                proxy = new Proxy(
                    Nastaveni.NastaveniAplikace.UzivatelskeJmeno,
                    Nastaveni.NastaveniAplikace.Heslo,
                    Nastaveni.NastaveniAplikace.AdresaServeru,
                    Nastaveni.NastaveniAplikace.IdUzivatele);
            }

            try
            {
                // A file is deleted once its age in days reaches MazatArchivDny. With a value of
                // 30, a file created 30.5 days ago (TotalDays 30.5) is deleted and one created
                // 29.9 days ago is kept. A value of 0 removes every file. GetFiles() lists only
                // the folder's own files, so subfolders and their contents are left alone.
                if (Nastaveni.NastaveniAplikace.MazatArchiv)
                {
                    DirectoryInfo archivPrijmu = new DirectoryInfo(Nastaveni.NastaveniAplikace.PrijemSlozkaArchiv);
                    DirectoryInfo archivOdeslani = new DirectoryInfo(Nastaveni.NastaveniAplikace.OdeslaniSlozkaArchivace);

                    // The receive archive is scanned first. If that folder is missing, the
                    // DirectoryNotFoundException skips the send archive as well.
                    foreach (FileInfo file in archivPrijmu.GetFiles())
                    {
                        if ((DateTime.Now.Subtract(file.CreationTime).TotalDays) >= Nastaveni.NastaveniAplikace.MazatArchivDny)
                        {
                            file.Delete();
                        }
                    }

                    foreach (FileInfo file in archivOdeslani.GetFiles())
                    {
                        if ((DateTime.Now.Subtract(file.CreationTime).TotalDays) >= Nastaveni.NastaveniAplikace.MazatArchivDny)
                        {
                            file.Delete();
                        }
                    }
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                // Any failure, including a file that cannot be deleted, stops the purge at that
                // file and is logged, but Init still goes on to start the timers.
                Log.UlozChybu(ex);
            }
            catch (Exception ex)
            {
                Log.UlozChybu(ex);
            }
            // Placed outside the try block so the timers are reconciled even when the purge
            // throws.
            spustitCasovac();
        }

        /// <summary>
        /// Runs on a thread-pool thread and sends one file per pass. The run ends on cancellation,
        /// on a false return from PosliDalsiSoubor, or on an exception. Every UI update goes
        /// through ReportProgress or Invoke, because the controls belong to the UI thread.
        /// </summary>
        private void bgwOdeslani_DoWork(object sender, DoWorkEventArgs e)
        {
            chybaPriOdeslani = null;
            // Invoke marshals the reset to the UI thread and waits for it, so the bar is at zero
            // before the first progress report arrives.
            progressBar1.Invoke((MethodInvoker)(() => progressBar1.Value = 0));
            while (true)
            {
                try
                {
                    // Cancellation is checked only between files, so Prerusit takes effect after
                    // the current PosliDalsiSoubor call returns.
                    if (bgwOdeslani.CancellationPending)
                    {
                        break;
                    }
                    if (!proxy.PosliDalsiSoubor(
                        Nastaveni.NastaveniAplikace.OdeslaniSlozkaOdeslani,
                        Nastaveni.NastaveniAplikace.PouzitArchivace,
                        Nastaveni.NastaveniAplikace.OdeslaniIndexovatArchiv,
                        Nastaveni.NastaveniAplikace.ArchivaceVytvaretPodslozky,
                        Nastaveni.NastaveniAplikace.OdeslaniPouzitArchovat))
                    {
                        break;
                    }
                    // The value passed here is not read by the handler, which takes every number
                    // straight from the proxy's statistics.
                    bgwOdeslani.ReportProgress(proxy.StatistikaPrenosu.PoslanoPocetOperaci);
                }
                catch (Exception ex)
                {
                    // The proxy handles a failed file itself, so an exception here would come
                    // again on every pass: it is kept and ends the run.
                    chybaPriOdeslani = ex;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. Maximum is set before Value because ProgressBar rejects a Value
        /// above Maximum. With 12 files to send and 5 sent, the bar becomes Maximum 12, then Value
        /// 5.
        /// </summary>
        private void bgwOdeslani_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Maximum = proxy.StatistikaPrenosu.PosilanoCelkem;
            // The label shows the cumulative count from CelkovaStatistikaPrenosu. The bar tracks
            // only the current run in StatistikaPrenosu, which the button handler zeroes with
            // Vynuluj before starting.
            lblPocetOdeslanych.Text = proxy.CelkovaStatistikaPrenosu.PoslanoPocetOperaci.ToString();
            lblNazevOdeslanehoSouboru.Text = proxy.JmenoSouboru;
            progressBar1.Value = proxy.StatistikaPrenosu.PoslanoPocetOperaci;
            Refresh();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, whether it finished, was cancelled or
        /// failed. Only a stored exception switches the balloon to Criticka; a cancelled run is
        /// reported like a completed one with its partial counts. Afterwards it restores the idle
        /// state: both transfer buttons enabled, Prerusit disabled and the disconnected image
        /// shown.
        /// </summary>
        private void bgwOdeslani_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (chybaPriOdeslani != null)
            {
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Criticka);
            }
            else
            {
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Odeslani);
            }
            lblNazevOdeslanehoSouboru.Text = "";
            // 24-hour time followed by day.month.year. The pattern is fixed, so it does not follow
            // the chosen culture.
            lblCasOdeslani.Text = DateTime.Now.ToString("HH:mm dd.MM.yyyy");
            btnOdeslat.Enabled = true;
            btnStahnout.Enabled = true;
            // Fills the bar whatever the outcome, so the last view shows completion even after a
            // cancel or an error.
            progressBar1.Value = progressBar1.Maximum;
            skryjPripojeni();
            kontrolaLogu();
            btnPrerusit.Enabled = false;
            Refresh();
        }

        /// <summary>
        /// Download counterpart of bgwOdeslani_DoWork, with the same stop and cancel rules: one
        /// file per pass, cancel checked between files, an error ends the run.
        /// </summary>
        private void bgwPrijem_DoWork(object sender, DoWorkEventArgs e)
        {
            chybaPriPrijmu = null;
            progressBar1.Invoke((MethodInvoker)(() => progressBar1.Value = 0));
            while (true)
            {
                try
                {
                    if (bgwPrijem.CancellationPending)
                    {
                        break;
                    }
                    // The negation turns a "do not create subfolder" setting into a positive flag:
                    // PrijemNevytvaretPodslozku false passes true. The timer and tray receive
                    // paths pass the same negated value.
                    if (!proxy.StahniDalsiSoubor(
                        Nastaveni.NastaveniAplikace.PrijemSlozkaPrijem,
                        Nastaveni.NastaveniAplikace.PouzitePriorityStazeni,
                        !Nastaveni.NastaveniAplikace.PrijemNevytvaretPodslozku,
                        Nastaveni.NastaveniAplikace.PrijemUkladatSouboryDlePripony,
                        Nastaveni.NastaveniAplikace.PrijemIndexovat,
                        Nastaveni.NastaveniAplikace.ArchivovatStazene,
                        Nastaveni.NastaveniAplikace.PrijemSlozkaArchiv))
                    {
                        break;
                    }
                    bgwPrijem.ReportProgress(proxy.StatistikaPrenosu.StahnutoPocetOperaci);
                }
                catch (Exception ex)
                {
                    chybaPriPrijmu = ex;
                    break;
                }
            }
        }

        /// <summary>
        /// Same ordering rule as the send handler: Maximum is set from StahovanoCelkem before
        /// Value, so Value never exceeds it.
        /// </summary>
        private void bgwPrijem_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Maximum = proxy.StatistikaPrenosu.StahovanoCelkem;
            lblPocetPrijatych.Text = proxy.CelkovaStatistikaPrenosu.StahnutoPocetOperaci.ToString();
            lblNazevPrijatehoSouboru.Text = proxy.JmenoSouboru;
            progressBar1.Value = proxy.StatistikaPrenosu.StahnutoPocetOperaci;
            Refresh();
        }

        /// <summary>
        /// Restores the same idle state as the send completion. The choice between the Criticka and
        /// Prijeti balloons depends on whether bgwPrijem_DoWork stored an exception.
        /// </summary>
        private void bgwPrijem_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (chybaPriPrijmu != null)
            {
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Criticka);
            }
            else
            {
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Prijeti);
            }
            this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Prijeti);
            lblNazevPrijatehoSouboru.Text = "";
            lblCasPrijeti.Text = DateTime.Now.ToString("HH:mm dd.MM.yyyy");
            progressBar1.Value = progressBar1.Maximum;
            skryjPripojeni();
            btnStahnout.Enabled = true;
            btnOdeslat.Enabled = true;
            kontrolaLogu();
            btnPrerusit.Enabled = false;
            Refresh();
        }

        /// <summary>
        /// Hands the error log path to Process.Start when the file exists and shows an error box
        /// otherwise. tsmiChyby_Click does the same for the tray menu.
        /// </summary>
        private void btnErrorLog_Click(object sender, EventArgs e)
        {
            if (File.Exists(Log.CestaKLoguChyb))
            {
                Process.Start(Log.CestaKLoguChyb);
            }
            else
            {
                MessageBox.Show(Resources.msboxLogErrorNenalezen, Resources.msgboxChybaCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern for the connection log, mirrored by tsmiPripojeni_Click.
        /// </summary>
        private void btnLogPripojeni_Click(object sender, EventArgs e)
        {
            if (File.Exists(Log.CestaKLoguPripojeni))
            {
                Process.Start(Log.CestaKLoguPripojeni);
            }
            else
            {
                MessageBox.Show(Resources.msgboxLogPripojeniNenalezen, Resources.msgboxChybaCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern for the traffic log, mirrored by tsmiProvoz_Click.
        /// </summary>
        private void btnLogProvozu_Click(object sender, EventArgs e)
        {
            if (File.Exists(Log.CestaKLoguProvozu))
            {
                Process.Start(Log.CestaKLoguProvozu);
            }
            else
            {
                MessageBox.Show(Resources.msgboxLogProvozuNenalezen, Resources.msgboxChybaCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The dialog result is not checked, so settings are reloaded with NacistNastaveni and Init
        /// rebuilds the proxy and timers after every close, including a cancelled one. The tray
        /// item does the same through ObnovitNastaveni.
        /// </summary>
        private void btnNastaveni_Click(object sender, EventArgs e)
        {
            using (OknoNastaveni oknoNastaveni = new OknoNastaveni())
            {
                oknoNastaveni.ShowDialog();
            }
            Nastaveni.NacistNastaveni();
            Init();
        }

        private void btnOdeslat_Click(object sender, EventArgs e)
        {
            ObsluhaSluzby sluzba = new ObsluhaSluzby();
            // While the client runs as a service, the window warns and closes itself without
            // starting a transfer.
            if (sluzba.KontrolaSluzby())
            {
                MessageBox.Show(string.Format(Resources.msgboxAplikaceJeJizSpustenaJakoSluzba, Environment.NewLine), Resources.msgboxAplikaceJeJizSpustenaJakoSluzbaCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }

            // If the connection check fails, nothing starts and the buttons keep their enabled
            // state. zobrazitPripojeni has already shown the disconnected image by then.
            if (this.zobrazitPripojeni())
            {
                btnPrerusit.Enabled = true;
                // Disabling both transfer buttons before RunWorkerAsync stops a second click from
                // starting a run, and it makes both timer ticks skip while the worker is busy.
                btnOdeslat.Enabled = false;
                btnStahnout.Enabled = false;

                lblPocetOdeslanych.Text = proxy.CelkovaStatistikaPrenosu.PoslanoPocetOperaci.ToString();
                progressBar1.Value = 0;
                try
                {
                    // Zeroing the per-run statistics makes the progress bar and the closing
                    // balloon cover only this run. The cumulative counts in
                    // CelkovaStatistikaPrenosu are kept.
                    proxy.StatistikaPrenosu.Vynuluj();
                    proxy.OdeslaniPoJednomSoubory = null;

                    bgwOdeslani.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    // A failure before the worker starts is reported with a fresh, empty
                    // StatistikaPrenosu rather than with the proxy's counts.
                    this.ShowBubble(new StatistikaPrenosu(), TypBubliny.Criticka);
                }
            }
        }

        /// <summary>
        /// Both workers are signalled because only one of them can be running. An idle worker's
        /// flag is cleared again by its next RunWorkerAsync. Transfers started by timers or tray
        /// items do not use the workers, so this does not reach them.
        /// </summary>
        private void btnPrerusit_Click(object sender, EventArgs e)
        {
            bgwOdeslani.CancelAsync();
            bgwPrijem.CancelAsync();
        }

        /// <summary>
        /// Download counterpart of btnOdeslat_Click, with the same service check, connection check,
        /// button locking and statistics reset.
        /// </summary>
        private void btnStahnout_Click(object sender, EventArgs e)
        {
            ObsluhaSluzby sluzba = new ObsluhaSluzby();
            if (sluzba.KontrolaSluzby())
            {
                MessageBox.Show(string.Format(Resources.msgboxAplikaceJeJizSpustenaJakoSluzba, Environment.NewLine), Resources.msgboxAplikaceJeJizSpustenaJakoSluzbaCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }

            if (this.zobrazitPripojeni())
            {
                btnPrerusit.Enabled = true;
                btnStahnout.Enabled = false;
                btnOdeslat.Enabled = false;

                lblPocetPrijatych.Text = proxy.CelkovaStatistikaPrenosu.StahnutoPocetOperaci.ToString();
                progressBar1.Value = 0;
                try
                {
                    proxy.StatistikaPrenosu.Vynuluj();
                    proxy.OdeslaniPoJednomSoubory = null;

                    bgwPrijem.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    this.ShowBubble(new StatistikaPrenosu(), TypBubliny.Criticka);
                }
            }
        }

        /// <summary>
        /// The restore item is enabled only while the window is minimized (and therefore hidden).
        /// It is looked up by the Name key, so the Name set in InitializeComponent must stay
        /// "tsmiMaximalizovat".
        /// </summary>
        private void cmsIkonMenu_Opening(object sender, CancelEventArgs e)
        {
            if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
            {
                cmsIkonMenu.Items["tsmiMaximalizovat"].Enabled = false;
            }
            else
            {
                cmsIkonMenu.Items["tsmiMaximalizovat"].Enabled = true;
            }
        }

        /// <summary>
        /// Compares culture names, not instances. Resources are reloaded only when the thread's UI
        /// culture has changed since the last activation, and the new culture is then stored so
        /// later activations do nothing.
        /// </summary>
        private void HlavniOkno_Activated(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo jazyk = Thread.CurrentThread.CurrentUICulture;
            if (jazyk.Name != this.cultureInfo.Name)
            {
                ChangeLanguage(jazyk.ToString());
                this.cultureInfo = Thread.CurrentThread.CurrentUICulture;
            }
        }

        private void HlavniOkno_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
            this.Close();
        }

        /// <summary>
        /// Builds the proxy the same way Init does. It then warns and closes when the service is
        /// running, checks the version, runs one immediate send and receive, refreshes the log
        /// buttons, starts the timers and copies the title to the tray icon.
        /// </summary>
        private void HlavniOkno_Load(object sender, EventArgs e)
        {
            if (Nastaveni.NastaveniAplikace.NastavitProxy)
            {
                proxy = new Proxy(
                    Nastaveni.NastaveniAplikace.UzivatelskeJmeno,
                    Nastaveni.NastaveniAplikace.Heslo,
                    Nastaveni.NastaveniAplikace.AdresaServeru,
                    Nastaveni.NastaveniAplikace.ProxyUzivatelskeJmeno,
                    Nastaveni.NastaveniAplikace.ProxyHeslo,
                    Nastaveni.NastaveniAplikace.ProxyPort,
                    Nastaveni.NastaveniAplikace.ProxyServer,
                    Nastaveni.NastaveniAplikace.IdUzivatele);
            }
            else
            {
                proxy = new Proxy(
                    Nastaveni.NastaveniAplikace.UzivatelskeJmeno,
                    Nastaveni.NastaveniAplikace.Heslo,
                    Nastaveni.NastaveniAplikace.AdresaServeru,
                    Nastaveni.NastaveniAplikace.IdUzivatele);
            }

            ObsluhaSluzby sluzba = new ObsluhaSluzby();
            if (sluzba.KontrolaSluzby())
            {
                MessageBox.Show(string.Format(Resources.msgboxAplikaceJeJizSpustenaJakoSluzba, Environment.NewLine), Resources.msgboxAplikaceJeJizSpustenaJakoSluzbaCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
            KontrolaVerze();
            // The tick handlers ignore sender and e, so calling them with nulls performs a
            // synchronous send and then a receive on the UI thread before the window appears. Each
            // tick repeats the service check, so nothing transfers when the service is running.
            this.tmrAutomatickyOdeslat_Tick(null, null);
            this.tmrAutomatickyPrijmout_Tick(null, null);
            kontrolaLogu();
            spustitCasovac();
            notifyIkona.Text = this.Text;
        }

        /// <summary>
        /// Minimizing hides the window, so it disappears from the taskbar. It comes back through a
        /// double-click on the tray icon or the tray restore item.
        /// </summary>
        private void HlavniOkno_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Only the three listed culture names change the title; any other name keeps the current
        /// one. Only controls reached through Controls collections are reloaded, so the form's own
        /// resources, the tray menu and the notify icon keep their existing texts.
        /// </summary>
        private void ChangeLanguage(string lang)
        {
            if (lang == "cs-CZ")
            {
                NazevAplikace = "MediDat klient";
                this.Text = NazevAplikace;
            }
            else if (lang == "sk-SK")
            {
                NazevAplikace = "MediDat klient";
                this.Text = NazevAplikace;
            }
            else if (lang == "en-US")
            {
                NazevAplikace = "MediDat Client";
                this.Text = NazevAplikace;
            }

            ComponentResourceManager resources = new ComponentResourceManager(typeof(HlavniOkno));
            // The culture must be set before RecursiveLoading, which reads it from the thread for
            // every control.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
            RecursiveLoading(this, Thread.CurrentThread.CurrentUICulture, resources);
        }

        /// <summary>
        /// A failed version check is logged and shown as a critical balloon. Loading continues
        /// either way.
        /// </summary>
        private void KontrolaVerze()
        {
            try
            {
                proxy.KontrolaVerze();
            }
            catch (Exception ex)
            {
                Log.UlozChybu(ex);
                this.ShowBubble(new StatistikaPrenosu(), TypBubliny.Criticka);
            }
        }

        /// <summary>
        /// With a log folder configured, a button and its tray item are enabled only when their
        /// file exists, and this branch never disables them again. With an empty folder setting,
        /// the three buttons are disabled but the tray items are left as they are.
        /// </summary>
        private void kontrolaLogu()
        {
            if (Nastaveni.NastaveniAplikace.LogSlozkaLogu != string.Empty)
            {
                if (File.Exists(Log.CestaKLoguPripojeni))
                {
                    btnLogPripojeni.Enabled = true;
                    tsmiPripojeni.Enabled = true;
                }
                if (File.Exists(Log.CestaKLoguProvozu))
                {
                    btnLogProvozu.Enabled = true;
                    tsmiProvoz.Enabled = true;
                }
                if (File.Exists(Log.CestaKLoguChyb))
                {
                    btnErrorLog.Enabled = true;
                    tsmiChyby.Enabled = true;
                }
            }
            else
            {
                btnLogProvozu.Enabled = false;
                btnLogPripojeni.Enabled = false;
                btnErrorLog.Enabled = false;
            }
        }

        /// <summary>
        /// Refreshes both cumulative counters before showing the window, because timer transfers
        /// can change them while the window is hidden.
        /// </summary>
        private void notifyIkona_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            lblPocetOdeslanych.Text = proxy.CelkovaStatistikaPrenosu.PoslanoPocetOperaci.ToString();
            lblPocetPrijatych.Text = proxy.CelkovaStatistikaPrenosu.StahnutoPocetOperaci.ToString();
            base.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Walks the control tree depth first. ApplyResources looks up each control by its Name, so
        /// a renamed control loses its localized values unless the resource keys are renamed with
        /// it.
        /// </summary>
        private void RecursiveLoading(Control parent, System.Globalization.CultureInfo cultureInfo, ComponentResourceManager resources)
        {
            foreach (Control con in parent.Controls)
            {
                resources.ApplyResources(con, con.Name, Thread.CurrentThread.CurrentUICulture);
                if (con.Controls.Count > 0) RecursiveLoading(con, Thread.CurrentThread.CurrentUICulture, resources);
            }
        }

        /// <summary>
        /// Does nothing when ZobrazitNotifikaci is off. For a single direction with no errors,
        /// bubbleInfo is filled with the count and the direction word and an Info icon is shown.
        /// With errors it uses bubbleWarning with count, error count, direction word and a newline,
        /// and a Warning icon. For example, 7 downloads with 2 errors give a warning filled with
        /// "7", "2" and bubbleStazeno.
        /// </summary>
        private void ShowBubble(StatistikaPrenosu resultset, TypBubliny typ)
        {
            if (Nastaveni.NastaveniAplikace.ZobrazitNotifikaci)
            {
                String BubliTyp;
                switch (typ)
                {
                    case TypBubliny.Prijeti:
                        BubliTyp = Resources.bubbleStazeno;
                        if (resultset.StahnutoPocetChyb == 0)
                        {
                            notifyIkona.BalloonTipIcon = ToolTipIcon.Info;
                            notifyIkona.BalloonTipText = string.Format(Resources.bubbleInfo, resultset.StahnutoPocetOperaci.ToString(), BubliTyp);
                        }
                        else
                        {
                            notifyIkona.BalloonTipIcon = ToolTipIcon.Warning;
                            notifyIkona.BalloonTipText = string.Format(Resources.bubbleWarning, resultset.StahnutoPocetOperaci.ToString(), resultset.StahnutoPocetChyb.ToString(), BubliTyp, Environment.NewLine);
                        }
                        break;

                    case TypBubliny.Odeslani:
                        BubliTyp = Resources.bubbleOdeslano;
                        if (resultset.PoslanoPocetChyb == 0)
                        {
                            notifyIkona.BalloonTipIcon = ToolTipIcon.Info;
                            notifyIkona.BalloonTipText = string.Format(Resources.bubbleInfo, resultset.PoslanoPocetOperaci.ToString(), BubliTyp);
                        }
                        else
                        {
                            notifyIkona.BalloonTipIcon = ToolTipIcon.Warning;
                            notifyIkona.BalloonTipText = string.Format(Resources.bubbleWarning, resultset.PoslanoPocetOperaci.ToString(), resultset.PoslanoPocetChyb.ToString(), BubliTyp, Environment.NewLine);
                        }
                        break;

                    case TypBubliny.Criticka:
                        notifyIkona.BalloonTipIcon = ToolTipIcon.Error;
                        notifyIkona.BalloonTipText = Resources.bubbleError;
                        break;

                    // Joins a download line and an upload line, both built from bubbleWarning,
                    // with a newline. The icon stays Info even when the error counts are non-zero.
                    case TypBubliny.Oboje:
                        notifyIkona.BalloonTipIcon = ToolTipIcon.Info;
                        notifyIkona.BalloonTipText = string.Format(Resources.bubbleWarning, resultset.StahnutoPocetOperaci.ToString(), resultset.StahnutoPocetChyb.ToString(), Resources.bubbleStazeno, Environment.NewLine) + Environment.NewLine + string.Format(Resources.bubbleWarning, resultset.PoslanoPocetOperaci.ToString(), resultset.PoslanoPocetChyb.ToString(), Resources.bubbleOdeslano, Environment.NewLine);
                        break;

                    default:
                        return;
                }

                // The title is the window title with bubbleName appended. The icon is switched off
                // and on before the tip is shown with a 10000 ms timeout, which Windows may
                // shorten or override.
                notifyIkona.BalloonTipTitle = this.Text + Resources.bubbleName;
                notifyIkona.Visible = false;
                notifyIkona.Visible = true;
                notifyIkona.ShowBalloonTip(10000);
            }
        }

        /// <summary>
        /// Undoes zobrazitPripojeni's images and bar and logs a disconnect with false. pbPocitac
        /// keeps whatever visibility it had.
        /// </summary>
        private void skryjPripojeni()
        {
            pbGlobeNepripojeno.Visible = true;
            pbGlobePripojeno.Visible = false;
            progressBar1.Visible = false;
            Log.ZalogujPripojeni(false);
        }

        // Provede start časovačů .. . . . podle konfigurace.
        private void spustitCasovac()
        {
            // Forms timer intervals are in milliseconds. A value of 0 or below stops the timer,
            // which also avoids assigning an Interval of 0, which Timer rejects. A value of 60000
            // ticks once a minute. Assigning Interval to a running timer restarts its count, so a
            // changed interval takes effect from this call.
            if (Nastaveni.NastaveniAplikace.IntervalOdchozi > 0)
            {
                if (casovacBezi == false) { tmrAutomatickyOdeslat.Start(); casovacBezi = true; }
                tmrAutomatickyOdeslat.Interval = Nastaveni.NastaveniAplikace.IntervalOdchozi;
            }
            else
            {
                tmrAutomatickyOdeslat.Stop();
                casovacBezi = false;
            }
                if (Nastaveni.NastaveniAplikace.IntervalPrichozi > 0)
            {
                // The receive timer is started only when it is not already enabled, so repeated
                // calls from Init do not restart a running timer except through the Interval
                // assignment below.
                if (tmrAutomatickyPrijmout.Enabled == false) { tmrAutomatickyPrijmout.Start(); casovacBezi = true; }
                tmrAutomatickyPrijmout.Interval = Nastaveni.NastaveniAplikace.IntervalPrichozi;
            }
            else
            {
                tmrAutomatickyPrijmout.Stop();
                casovacBezi = false;
            }
        }

        /// <summary>
        /// Runs only when neither transfer button is locked and the service is not running.
        /// Stopping the timer during the synchronous transfer and starting it again afterwards
        /// makes the next interval count from the end of this transfer, not from the tick.
        /// </summary>
        private void tmrAutomatickyOdeslat_Tick(object sender, EventArgs e)
        {
            ObsluhaSluzby sluzba = new ObsluhaSluzby();
            if (btnOdeslat.Enabled && btnStahnout.Enabled && !sluzba.KontrolaSluzby())
            {
                tmrAutomatickyOdeslat.Stop();
                btnPrerusit.Enabled = true;
                btnOdeslat.Enabled = false;
                btnStahnout.Enabled = false;
                try
                {
                    // The connection result is not used to skip the transfer. Any exception from
                    // the proxy is caught, so the idle state below is always restored and the
                    // timer is always restarted.
                    zobrazitPripojeni();
                    proxy.PosliVsechnySoubory(
                        Nastaveni.NastaveniAplikace.OdeslaniSlozkaOdeslani,
                        Nastaveni.NastaveniAplikace.PouzitArchivace,
                        Nastaveni.NastaveniAplikace.OdeslaniIndexovatArchiv,
                        Nastaveni.NastaveniAplikace.ArchivaceVytvaretPodslozky,
                        Nastaveni.NastaveniAplikace.OdeslaniPouzitArchovat);
                }
                catch (Exception ex)
                {
                    this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Criticka);
                }
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Odeslani);
                skryjPripojeni();
                lblPocetOdeslanych.Text = proxy.CelkovaStatistikaPrenosu.PoslanoPocetOperaci.ToString();
                lblCasOdeslani.Text = DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                this.Refresh();
                btnOdeslat.Enabled = true;
                btnStahnout.Enabled = true;
                btnPrerusit.Enabled = false;
                tmrAutomatickyOdeslat.Start();
            }
        }

        /// <summary>
        /// Receive counterpart of the send tick, with the same guards and the same stop and restart
        /// of its own timer. It refreshes both the send and receive labels afterwards.
        /// </summary>
        private void tmrAutomatickyPrijmout_Tick(object sender, EventArgs e)
        {
            ObsluhaSluzby sluzba = new ObsluhaSluzby();
            if (btnOdeslat.Enabled && btnStahnout.Enabled && !sluzba.KontrolaSluzby())
            {
                tmrAutomatickyPrijmout.Stop();
                btnPrerusit.Enabled = true;
                btnOdeslat.Enabled = false;
                btnStahnout.Enabled = false;
                try
                {
                    zobrazitPripojeni();
                    proxy.StahniVsechnySoubory(
                        Nastaveni.NastaveniAplikace.PrijemSlozkaPrijem,
                        Nastaveni.NastaveniAplikace.PouzitePriorityStazeni,
                        !Nastaveni.NastaveniAplikace.PrijemNevytvaretPodslozku,
                        Nastaveni.NastaveniAplikace.PrijemUkladatSouboryDlePripony,
                        Nastaveni.NastaveniAplikace.PrijemIndexovat,
                        Nastaveni.NastaveniAplikace.ArchivovatStazene,
                        Nastaveni.NastaveniAplikace.PrijemSlozkaArchiv);
                }
                catch (Exception ex)
                {
                    this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Criticka);
                }
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Prijeti);
                skryjPripojeni();
                lblPocetOdeslanych.Text = proxy.CelkovaStatistikaPrenosu.PoslanoPocetOperaci.ToString();
                lblCasOdeslani.Text = DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                lblPocetPrijatych.Text = proxy.CelkovaStatistikaPrenosu.StahnutoPocetOperaci.ToString();
                lblCasPrijeti.Text = DateTime.Now.ToString("HH:mm dd.MM.yyyy");
                this.Refresh();
                btnOdeslat.Enabled = true;
                btnStahnout.Enabled = true;
                btnPrerusit.Enabled = false;
                tmrAutomatickyPrijmout.Start();
            }
        }

        private void tsmiChyby_Click(object sender, EventArgs e)
        {
            if (File.Exists(Log.CestaKLoguChyb))
            {
                Process.Start(Log.CestaKLoguChyb);
            }
            else
            {
                MessageBox.Show(Resources.msboxLogErrorNenalezen, Resources.msgboxChybaCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Show must come before the state change because the window was hidden when it was
        /// minimized.
        /// </summary>
        private void tsmiMaximalizovat_Click(object sender, EventArgs e)
        {
            this.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Same as btnNastaveni_Click except that it reloads through ObnovitNastaveni.
        /// </summary>
        private void tsmiNastaveni_Click(object sender, EventArgs e)
        {
            using (OknoNastaveni oknoNastaveni = new OknoNastaveni())
            {
                oknoNastaveni.ShowDialog();
            }
            Nastaveni.NastaveniAplikace.ObnovitNastaveni();
            Init();
        }

        /// <summary>
        /// Sends synchronously on the UI thread, with no service check and no gating on the
        /// connection result. Locking only btnOdeslat is enough to make both timer ticks skip,
        /// because each tick needs both buttons enabled.
        /// </summary>
        private void tsmiOdeslat_Click(object sender, EventArgs e)
        {
            zobrazitPripojeni();
            btnOdeslat.Enabled = false;
            try
            {
                proxy.PosliVsechnySoubory(
                    Nastaveni.NastaveniAplikace.OdeslaniSlozkaOdeslani,
                    Nastaveni.NastaveniAplikace.PouzitArchivace,
                    Nastaveni.NastaveniAplikace.OdeslaniIndexovatArchiv,
                    Nastaveni.NastaveniAplikace.ArchivaceVytvaretPodslozky,
                    Nastaveni.NastaveniAplikace.OdeslaniPouzitArchovat);
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Odeslani);
            }
            catch (Exception ex)
            {
                this.ShowBubble(new StatistikaPrenosu(), TypBubliny.Criticka);
            }
            // Holds the UI thread for half a second with the connected images still shown before
            // skryjPripojeni resets them.
            Thread.Sleep(500);
            skryjPripojeni();
            btnOdeslat.Enabled = true;
            kontrolaLogu();
        }

        /// <summary>
        /// Receive counterpart of tsmiOdeslat_Click, locking only btnStahnout.
        /// </summary>
        private void tsmiPrijmout_Click(object sender, EventArgs e)
        {
            zobrazitPripojeni();
            btnStahnout.Enabled = false;
            try
            {
                proxy.StahniVsechnySoubory(
                    Nastaveni.NastaveniAplikace.PrijemSlozkaPrijem,
                    Nastaveni.NastaveniAplikace.PouzitePriorityStazeni,
                    !Nastaveni.NastaveniAplikace.PrijemNevytvaretPodslozku,
                    Nastaveni.NastaveniAplikace.PrijemUkladatSouboryDlePripony,
                    Nastaveni.NastaveniAplikace.PrijemIndexovat,
                    Nastaveni.NastaveniAplikace.ArchivovatStazene,
                    Nastaveni.NastaveniAplikace.PrijemSlozkaArchiv);
            }
            catch (Exception ex)
            {
                this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Criticka);
            }
            this.ShowBubble(proxy.StatistikaPrenosu, TypBubliny.Prijeti);
            skryjPripojeni();
            btnStahnout.Enabled = true;
            kontrolaLogu();
        }

        private void tsmiPripojeni_Click(object sender, EventArgs e)
        {
            if (File.Exists(Log.CestaKLoguPripojeni))
            {
                Process.Start(Log.CestaKLoguPripojeni);
            }
            else
            {
                MessageBox.Show(Resources.msgboxLogPripojeniNenalezen, Resources.msgboxChybaCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsmiProvoz_Click(object sender, EventArgs e)
        {
            if (File.Exists(Log.CestaKLoguProvozu))
            {
                Process.Start(Log.CestaKLoguProvozu);
            }
            else
            {
                MessageBox.Show(Resources.msgboxLogProvozuNenalezen, Resources.msgboxChybaCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsmiUkoncit_Click(object sender, EventArgs e)
        {
            Dispose();
            Close();
        }

        /// <summary>
        /// Returns OverPripojeni's result and shows the matching images and bar. The connected
        /// state is logged with true and the failed state with null, which differs from the false
        /// that skryjPripojeni logs. Refresh repaints immediately because the transfer that follows
        /// may block the UI thread.
        /// </summary>
        private bool zobrazitPripojeni()
        {
            if (proxy.OverPripojeni())
            {
                pbGlobeNepripojeno.Visible = false;
                pbGlobePripojeno.Visible = true;
                pbGlobePripojeno.Enabled = true;
                pbPocitac.Visible = true;
                progressBar1.Visible = true;
                Refresh();
                Log.ZalogujPripojeni(true);
                return true;
            }
            else
            {
                pbGlobeNepripojeno.Visible = true;
                pbGlobePripojeno.Visible = false;
                pbPocitac.Visible = false;
                progressBar1.Visible = false;
                Refresh();
                Log.ZalogujPripojeni(null);
                return false;
            }
        }

        /// <summary>
        /// The timers, image list, notify icon and tray menu were created with components as their
        /// container, so disposing it stops the timers and removes the tray icon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, applies localized values from the form's resources under the
        /// current UI culture, and wires all event handlers. Each Name string is both a resource
        /// key and, for tsmiMaximalizovat, the menu lookup key. The workers enable progress
        /// reporting and cancellation, which ReportProgress and CancelAsync require.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HlavniOkno));
            btnStahnout = new Button();
            imageList1 = new ImageList(components);
            gbxKomunikace = new GroupBox();
            groupBox2 = new GroupBox();
            lblCasOdeslani = new Label();
            lblNazevOdeslanehoSouboru = new Label();
            lblPocetOdeslanych = new Label();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            groupBox1 = new GroupBox();
            lblCasPrijeti = new Label();
            lblNazevPrijatehoSouboru = new Label();
            lblPocetPrijatych = new Label();
            lblČasOdeslani = new Label();
            lblSoubor = new Label();
            lblPocetSouboru = new Label();
            btnOdeslat = new Button();
            btnLogPripojeni = new Button();
            btnLogProvozu = new Button();
            pbPocitac = new PictureBox();
            pbGlobePripojeno = new PictureBox();
            tmrAutomatickyOdeslat = new System.Windows.Forms.Timer(components);
            pbGlobeNepripojeno = new PictureBox();
            notifyIkona = new NotifyIcon(components);
            cmsIkonMenu = new ContextMenuStrip(components);
            tsmiMaximalizovat = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            tsmiPrijmout = new ToolStripMenuItem();
            tsmiOdeslat = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            tsmiNastaveni = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            tsmiPripojeni = new ToolStripMenuItem();
            tsmiProvoz = new ToolStripMenuItem();
            tsmiChyby = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            tsmiUkoncit = new ToolStripMenuItem();
            bgwPrijem = new BackgroundWorker();
            btnPrerusit = new Button();
            bgwOdeslani = new BackgroundWorker();
            btnErrorLog = new Button();
            progressBar1 = new ProgressBar();
            btnNastaveni = new Button();
            tmrAutomatickyPrijmout = new System.Windows.Forms.Timer(components);
            gbxKomunikace.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)(pbPocitac)).BeginInit();
            ((ISupportInitialize)(pbGlobePripojeno)).BeginInit();
            ((ISupportInitialize)(pbGlobeNepripojeno)).BeginInit();
            cmsIkonMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStahnout
            // 
            resources.ApplyResources(btnStahnout, "btnStahnout");
            btnStahnout.ImageList = imageList1;
            btnStahnout.Name = "btnStahnout";
            btnStahnout.UseVisualStyleBackColor = true;
            btnStahnout.Click += new EventHandler(btnStahnout_Click);
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "1403_Globe.png");
            imageList1.Images.SetKeyName(1, "delete.png");
            imageList1.Images.SetKeyName(2, "logError.png");
            imageList1.Images.SetKeyName(3, "logPripojeni.png");
            imageList1.Images.SetKeyName(4, "logProvozu.png");
            imageList1.Images.SetKeyName(5, "upload3.png");
            imageList1.Images.SetKeyName(6, "download2.png");
            // 
            // gbxKomunikace
            // 
            gbxKomunikace.Controls.Add(groupBox2);
            gbxKomunikace.Controls.Add(groupBox1);
            gbxKomunikace.Controls.Add(btnStahnout);
            gbxKomunikace.Controls.Add(btnOdeslat);
            resources.ApplyResources(gbxKomunikace, "gbxKomunikace");
            gbxKomunikace.Name = "gbxKomunikace";
            gbxKomunikace.TabStop = false;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(lblCasOdeslani);
            groupBox2.Controls.Add(lblNazevOdeslanehoSouboru);
            groupBox2.Controls.Add(lblPocetOdeslanych);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(label3);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // lblCasOdeslani
            // 
            resources.ApplyResources(lblCasOdeslani, "lblCasOdeslani");
            lblCasOdeslani.Name = "lblCasOdeslani";
            // 
            // lblNazevOdeslanehoSouboru
            // 
            resources.ApplyResources(lblNazevOdeslanehoSouboru, "lblNazevOdeslanehoSouboru");
            lblNazevOdeslanehoSouboru.Name = "lblNazevOdeslanehoSouboru";
            // 
            // lblPocetOdeslanych
            // 
            resources.ApplyResources(lblPocetOdeslanych, "lblPocetOdeslanych");
            lblPocetOdeslanych.Name = "lblPocetOdeslanych";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblCasPrijeti);
            groupBox1.Controls.Add(lblNazevPrijatehoSouboru);
            groupBox1.Controls.Add(lblPocetPrijatych);
            groupBox1.Controls.Add(lblČasOdeslani);
            groupBox1.Controls.Add(lblSoubor);
            groupBox1.Controls.Add(lblPocetSouboru);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // lblCasPrijeti
            // 
            resources.ApplyResources(lblCasPrijeti, "lblCasPrijeti");
            lblCasPrijeti.Name = "lblCasPrijeti";
            // 
            // lblNazevPrijatehoSouboru
            // 
            resources.ApplyResources(lblNazevPrijatehoSouboru, "lblNazevPrijatehoSouboru");
            lblNazevPrijatehoSouboru.Name = "lblNazevPrijatehoSouboru";
            // 
            // lblPocetPrijatych
            // 
            resources.ApplyResources(lblPocetPrijatych, "lblPocetPrijatych");
            lblPocetPrijatych.Name = "lblPocetPrijatych";
            // 
            // lblČasOdeslani
            // 
            resources.ApplyResources(lblČasOdeslani, "lblČasOdeslani");
            lblČasOdeslani.Name = "lblČasOdeslani";
            // 
            // lblSoubor
            // 
            resources.ApplyResources(lblSoubor, "lblSoubor");
            lblSoubor.Name = "lblSoubor";
            // 
            // lblPocetSouboru
            // 
            resources.ApplyResources(lblPocetSouboru, "lblPocetSouboru");
            lblPocetSouboru.Name = "lblPocetSouboru";
            // 
            // btnOdeslat
            // 
            resources.ApplyResources(btnOdeslat, "btnOdeslat");
            btnOdeslat.ImageList = imageList1;
            btnOdeslat.Name = "btnOdeslat";
            btnOdeslat.UseVisualStyleBackColor = true;
            btnOdeslat.Click += new EventHandler(btnOdeslat_Click);
            // 
            // btnLogPripojeni
            // 
            resources.ApplyResources(btnLogPripojeni, "btnLogPripojeni");
            btnLogPripojeni.ImageList = imageList1;
            btnLogPripojeni.Name = "btnLogPripojeni";
            btnLogPripojeni.UseVisualStyleBackColor = true;
            btnLogPripojeni.Click += new EventHandler(btnLogPripojeni_Click);
            // 
            // btnLogProvozu
            // 
            resources.ApplyResources(btnLogProvozu, "btnLogProvozu");
            btnLogProvozu.ImageList = imageList1;
            btnLogProvozu.Name = "btnLogProvozu";
            btnLogProvozu.UseVisualStyleBackColor = true;
            btnLogProvozu.Click += new EventHandler(btnLogProvozu_Click);
            // 
            // pbPocitac
            // 
            pbPocitac.Image = ((Image)(Resources.Computer));
            resources.ApplyResources(pbPocitac, "pbPocitac");
            pbPocitac.Name = "pbPocitac";
            pbPocitac.TabStop = false;
            // 
            // pbGlobePripojeno
            // 
            pbGlobePripojeno.Image = ((Image)(Resources.Globe));
            resources.ApplyResources(pbGlobePripojeno, "pbGlobePripojeno");
            pbGlobePripojeno.Name = "pbGlobePripojeno";
            pbGlobePripojeno.TabStop = false;
            // 
            // tmrAutomatickyOdeslat
            // 
            tmrAutomatickyOdeslat.Tick += new EventHandler(tmrAutomatickyOdeslat_Tick);
            // 
            // pbGlobeNepripojeno
            // 
            pbGlobeNepripojeno.Image = ((Image)(Resources.Nepripojeno));
            resources.ApplyResources(pbGlobeNepripojeno, "pbGlobeNepripojeno");
            pbGlobeNepripojeno.Name = "pbGlobeNepripojeno";
            pbGlobeNepripojeno.TabStop = false;
            // 
            // notifyIkona
            // 
            notifyIkona.BalloonTipIcon = ToolTipIcon.Info;
            resources.ApplyResources(notifyIkona, "notifyIkona");
            notifyIkona.ContextMenuStrip = cmsIkonMenu;
            notifyIkona.MouseDoubleClick += new MouseEventHandler(notifyIkona_MouseDoubleClick);
            // 
            // cmsIkonMenu
            // 
            cmsIkonMenu.Items.AddRange(new ToolStripItem[] {
                tsmiMaximalizovat,
                toolStripMenuItem2,
                tsmiPrijmout,
                tsmiOdeslat,
                toolStripSeparator2,
                tsmiNastaveni,
                toolStripSeparator1,
                tsmiPripojeni,
                tsmiProvoz,
                tsmiChyby,
                toolStripMenuItem1,
                tsmiUkoncit});
            cmsIkonMenu.Name = "cmsIkonMenu";
            resources.ApplyResources(cmsIkonMenu, "cmsIkonMenu");
            cmsIkonMenu.Opening += new CancelEventHandler(cmsIkonMenu_Opening);
            // 
            // tsmiMaximalizovat
            // 
            tsmiMaximalizovat.Name = "tsmiMaximalizovat";
            resources.ApplyResources(tsmiMaximalizovat, "tsmiMaximalizovat");
            tsmiMaximalizovat.Click += new EventHandler(tsmiMaximalizovat_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tsmiPrijmout
            // 
            tsmiPrijmout.Name = "tsmiPrijmout";
            resources.ApplyResources(tsmiPrijmout, "tsmiPrijmout");
            tsmiPrijmout.Click += new EventHandler(tsmiPrijmout_Click);
            // 
            // tsmiOdeslat
            // 
            tsmiOdeslat.Name = "tsmiOdeslat";
            resources.ApplyResources(tsmiOdeslat, "tsmiOdeslat");
            tsmiOdeslat.Click += new EventHandler(tsmiOdeslat_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiNastaveni
            // 
            tsmiNastaveni.Name = "tsmiNastaveni";
            resources.ApplyResources(tsmiNastaveni, "tsmiNastaveni");
            tsmiNastaveni.Click += new EventHandler(tsmiNastaveni_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiPripojeni
            // 
            resources.ApplyResources(tsmiPripojeni, "tsmiPripojeni");
            tsmiPripojeni.Name = "tsmiPripojeni";
            tsmiPripojeni.Click += new EventHandler(tsmiPripojeni_Click);
            // 
            // tsmiProvoz
            // 
            resources.ApplyResources(tsmiProvoz, "tsmiProvoz");
            tsmiProvoz.Name = "tsmiProvoz";
            tsmiProvoz.Click += new EventHandler(tsmiProvoz_Click);
            // 
            // tsmiChyby
            // 
            resources.ApplyResources(tsmiChyby, "tsmiChyby");
            tsmiChyby.Name = "tsmiChyby";
            tsmiChyby.Click += new EventHandler(tsmiChyby_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // tsmiUkoncit
            // 
            tsmiUkoncit.Name = "tsmiUkoncit";
            resources.ApplyResources(tsmiUkoncit, "tsmiUkoncit");
            tsmiUkoncit.Click += new EventHandler(tsmiUkoncit_Click);
            // 
            // bgwPrijem
            // 
            bgwPrijem.WorkerReportsProgress = true;
            bgwPrijem.WorkerSupportsCancellation = true;
            bgwPrijem.DoWork += new DoWorkEventHandler(bgwPrijem_DoWork);
            bgwPrijem.ProgressChanged += new ProgressChangedEventHandler(bgwPrijem_ProgressChanged);
            bgwPrijem.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwPrijem_RunWorkerCompleted);
            // 
            // btnPrerusit
            // 
            resources.ApplyResources(btnPrerusit, "btnPrerusit");
            btnPrerusit.ImageList = imageList1;
            btnPrerusit.Name = "btnPrerusit";
            btnPrerusit.UseVisualStyleBackColor = true;
            btnPrerusit.Click += new EventHandler(btnPrerusit_Click);
            // 
            // bgwOdeslani
            // 
            bgwOdeslani.WorkerReportsProgress = true;
            bgwOdeslani.WorkerSupportsCancellation = true;
            bgwOdeslani.DoWork += new DoWorkEventHandler(bgwOdeslani_DoWork);
            bgwOdeslani.ProgressChanged += new ProgressChangedEventHandler(bgwOdeslani_ProgressChanged);
            bgwOdeslani.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwOdeslani_RunWorkerCompleted);
            // 
            // btnErrorLog
            // 
            resources.ApplyResources(btnErrorLog, "btnErrorLog");
            btnErrorLog.ImageList = imageList1;
            btnErrorLog.Name = "btnErrorLog";
            btnErrorLog.UseVisualStyleBackColor = true;
            btnErrorLog.Click += new EventHandler(btnErrorLog_Click);
            // 
            // progressBar1
            // 
            resources.ApplyResources(progressBar1, "progressBar1");
            progressBar1.Name = "progressBar1";
            progressBar1.Step = 1;
            progressBar1.Style = ProgressBarStyle.Continuous;
            // 
            // btnNastaveni
            // 
            resources.ApplyResources(btnNastaveni, "btnNastaveni");
            btnNastaveni.ImageList = imageList1;
            btnNastaveni.Name = "btnNastaveni";
            btnNastaveni.UseVisualStyleBackColor = true;
            btnNastaveni.Click += new EventHandler(btnNastaveni_Click);
            // 
            // tmrAutomatickyPrijmout
            // 
            tmrAutomatickyPrijmout.Tick += new EventHandler(tmrAutomatickyPrijmout_Tick);
            // 
            // HlavniOkno
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(btnNastaveni);
            this.Controls.Add(progressBar1);
            this.Controls.Add(pbGlobeNepripojeno);
            this.Controls.Add(pbPocitac);
            this.Controls.Add(pbGlobePripojeno);
            this.Controls.Add(btnErrorLog);
            this.Controls.Add(btnPrerusit);
            this.Controls.Add(gbxKomunikace);
            this.Controls.Add(btnLogPripojeni);
            this.Controls.Add(btnLogProvozu);
            this.MaximizeBox = false;
            this.Name = "HlavniOkno";
            this.Activated += new EventHandler(HlavniOkno_Activated);
            this.FormClosed += new FormClosedEventHandler(HlavniOkno_FormClosed);
            this.Load += new EventHandler(HlavniOkno_Load);
            this.SizeChanged += new EventHandler(HlavniOkno_SizeChanged);
            gbxKomunikace.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)(pbPocitac)).EndInit();
            ((ISupportInitialize)(pbGlobePripojeno)).EndInit();
            ((ISupportInitialize)(pbGlobeNepripojeno)).EndInit();
            cmsIkonMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
