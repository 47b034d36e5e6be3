/*
 * Shows a tabbed settings dialog that loads the shared settings object Nastaveni.NastaveniAplikace
 * into its controls, lets the user edit them, and writes them back. The constructor picks the
 * culture and reads the service state, then Load hides three tabs and calls nacistNastaveni to
 * fill every control. CheckedChanged handlers lock and unlock dependent fields, and several of
 * them also write into the settings at once. OK and Apply run in a fixed order:
 * zkontrolovatSlozky, then NacteniPrvkuZFormulare, then the server save, then the local save.
 * NacteniPrvkuZFormulare ends by calling spustitSluzbu, which starts or stops the Windows service
 * to match its checkbox. The certificate controls share Secure.MyCert with the rest of the
 * program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using QuaviVel.Konfigurator.Properties;
using System.IO.Pipes;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace QuaviVel.Konfigurator {
    /// <summary>
    /// Settings window. It loads the stored settings into the controls on Load, copies them back
    /// with NacteniPrvkuZFormulare, and saves them on OK or Apply. Some checkboxes write straight
    /// into Nastaveni.NastaveniAplikace as soon as they change, without waiting for OK.
    /// </summary>
    public class OknoNastaveni : Form {
        
        /// <summary>
        /// Holds the most recent recipient dialog. The add and edit buttons each replace it with a
        /// new instance bound to dgrv_recipients.
        /// </summary>
        private AddRecipient addRecipient;
        public delegate void ZmenaJazyka();
        private Button btn_addRecipient;
        private Button btn_deleteRecipient;
        private Button btn_editRecipient;
        private CheckBox chbOdeslaniPodslozky;
        private CheckBox chbx_ArchiveDelete;
        private CheckBox chbx_IsArchiveEnabled;
        private CheckBox chbx_subLab;
        private CheckBox chbx_subLIS;
        private CheckBox chbx_zobrazNotifikaci_nastaveniVseobec;
        private ColumnHeader CertCn;
        private ColumnHeader Encrypt;
        /// <summary>
        /// Checkbox column that NacteniPrvkuZFormulare reads by its name rather than its index.
        /// btn_addRecipient_Click sets it to true for the row it treats as new.
        /// </summary>
        private DataGridViewCheckBoxColumn Encrypt_recipient;
        private GroupBox grpbx_DownloadArchive;
        private ColumnHeader ID;
        private DataGridViewTextBoxColumn ID_recipient;
        private ColumnHeader Jmeno;
        /// <summary>
        /// Second grid column, index 1. It holds the certificate serial number, which
        /// nacistNastaveni fills from RecipientCertificate.SerialNumber.
        /// </summary>
        private DataGridViewTextBoxColumn Key_recipient;
        private Label lbl_zobrazTip_NastaveniVseobec;
        /// <summary>
        /// Third grid column, index 2. It holds the certificate hash and is the column the
        /// constructor sets to a width of 80.
        /// </summary>
        private DataGridViewTextBoxColumn Hash;
        private ColumnHeader Sign;
        /// <summary>
        /// Used to check, start and stop the Windows service. SpustenaSluzba records what this
        /// instance last saw.
        /// </summary>
        private ObsluhaSluzby obsluhaSluzby = new ObsluhaSluzby();
        private PictureBox pictureBox10;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        /// <summary>
        /// Window title chosen in the constructor from the stored language.
        /// cmbJazyk_SelectedIndexChanged reapplies it after each switch, so the title keeps the
        /// language that was active when the window was built.
        /// </summary>
        private string NazevAplikace = string.Empty;

        /// <summary>
        /// Runs before Load. Here only the culture, title, icon, grid width, recipient buttons and
        /// the service and notification checkboxes are set. Every other control is filled later by
        /// nacistNastaveni.
        /// </summary>
        public OknoNastaveni() {
            // The culture is set before InitializeComponent because the designer code applies
            // resources in the current UI culture. Jazyk 0 maps to Czech, 1 to Slovak, and any
            // other value falls back to Czech.
            switch (Nastaveni.NastaveniAplikace.Jazyk) {
            case 0:
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ");
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("cs-CZ");
                NazevAplikace = string.Format("MediDat klient {0} - Nastavení aplikace",
                                               Application.ProductVersion);
                break;
            case 1:
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("sk-SK");
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("sk-SK");
                NazevAplikace = "MediDat klient " +
                                 Application.ProductVersion.Substring(0, Application.ProductVersion.Length - 2) +
                                 " - Nastavenia aplikácie";
                break;
            default:
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("cs-CZ");
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("cs-CZ");
                NazevAplikace = string.Format("MediDat klient {0} - Nastavení aplikace",
                                               Application.ProductVersion);
                break;
            }
            // Culture must already be set here. Otherwise controls load their texts from the
            // neutral resources.
            InitializeComponent();
            Text = string.Format("MediDat - Nastavení v.{0}",FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion); 
           
            
            Text = NazevAplikace;
            Icon = Properties.Resources.MediDatKonf_Final;
            // Column index 2 is Hash in the grid order ID_recipient, Key_recipient, Hash,
            // Encrypt_recipient.
            dgrv_recipients.Columns[2].Width = 80;
            // The grid is still empty at this point, so this disables edit and delete for
            // recipients.
            CheckCountRow();

            // The service state is read once, when the window opens. spustitSluzbu acts only when
            // the checkbox differs from this remembered state.
            if (obsluhaSluzby.KontrolaSluzby()) {
                
                SpustenaSluzba = true;
                chbxNastavitJakoSluzbu.Checked = true;
            }
            else {
                SpustenaSluzba = false;
                chbxNastavitJakoSluzbu.Checked = false;
            }
            // Setting Checked raises the CheckedChanged handler only when the value changes. That
            // handler saves the settings immediately.
            if (Nastaveni.NastaveniAplikace.ZobrazitNotifikaci) {
                chbx_zobrazNotifikaci_nastaveniVseobec.Checked = true;
            }
            else {
                chbx_zobrazNotifikaci_nastaveniVseobec.Checked = false;
            }
        }

      

        /// <summary>
        /// True while the service is believed to be running. spustitSluzbu updates it after every
        /// start or stop attempt.
        /// </summary>
        public Boolean SpustenaSluzba { get; set; }

        /// <summary>
        /// Errors from saving the server side are shown and then swallowed. Callers still save
        /// local settings and, for OK, close the window.
        /// </summary>
        private static void UlozeniServerovehoNastaveni() {
            try {
                // Called only after NacteniPrvkuZFormulare has run, so the e-mail address, flags
                // and interval it wrote into Nastaveni.ServerNastaveni are already in place.
                Nastaveni.UlozServerNastaveni();
            }
            catch (Exception chyba) {
                MessageBox.Show(chyba.Message, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a row to the address list from the Adresat dialog. The item text is the name, and
        /// the subitems follow in the order Id, CertSn, Sign, Encrypt, which is the order both edit
        /// handlers use.
        /// </summary>
        private void btnAdresatPridat_Click(object sender, EventArgs e) {
            var pridatAdresata = new Adresat();
            pridatAdresata.ShowDialog();
            var polozka = new ListViewItem(pridatAdresata.Jmeno, 0);
            polozka.SubItems.Add(pridatAdresata.Id);
            polozka.SubItems.Add(pridatAdresata.CertSn);
            polozka.SubItems.Add(pridatAdresata.Sign);
            polozka.SubItems.Add(pridatAdresata.Encrypt);
            lvwSeznamAdresatu.Items.Add(polozka);
        }

        private void btnAdresatUpravit_Click(object sender, EventArgs e) {
            if (lvwSeznamAdresatu.FocusedItem.Text != null && lvwSeznamAdresatu.Focused) {
                var zvolenyAdresat = new Adresat(lvwSeznamAdresatu.SelectedItems[0].Text,
                                                  lvwSeznamAdresatu.SelectedItems[1].Text,
                                                  lvwSeznamAdresatu.SelectedItems[2].Text,
                                                  lvwSeznamAdresatu.SelectedItems[3].Text,
                                                  lvwSeznamAdresatu.SelectedItems[4].Text);
                // The dialog is modal, so its fields are read back only after it has closed.
                zvolenyAdresat.ShowDialog();
                // SubItems[0] is the item's own text, so this assignment renames the row itself.
                lvwSeznamAdresatu.FocusedItem.SubItems[0].Text = zvolenyAdresat.Jmeno;
                lvwSeznamAdresatu.FocusedItem.SubItems[1].Text = zvolenyAdresat.Id;
                lvwSeznamAdresatu.FocusedItem.SubItems[2].Text = zvolenyAdresat.CertSn;
                lvwSeznamAdresatu.FocusedItem.SubItems[3].Text = zvolenyAdresat.Sign;
                lvwSeznamAdresatu.FocusedItem.SubItems[4].Text = zvolenyAdresat.Encrypt;
            }
        }

        private void btnAdresatVymazat_Click(object sender, EventArgs e) {
            foreach (ListViewItem A in lvwSeznamAdresatu.SelectedItems) {
                lvwSeznamAdresatu.Items.Remove(A);
            }
        }

        private void btnLogVyberSlozku_Click(object sender, EventArgs e) {
            // The current text is passed in so that a cancelled dialog leaves the box unchanged. A
            // newly chosen path raises txtLogSlozkaLogu_TextChanged, which refreshes the status
            // icons.
            txtLogSlozkaLogu.Text = vyberSlozky(txtLogSlozkaLogu.Text);
        }

        private void btnOdeslaniSlozkaArchivace_Click(object sender, EventArgs e) {
            // The button is enabled only while archiving is on. Setting Text from code works even
            // while the box is read-only.
            txtOdeslaniSlozkaArchivace.Text = vyberSlozky(txtOdeslaniSlozkaArchivace.Text);
        }

        private void btnOdeslaniVyberSlozku_Click(object sender, EventArgs e) {
            // The send folder is always required by zkontrolovatSlozky. Its TextChanged handler
            // updates the OK and NO icons as soon as a path is chosen.
            txtOdeslaniSlozkaProOdeslani.Text = vyberSlozky(txtOdeslaniSlozkaProOdeslani.Text);
        }

        /// <summary>
        /// Order matters. Folders are checked first, the form is copied into settings, the server
        /// part is saved, then the local part is saved. The window closes only if nothing threw.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            // If a required folder is missing, zkontrolovatSlozky has already shown its message,
            // and nothing is copied or saved.
            if (zkontrolovatSlozky()) {
                try {
                    // After a bad number NacteniPrvkuZFormulare throws, so nothing is saved and the
                    // window stays open.
                    NacteniPrvkuZFormulare();
                    UlozeniServerovehoNastaveni();
                    Nastaveni.NastaveniAplikace.UlozitNastaveni();
                    Close();
                }
                catch (Exception chyba) {
                    MessageBox.Show(chyba.Message, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The form is copied into settings first because ZobrazServerNastaveni reads the user name
        /// and password from settings, not from the text boxes. This copy also starts or stops the
        /// service through spustitSluzbu.
        /// </summary>
        private void btnOveritPripojeni_Click(object sender, EventArgs e) {
            try {
                NacteniPrvkuZFormulare();
                // Returns false without any error when the name or password is empty, so that case
                // also shows the authentication error message.
                if (ZobrazServerNastaveni()) {
                    MessageBox.Show(Resources.uspesneOvereni, Resources.oznameni, MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                }
                else {
                    MessageBox.Show(Resources.chybaAutentizace, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception chyba) {
                MessageBox.Show(chyba.Message, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same steps as OK, but the window stays open.
        /// </summary>
        private void btnPouzit_Click(object sender, EventArgs e) {
            if (zkontrolovatSlozky()) {
                try {
                    NacteniPrvkuZFormulare();
                    UlozeniServerovehoNastaveni();
                    Nastaveni.NastaveniAplikace.UlozitNastaveni();
                }
                catch (Exception chyba) {
                    // The caption here is the fixed word Chyba, while btnOk_Click uses
                    // Resources.sluzbaChyba.
                    MessageBox.Show(chyba.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnPrijemPridat_Click(object sender, EventArgs e) {
            // Extensions are stored uppercase, so the duplicate check in kontrolaPripon compares
            // the uppercased input with the item texts as they are.
            if (txtPrijemPripony.Text.Length > 0 && kontrolaPripon(txtPrijemPripony.Text, lvwPrijemPripony)) {
                // The extension is stored uppercased, so "pdf" becomes "PDF".
                // NacteniPrvkuZFormulare later joins the items in this form.
                lvwPrijemPripony.Items.Add(txtPrijemPripony.Text.ToUpper());
                txtPrijemPripony.Clear();
            }
        }

        private void btnPrijemSmazat_Click(object sender, EventArgs e) {
            if (lvwPrijemPripony.SelectedItems != null) {
                foreach (ListViewItem A in lvwPrijemPripony.SelectedItems) {
                    lvwPrijemPripony.Items.Remove(A);
                }
                // The box is cleared because lvwPrijemPripony_ItemSelectionChanged copied the
                // selected item's text into it.
                txtPrijemPripony.Clear();
            }
        }

        /// <summary>
        /// The duplicate check also sees the focused item itself. Re-entering that same extension
        /// is therefore rejected.
        /// </summary>
        private void btnPrijemUpravit_Click(object sender, EventArgs e) {
            if (txtPrijemPripony.Text.Length > 0 && kontrolaPripon(txtPrijemPripony.Text, lvwPrijemPripony)) {
                // With no focused item the duplicate check above has still run, but nothing in the
                // list changes.
                if (lvwPrijemPripony.FocusedItem != null) {
                    // Replaces the text in place. The item keeps its position in the list and
                    // therefore in the joined string that gets stored.
                    lvwPrijemPripony.FocusedItem.Text = txtPrijemPripony.Text.ToUpper();
                    txtPrijemPripony.Clear();
                }
            }
        }

        private void btnPrijemVyberSlozku_Click(object sender, EventArgs e) {
            txtPrijemSlozkaPrijem.Text = vyberSlozky(txtPrijemSlozkaPrijem.Text);
        }

        /// <summary>
        /// Closes without copying the controls into settings. The notification option, which saved
        /// itself when it was toggled, is not rolled back.
        /// </summary>
        private void btnStorno_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Index 2 and anything else map to English. Assigning SelectedIndex its current value does
        /// not raise this event again. In the default branch, the assignment of 2 raises it once
        /// more and lands in case 2.
        /// </summary>
        private void cmbJazyk_SelectedIndexChanged(object sender, EventArgs e) {
            switch (cmbJazyk.SelectedIndex) {
            case 0:
                ChangeLanguage("cs-CZ");
                // Text is set again because RecursiveLoading applies resources only to the
                // controls under the form, not to the form itself.
                Text = NazevAplikace;
                cmbJazyk.SelectedIndex = 0;
                break;
            case 1:
                ChangeLanguage("sk-SK");
                Text = NazevAplikace;
                cmbJazyk.SelectedIndex = 1;
                break;
            case 2:
                ChangeLanguage("en-US");
                Text = NazevAplikace;
                cmbJazyk.SelectedIndex = 2;
                break;
            default:
                ChangeLanguage("en-US");
                Text = NazevAplikace;
                cmbJazyk.SelectedIndex = 2;
                break;
            }
        }

        /// <summary>
        /// Only CurrentUICulture changes here. Number and date formatting keep the culture set in
        /// the constructor.
        /// </summary>
        private void ChangeLanguage(string lang) {
            // Creates a new resource manager for this form type on each call. It reads the same
            // resources InitializeComponent used, now looked up in the new UI culture.
            ComponentResourceManager resources = new ComponentResourceManager(typeof (OknoNastaveni));
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(lang);
            // Starts from the form itself so every control still in the tree is reached.
            // ApplyResources sets every stored property of a control, and in this form that
            // includes layout as well as text.
            RecursiveLoading(this, Thread.CurrentThread.CurrentUICulture, resources);
        }

        /// <summary>
        /// Persists at once, not on OK. It also fires, and therefore saves, when the constructor or
        /// nacistNastaveni changes the checkbox.
        /// </summary>
        private void chbx_zobrazNotifikaci_nastaveniVseobec_CheckedChanged(object sender, EventArgs e) {
            if (chbx_zobrazNotifikaci_nastaveniVseobec.Checked == true) {
                Nastaveni.NastaveniAplikace.ZobrazitNotifikaci = true;
            }
            else {
                Nastaveni.NastaveniAplikace.ZobrazitNotifikaci = false;
            }
            Nastaveni.NastaveniAplikace.UlozitNastaveni();
        }

        /// <summary>
        /// The address and interval are editable only while e-mail sending is on. The designer
        /// starts both boxes read-only.
        /// </summary>
        private void chbxEmailZapnout_CheckedChanged(object sender, EventArgs e) {
            txtEmailInterval.ReadOnly = !chbxEmailZapnout.Checked;
            txtEmailAdresa.ReadOnly = !chbxEmailZapnout.Checked;
        }

        /// <summary>
        /// The day count is editable only while cleanup is on. NacteniPrvkuZFormulare still parses
        /// it in every case, so the box must hold a number even while it is read-only.
        /// </summary>
        private void chbxLogMazatStareSoubory_CheckedChanged(object sender, EventArgs e) {
            txtLogPocetDnu.ReadOnly = !chbxLogMazatStareSoubory.Checked;
        }

        /// <summary>
        /// All three log checkboxes share ZapnutiLogu, which checks every one of them. The order in
        /// which nacistNastaveni sets them therefore makes no difference.
        /// </summary>
        private void chbxLogVytvaretDebugLog_CheckedChanged(object sender, EventArgs e) {
            ZapnutiLogu();
        }

        private void chbxLogVytvaretLogPripojeni_CheckedChanged(object sender, EventArgs e) {
            ZapnutiLogu();
        }

        private void chbxLogVytvaretLogProvozu_CheckedChanged(object sender, EventArgs e) {
            ZapnutiLogu();
        }

        /// <summary>
        /// The proxy fields are editable only while a proxy is enabled. The designer starts them
        /// read-only.
        /// </summary>
        private void chbxNastavitProxy_CheckedChanged(object sender, EventArgs e) {
            txtProxyServer.ReadOnly = !chbxNastavitProxy.Checked;
            txtProxyServerHeslo.ReadOnly = !chbxNastavitProxy.Checked;
            txtProxyServerPort.ReadOnly = !chbxNastavitProxy.Checked;
            txtProxyServerUzivatelskeJmeno.ReadOnly = !chbxNastavitProxy.Checked;
        }

        /// <summary>
        /// Repeats chbxNastavitProxy_CheckedChanged. Both handlers read Checked, so running either
        /// one or both gives the same ReadOnly states.
        /// </summary>
        private void chbxNastavitProxy_CheckStateChanged(object sender, EventArgs e) {
            txtProxyServer.ReadOnly = !chbxNastavitProxy.Checked;
            txtProxyServerHeslo.ReadOnly = !chbxNastavitProxy.Checked;
            txtProxyServerPort.ReadOnly = !chbxNastavitProxy.Checked;
            txtProxyServerUzivatelskeJmeno.ReadOnly = !chbxNastavitProxy.Checked;
        }

        /// <summary>
        /// Both status icons follow the checkbox. txtOdeslaniSlozkaArchivace_TextChanged otherwise
        /// decides which of the two is shown.
        /// </summary>
        private void chbxOdeslaniArchivovat_CheckedChanged(object sender, EventArgs e) {
            txtOdeslaniSlozkaArchivace.ReadOnly = !chbxOdeslaniArchivovat.Checked;
            btnOdeslaniSlozkaArchivace.Enabled = chbxOdeslaniArchivovat.Checked;
            // Indexing and subfolder creation depend on archiving, so they are locked while
            // archiving is off. Their checked values are kept and NacteniPrvkuZFormulare still
            // copies them.
            chbxOdeslaniIndexovatArchiv.Enabled = chbxOdeslaniArchivovat.Checked;
            pbOdeslaniSlozkaArchivaceNO.Visible = chbxOdeslaniArchivovat.Checked;
            pbOdeslaniSlozkaArchivaceOK.Visible = chbxOdeslaniArchivovat.Checked;
            chbOdeslaniPodslozky.Enabled = chbxOdeslaniArchivovat.Checked;
        }

        /// <summary>
        /// The extension box, the list and all three buttons follow the checkbox. The stored
        /// PrijemPouzitPrioritu value is taken from this same checkbox.
        /// </summary>
        private void chbxPrijemPouzitPriponu_CheckedChanged(object sender, EventArgs e) {
            txtPrijemPripony.ReadOnly = !chbxPrijemPouzitPriponu.Checked;
            lvwPrijemPripony.Enabled = chbxPrijemPouzitPriponu.Checked;
            btnPrijemPridat.Enabled = chbxPrijemPouzitPriponu.Checked;
            btnPrijemSmazat.Enabled = chbxPrijemPouzitPriponu.Checked;
            btnPrijemUpravit.Enabled = chbxPrijemPouzitPriponu.Checked;
        }

        /// <summary>
        /// Returns false, after showing an error, when the uppercased extension is already in the
        /// list.
        /// </summary>
        private bool kontrolaPripon(string pripona, ListView lvw) {
            foreach (ListViewItem A in lvw.Items) {
                // Only the input is uppercased, and the comparison is exact. The check therefore
                // depends on the items in the list already being uppercase.
                if (pripona.ToUpper() == A.Text) {
                    MessageBox.Show(Resources.chybaPriponyJizZadana, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the focused extension into the text box so Upravit can replace it.
        /// </summary>
        private void lvwPrijemPripony_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            if (lvwPrijemPripony.SelectedItems != null) {
                // ItemSelectionChanged fires on both selecting and deselecting, and the focused
                // item's text is copied into the box each time.
                txtPrijemPripony.Text = lvwPrijemPripony.FocusedItem.Text;
            }
        }

        /// <summary>
        /// Pressing Delete removes the selected rows, but only while some item in the list has
        /// focus.
        /// </summary>
        private void lvwSeznamAdresatu_KeyUp(object sender, KeyEventArgs e) {
            if (lvwSeznamAdresatu.FocusedItem == null) {
                return;
            }
            if (e.KeyValue == (int)Keys.Delete) {
                foreach (ListViewItem A in lvwSeznamAdresatu.SelectedItems) {
                    lvwSeznamAdresatu.Items.Remove(A);
                }
            }
        }

        /// <summary>
        /// The enable state of the edit and delete buttons is decided again on each click, from the
        /// focused item and from the list's own focus.
        /// </summary>
        private void lvwSeznamAdresatu_MouseClick(object sender, MouseEventArgs e) {
            if (lvwSeznamAdresatu.FocusedItem.Text != null && lvwSeznamAdresatu.Focused) {
                btnAdresatUpravit.Enabled = true;
                btnAdresatVymazat.Enabled = true;
            }
            else {
                btnAdresatUpravit.Enabled = false;
                btnAdresatVymazat.Enabled = false;
            }
        }

        /// <summary>
        /// A double-click edits the focused row in place through the Adresat dialog. It uses the
        /// same subitem order as btnAdresatPridat_Click.
        /// </summary>
        private void lvwSeznamAdresatu_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (lvwSeznamAdresatu.FocusedItem.Text != null && lvwSeznamAdresatu.Focused) {
                var cislo = lvwSeznamAdresatu.FocusedItem.Index;
                var zvolenyAdresat = new Adresat(lvwSeznamAdresatu.FocusedItem.SubItems[0].Text,
                                                  lvwSeznamAdresatu.FocusedItem.SubItems[1].Text,
                                                  lvwSeznamAdresatu.FocusedItem.SubItems[2].Text,
                                                  lvwSeznamAdresatu.FocusedItem.SubItems[3].Text,
                                                  lvwSeznamAdresatu.FocusedItem.SubItems[4].Text);
                zvolenyAdresat.ShowDialog();
                lvwSeznamAdresatu.FocusedItem.SubItems[0].Text = zvolenyAdresat.Jmeno;
                lvwSeznamAdresatu.FocusedItem.SubItems[1].Text = zvolenyAdresat.Id;
                lvwSeznamAdresatu.FocusedItem.SubItems[2].Text = zvolenyAdresat.CertSn;
                lvwSeznamAdresatu.FocusedItem.SubItems[3].Text = zvolenyAdresat.Sign;
                lvwSeznamAdresatu.FocusedItem.SubItems[4].Text = zvolenyAdresat.Encrypt;
            }
        }

        /// <summary>
        /// Fills the controls from stored settings. Setting a checkbox here runs its CheckedChanged
        /// handler when the value changes, and several of those handlers write back into settings.
        /// </summary>
        private void nacistNastaveni() {
            // Changing the index runs cmbJazyk_SelectedIndexChanged, which relocalizes the
            // controls.
            cmbJazyk.SelectedIndex = Nastaveni.NastaveniAplikace.Jazyk;
            // The constructor already set this checkbox from the same setting, so normally no
            // CheckedChanged fires here and nothing is saved.
            chbx_zobrazNotifikaci_nastaveniVseobec.Checked = Nastaveni.NastaveniAplikace.ZobrazitNotifikaci;
            txtAdresaServeru.Text = Nastaveni.NastaveniAplikace.AdresaServeru;
            txtHeslo.Text = Nastaveni.NastaveniAplikace.Heslo;
            txtIdUzivatele.Text = Nastaveni.NastaveniAplikace.IdUzivatele;
            txtIntervalOdeslat.Text = Nastaveni.NastaveniAplikace.IntervalOdchoziStr;
            txtIntervalPrijmout.Text = Nastaveni.NastaveniAplikace.IntervalPrichoziStr;
            // Turned into text here, and parsed back as Int16 when the form is copied into
            // settings.
            txtLogPocetDnu.Text = Nastaveni.NastaveniAplikace.LogMazatPoDnech.ToString();
            txtLogSlozkaLogu.Text = Nastaveni.NastaveniAplikace.LogSlozkaLogu;
            txtOdeslaniSlozkaArchivace.Text = Nastaveni.NastaveniAplikace.OdeslaniSlozkaArchivace;
            txtOdeslaniSlozkaProOdeslani.Text = Nastaveni.NastaveniAplikace.OdeslaniSlozkaOdeslani;
            txtPrijemSlozkaPrijem.Text = Nastaveni.NastaveniAplikace.PrijemSlozkaPrijem;
            txtProxyServer.Text = Nastaveni.NastaveniAplikace.ProxyServer;
            txtProxyServerHeslo.Text = Nastaveni.NastaveniAplikace.ProxyHeslo;
            // The port is shown as text and read back with Convert.ToInt32, so it round-trips only
            // while the box holds a number.
            txtProxyServerPort.Text = Nastaveni.NastaveniAplikace.ProxyPort.ToString();
            txtProxyServerUzivatelskeJmeno.Text = Nastaveni.NastaveniAplikace.ProxyUzivatelskeJmeno;
            txtUzivJmeno.Text = Nastaveni.NastaveniAplikace.UzivatelskeJmeno;
            txb_DwnArchiveDir.Text = Nastaveni.NastaveniAplikace.PrijemSlozkaArchiv;
            txb_ArchiveDeleteDays.Text = Nastaveni.NastaveniAplikace.MazatArchivDny.ToString();
            // The stored certificate is looked up in the store by serial number and hash. If it is
            // not found, the text box stays empty, and the save does not replace MyCerts.
            if (Nastaveni.NastaveniAplikace.MyCerts != null) {
                Secure.MyCert = Secure.FindCertificate(Nastaveni.NastaveniAplikace.MyCerts.SerialNumber, Nastaveni.NastaveniAplikace.MyCerts.Hash);
            }
            if (Secure.MyCert != null) {
                // The serial number shown here is the value NacteniPrvkuZFormulare later stores as
                // MyCerts.SerialNumber.
                txb_selectedCertificate.Text = Secure.MyCert.SerialNumber;
            }
            // Rows are appended to whatever is in the grid. This relies on being called only once,
            // from Load.
            foreach (var row in Nastaveni.NastaveniAplikace.RecipientCerts)
            {
                // Cell order ID, serial number, hash, Encrypt follows the column order.
                // NacteniPrvkuZFormulare reads the first three of these by index.
                this.dgrv_recipients.Rows.Add(row.ID, row.SerialNumber, row.Hash, row.Encrypt);
            }
            chbxLogMazatStareSoubory.Checked = Nastaveni.NastaveniAplikace.LogMazatStareSoubory;
            // If all three log types stay unchecked, ZapnutiLogu never runs, and the log folder
            // box keeps its read-only state from the designer.
            chbxLogVytvaretDebugLog.Checked = Nastaveni.NastaveniAplikace.LogVytvaretDebugLog;
            chbxLogVytvaretLogPripojeni.Checked = Nastaveni.NastaveniAplikace.LogVytvaretLogPripojeni;
            chbxLogVytvaretLogProvozu.Checked = Nastaveni.NastaveniAplikace.LogVytvaretLogProvozu;
            // A true value runs chbxNastavitProxy_CheckedChanged, which unlocks the proxy fields.
            // A false value leaves them read-only, as the designer set them.
            chbxNastavitProxy.Checked = Nastaveni.NastaveniAplikace.NastavitProxy;
            // The designer default is unchecked, so chbxOdeslaniArchivovat_CheckedChanged runs
            // here only when the stored value is true.
            chbxOdeslaniArchivovat.Checked = Nastaveni.NastaveniAplikace.OdeslaniPouzitArchovat;
            chbxOdeslaniIndexovatArchiv.Checked = Nastaveni.NastaveniAplikace.OdeslaniIndexovatArchiv;
            // Only a true value raises the handler. The designer already starts the extension box
            // read-only.
            chbxPrijemPouzitPriponu.Checked = Nastaveni.NastaveniAplikace.PrijemPouzitPrioritu;
            chbxPrijemIndexovat.Checked = Nastaveni.NastaveniAplikace.PrijemIndexovat;
            chbxPrijemUkladaniSouboruDlePripony.Checked = Nastaveni.NastaveniAplikace.PrijemUkladatSouboryDlePripony;
            chbxPrijemNevytvaretPodslozku.Checked = Nastaveni.NastaveniAplikace.PrijemNevytvaretPodslozku;
            chbOdeslaniPodslozky.Checked = Nastaveni.NastaveniAplikace.ArchivaceVytvaretPodslozky;
			// chbx_subLIS is set before chbx_subLab reads PrijemPodslozkaLab, because unchecking
			// LIS clears that setting in its handler.
			chbx_subLIS.Checked = Nastaveni.NastaveniAplikace.PrijemPodslozkaLIS;
            // A true value runs chbx_IsArchiveEnabled_CheckedChanged, which writes the same value
            // back into ArchivovatStazene and enables the folder controls.
            chbx_IsArchiveEnabled.Checked = Nastaveni.NastaveniAplikace.ArchivovatStazene;
            chbx_ArchiveDelete.Checked = Nastaveni.NastaveniAplikace.MazatArchiv;
            // The CheckedChanged handler runs only on a change. When the stored value equals the
            // unchecked default, no event fires, so the dependent field is disabled explicitly.
            if (!chbx_ArchiveDelete.Checked) {
                txb_ArchiveDeleteDays.Enabled = false;
            }
            // Same reason. The Lab subfolder option is usable only with the LIS subfolder option
            // on.
            if (!chbx_subLIS.Checked) {
                chbx_subLab.Enabled = false;
            }
            // Checking this box runs chbx_subLab_CheckedChanged, which writes the same value back
            // into PrijemPodslozkaLab.
            chbx_subLab.Checked = Nastaveni.NastaveniAplikace.PrijemPodslozkaLab;
			
            // True selects the local connection; false selects the Internet Explorer settings.
            if (Nastaveni.NastaveniAplikace.VyberPripojeni) {
                rbtnMistniPripojeni.Checked = true;
            }
            else {
                rbtnNastaveniZIE.Checked = true;
            }
            // The service option is offered only when the Service setting allows it.
            chbxNastavitJakoSluzbu.Enabled = Nastaveni.NastaveniAplikace.Service;
            lblService.Enabled = Nastaveni.NastaveniAplikace.Service;

            // The stored list ends with ';', so the last piece is empty and is skipped. For
            // example, "PDF;TXT;" gives PDF and TXT.
            var seznam = Nastaveni.NastaveniAplikace.PrijemPripony.Split(';');
            foreach (var x in seznam)
            {
                if (x != string.Empty) lvwPrijemPripony.Items.Add(x);
            }
            // Contacts the server only when a user name and password are stored. The result is
            // ignored here.
            ZobrazServerNastaveni();
        }

        /// <summary>
        /// Copies the controls into the in-memory settings without saving them, then starts or
        /// stops the service. A FormatException leaves the fields before the failing parse assigned,
        /// skips the rest, including the proxy rewrite and the service switch, and reaches the
        /// caller with the message for the user, so nothing is saved.
        /// </summary>
        private void NacteniPrvkuZFormulare() {
          try{
            // If nothing is selected, the stored language becomes -1. The constructor's default
            // branch treats that value as Czech.
            Nastaveni.NastaveniAplikace.Jazyk = cmbJazyk.SelectedIndex;
            // Int16 range applies. More than 32767 days throws OverflowException, which is not
            // caught here and reaches the caller's handler.
            Nastaveni.NastaveniAplikace.LogMazatPoDnech = Int16.Parse(txtLogPocetDnu.Text);
            Nastaveni.NastaveniAplikace.ZobrazitNotifikaci = chbx_zobrazNotifikaci_nastaveniVseobec.Checked;
            Nastaveni.NastaveniAplikace.AdresaServeru = txtAdresaServeru.Text;
            // This value goes into Nastaveni.ServerNastaveni, the part that
            // UlozeniServerovehoNastaveni handles, and not into NastaveniAplikace.
            Nastaveni.ServerNastaveni.MailZakaznika = txtEmailAdresa.Text;            
            Nastaveni.NastaveniAplikace.Heslo = txtHeslo.Text;
            Nastaveni.NastaveniAplikace.IdUzivatele = txtIdUzivatele.Text;
            Nastaveni.NastaveniAplikace.LogSlozkaLogu = txtLogSlozkaLogu.Text;
            Nastaveni.NastaveniAplikace.OdeslaniSlozkaArchivace = txtOdeslaniSlozkaArchivace.Text;
            Nastaveni.NastaveniAplikace.OdeslaniSlozkaOdeslani = txtOdeslaniSlozkaProOdeslani.Text;
            Nastaveni.NastaveniAplikace.PrijemSlozkaPrijem = txtPrijemSlozkaPrijem.Text;
            Nastaveni.NastaveniAplikace.ProxyServer = txtProxyServer.Text;
            Nastaveni.NastaveniAplikace.ProxyHeslo = txtProxyServerHeslo.Text;
            // An empty or non-numeric port throws FormatException and ends the copy at this point.
            Nastaveni.NastaveniAplikace.ProxyPort = Convert.ToInt32(txtProxyServerPort.Text);
            Nastaveni.NastaveniAplikace.ProxyUzivatelskeJmeno = txtProxyServerUzivatelskeJmeno.Text;
            Nastaveni.NastaveniAplikace.UzivatelskeJmeno = txtUzivJmeno.Text;
            Nastaveni.NastaveniAplikace.PrijemSlozkaArchiv = txb_DwnArchiveDir.Text;
            // The day count is read only while deleting is enabled. Otherwise the previous value
            // is kept.
            if (chbx_ArchiveDelete.Checked) {
                // An empty or non-numeric day count throws FormatException here. The catch below
                // replaces it with the integer-only message.
                Nastaveni.NastaveniAplikace.MazatArchivDny = Convert.ToInt32(txb_ArchiveDeleteDays.Text);
            }
			
            // Your own certificate is stored only when one is selected. Its ID comes from the user
            // ID field, not from the certificate.
            if (txb_selectedCertificate.Text != string.Empty && Secure.MyCert != null) {
                Nastaveni.NastaveniAplikace.MyCerts = new Nastaveni.MyCertificate();
                Nastaveni.NastaveniAplikace.MyCerts.ID = this.txtIdUzivatele.Text;
                Nastaveni.NastaveniAplikace.MyCerts.SerialNumber = this.txb_selectedCertificate.Text;
                // GetCertHashString gives the certificate's hash as hexadecimal text.
                // nacistNastaveni passes it, together with the serial number, to
                // Secure.FindCertificate.
                Nastaveni.NastaveniAplikace.MyCerts.Hash = Secure.MyCert.GetCertHashString();
            }

            // The recipient list is rebuilt from the grid each time. Cells 0 to 2 hold ID, serial
            // number and hash, and an empty Encrypt cell counts as false.
            Nastaveni.NastaveniAplikace.RecipientCerts.Clear();
            if (dgrv_recipients.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgrv_recipients.Rows)
                {
                    // The Encrypt cell is found by column name, while the other three cells are
                    // read by index. Reordering the columns would change which values end up as
                    // ID, serial number and hash.
                    Nastaveni.NastaveniAplikace.RecipientCerts.Add(new Nastaveni.RecipientCertificate(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString(), (row.Cells["Encrypt_recipient"].Value != null && ((bool) row.Cells["Encrypt_recipient"].Value))));
                }
            }
            // Both e-mail flags go to the server settings, as the address above does.
            Nastaveni.ServerNastaveni.PosliMail = chbxEmailZapnout.Checked;
            Nastaveni.ServerNastaveni.ZasilatDorucenky = chbxEmailZasilatDorucenky.Checked;
            Nastaveni.NastaveniAplikace.LogMazatStareSoubory = chbxLogMazatStareSoubory.Checked;
            Nastaveni.NastaveniAplikace.LogVytvaretDebugLog = chbxLogVytvaretDebugLog.Checked;
            Nastaveni.NastaveniAplikace.LogVytvaretLogPripojeni = chbxLogVytvaretLogPripojeni.Checked;
            Nastaveni.NastaveniAplikace.LogVytvaretLogProvozu = chbxLogVytvaretLogProvozu.Checked;
            Nastaveni.NastaveniAplikace.NastavitProxy = chbxNastavitProxy.Checked;
            Nastaveni.NastaveniAplikace.OdeslaniPouzitArchovat = chbxOdeslaniArchivovat.Checked;
            Nastaveni.NastaveniAplikace.OdeslaniIndexovatArchiv = chbxOdeslaniIndexovatArchiv.Checked;
            Nastaveni.NastaveniAplikace.PrijemPouzitPrioritu = chbxPrijemPouzitPriponu.Checked;
            Nastaveni.NastaveniAplikace.PrijemIndexovat = chbxPrijemIndexovat.Checked;
            Nastaveni.NastaveniAplikace.PrijemUkladatSouboryDlePripony = chbxPrijemUkladaniSouboruDlePripony.Checked;
            Nastaveni.NastaveniAplikace.PrijemNevytvaretPodslozku = chbxPrijemNevytvaretPodslozku.Checked;
            Nastaveni.NastaveniAplikace.ArchivaceVytvaretPodslozky = chbOdeslaniPodslozky.Checked;
            // ArchivovatStazene and MazatArchiv were already written by their CheckedChanged
            // handlers. Assigning them again keeps the copy complete even when no event fired.
            Nastaveni.NastaveniAplikace.ArchivovatStazene = chbx_IsArchiveEnabled.Checked;
            Nastaveni.NastaveniAplikace.MazatArchiv = chbx_ArchiveDelete.Checked;
            // The interval texts are stored as typed. txtIntevalOdeslAPrijem_Validating strips a
            // trailing s only when focus leaves the box.
            Nastaveni.NastaveniAplikace.IntervalOdchoziStr = txtIntervalOdeslat.Text;
            // While the receive interval box is hidden, both intervals get the send value, which
            // keeps them equal.
            Nastaveni.NastaveniAplikace.IntervalPrichoziStr = (txtIntervalPrijmout.Visible ? txtIntervalPrijmout.Text : txtIntervalOdeslat.Text);

            // An empty box keeps the previous interval. The box is then refilled from the stored
            // value.
            if (!string.IsNullOrEmpty(txtEmailInterval.Text)) {
                // int.Parse throws FormatException for text such as "2h". The catch below turns
                // that into the integer-only message.
                Nastaveni.ServerNastaveni.DobaPoslani = int.Parse(txtEmailInterval.Text);
            }
            txtEmailInterval.Text = Nastaveni.ServerNastaveni.DobaPoslani.ToString();

            // Both radio buttons sit in the same group box, so exactly one of them is checked.
            // False here means rbtnNastaveniZIE is the one selected.
            if (rbtnMistniPripojeni.Checked) {
                Nastaveni.NastaveniAplikace.VyberPripojeni = true;
            }
            else {
                Nastaveni.NastaveniAplikace.VyberPripojeni = false;
            }

            // Rebuilt with a trailing ';' after each item, for example PDF and TXT give
            // "PDF;TXT;". This matches the split in nacistNastaveni.
            Nastaveni.NastaveniAplikace.PrijemPripony = string.Empty;
            foreach (ListViewItem A in lvwPrijemPripony.Items) {
                Nastaveni.NastaveniAplikace.PrijemPripony = Nastaveni.NastaveniAplikace.PrijemPripony + 
                                                      A.Text + ";";
            }

            // Runs after all proxy fields are assigned so the URL uses the new values.
            Nastaveni.PrepisUrlProxy();
            // Last, so the service is switched only when every parse above succeeded.
            spustitSluzbu();
          }
          catch (FormatException)
          {
              // Only FormatException is replaced, and the original exception's details are
              // dropped. Exceptions of other types pass through unchanged.
              throw new FormatException("Je možné vkládat pouze celočíselné hodnoty");
          }
        }

        /// <summary>
        /// Any error is shown, and the window still opens with whatever was filled in before the
        /// error.
        /// </summary>
        private void OknoNastaveni_Load(object sender, EventArgs e) {
            try {
                tbpCrypto.Width = 100;
                tbpCrypto.Height = 100;
                // These tabs are removed from the tab control, so the user never sees them. Their
                // controls still exist and are read and written as usual.
                tbcHlavni.TabPages.Remove(tabAdresati);
                tbcHlavni.TabPages.Remove(tabUpozorneni);
                tbcHlavni.TabPages.Remove(tbpCrypto);
                // Runs after the tabs are removed, so a language switch raised inside
                // nacistNastaveni reaches only the tabs that remain.
                nacistNastaveni();
                // The receive interval box is shown only when the stored intervals differ. See the
                // copy-back in NacteniPrvkuZFormulare.
                if (Nastaveni.NastaveniAplikace.IntervalPrichozi != Nastaveni.NastaveniAplikace.IntervalOdchozi) {
                    txtIntervalPrijmout.Visible = true;
                    lblIntervalPrijmoutMin.Visible = true;
                }
            }
            catch (Exception chyba) {
                MessageBox.Show(chyba.Message, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reapplies localized resources to every child control, recursively. Tab pages removed in
        /// Load are no longer in the tree and are skipped. The cultureInfo argument is not used;
        /// the thread's UI culture is.
        /// </summary>
        private void RecursiveLoading(Control parent, CultureInfo cultureInfo, ComponentResourceManager resources) {
            foreach (Control control in parent.Controls) {
                // cmbJazyk is the last child of its group box, so this skips only the combo
                // itself. Any control added after it in the same parent would be skipped too.
                if (control == cmbJazyk) break;
                // control.Name is the resource key prefix, the same name InitializeComponent
                // passed to ApplyResources for that control.
                resources.ApplyResources(control, control.Name, Thread.CurrentThread.CurrentUICulture);
                // The recursion descends into tab pages and group boxes. A break inside a nested
                // call ends only that level's loop, and the walk then continues in the parent.
                if (control.Controls.Count > 0) RecursiveLoading(control, Thread.CurrentThread.CurrentUICulture, resources);
            }
        }

        /// <summary>
        /// Brings the service in line with the checkbox. On failure, both the flag and the checkbox
        /// are set back to the real state.
        /// </summary>
        private void spustitSluzbu() {
            if (chbxNastavitJakoSluzbu.Checked == true) {
                // Nothing happens when the service is already believed to be running, so pressing
                // Apply twice does not start it again.
                if (!SpustenaSluzba) {
                    if (obsluhaSluzby.SpustitSluzbu()) {
                        SpustenaSluzba = true;
                        MessageBox.Show(Resources.sluzbaSpustena, Resources.sluzbaSpusteno, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else {
                        MessageBox.Show(Resources.sluzbaSpustenaChyba, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        SpustenaSluzba = false;
                        // The checkbox has no handler attached, so resetting it only changes what
                        // the next call to spustitSluzbu sees.
                        chbxNastavitJakoSluzbu.CheckState = CheckState.Unchecked;
                    }
                }
            }
            else {
                if (SpustenaSluzba) {
                    if (obsluhaSluzby.ZastavitSluzbu()) {
                        SpustenaSluzba = false;
                        MessageBox.Show(Resources.sluzbaZastavit, Resources.sluzbaZastaveno, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else {
                        SpustenaSluzba = true;
                        MessageBox.Show(Resources.sluzbaZastavitChyba, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        chbxNastavitJakoSluzbu.CheckState = CheckState.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// A non-integer or negative value cancels the focus change, so the user cannot leave the
        /// box.
        /// </summary>
        private void txtEmailInterval_Validating(object sender, CancelEventArgs e) {
            int cislo;
            // Negative values are rejected, and zero passes.
            if (!int.TryParse(txtEmailInterval.Text, out cislo) || cislo < 0) {
                e.Cancel = true;
                // Only cs-CZ, sk-SK and en-US have a message here. The cancel above applies in
                // every case.
                if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("cs-CZ")) {
                    MessageBox.Show("Zadejte počet hodin celým číslem.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("sk-SK")) {
                    MessageBox.Show("Zadajte počet hodín celým číslom.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("en-US")) {
                    MessageBox.Show("Enter the number of hours as integer", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shared by both interval boxes. A trailing 's' is dropped before parsing, for example
        /// "15s" becomes "15". Negative or non-integer values cancel the focus change.
        /// </summary>
        private void txtIntevalOdeslAPrijem_Validating(object sender, CancelEventArgs e) {
            var textBox = (TextBox)sender;
            if (char.ToLower(textBox.Text[textBox.Text.Length - 1]) == 's')
                textBox.Text = textBox.Text.Substring(0, textBox.Text.Length - 1);
            int cislo;
            if (!int.TryParse(textBox.Text, out cislo) || cislo < 0) {
                e.Cancel = true;
                if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("cs-CZ")) {
                    MessageBox.Show("Zadejte počet minut celým číslem.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("sk-SK")) {
                    MessageBox.Show("Zadajte počet minút celým číslom.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("en-US")) {
                    MessageBox.Show("Enter the number of minutes as integer.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A non-integer or negative day count cancels the focus change.
        /// </summary>
        private void txtLogPocetDnu_Validating(object sender, CancelEventArgs e) {
            int cislo;
            // This check accepts the full int range, but saving parses the value as Int16. For
            // example, 40000 passes here and is refused on save.
            if (!int.TryParse(txtLogPocetDnu.Text, out cislo) || cislo < 0) {
                e.Cancel = true;
                if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("cs-CZ")) {
                    MessageBox.Show("Zadejte počet dnů celým číslem.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("sk-SK")) {
                    MessageBox.Show("Zadajte počet dní celým číslom.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Thread.CurrentThread.CurrentUICulture == CultureInfo.GetCultureInfo("en-US")) {
                    MessageBox.Show("Enter the number of days as integer.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The OK and NO icons show whether the folder exists. They are rechecked on every
        /// keystroke.
        /// </summary>
        private void txtLogSlozkaLogu_TextChanged(object sender, EventArgs e) {
            // Directory.Exists returns false for an empty or invalid path instead of throwing, so
            // the NO icon shows while the box is empty.
            if (Directory.Exists(txtLogSlozkaLogu.Text)) {
                pbLogSlozkaLoguOK.Visible = true;
                pbLogSlozkaLogu.Visible = false;
            }
            else {
                pbLogSlozkaLogu.Visible = true;
                pbLogSlozkaLoguOK.Visible = false;
            }
        }

        /// <summary>
        /// Shows exactly one of the two icons for the current archive path.
        /// </summary>
        private void txtOdeslaniSlozkaArchivace_TextChanged(object sender, EventArgs e) {
            if (Directory.Exists(txtOdeslaniSlozkaArchivace.Text)) {
                pbOdeslaniSlozkaArchivaceNO.Visible = false;
                pbOdeslaniSlozkaArchivaceOK.Visible = true;
            }
            else {
                pbOdeslaniSlozkaArchivaceNO.Visible = true;
                pbOdeslaniSlozkaArchivaceOK.Visible = false;
            }
        }

        private void txtOdeslaniSlozkaProOdeslani_TextChanged(object sender, EventArgs e) {
            if (Directory.Exists(txtOdeslaniSlozkaProOdeslani.Text)) {
                pbOdeslaniSlozkaOdeslaniOK.Visible = true;
                pbOdeslaniSlozkaOdeslaniNO.Visible = false;
            }
            else {
                pbOdeslaniSlozkaOdeslaniOK.Visible = false;
                pbOdeslaniSlozkaOdeslaniNO.Visible = true;
            }
        }

        /// <summary>
        /// Uses the same OK and NO pair as the other folder boxes. zkontrolovatSlozky requires this
        /// folder on every save.
        /// </summary>
        private void txtPrijemSlozkaPrijem_TextChanged(object sender, EventArgs e) {
            if (Directory.Exists(txtPrijemSlozkaPrijem.Text)) {
                pbPrijemSlozkaPrijemOK.Visible = true;
                pbPrijemSlozkaPrijemNO.Visible = false;
            }
            else {
                pbPrijemSlozkaPrijemOK.Visible = false;
                pbPrijemSlozkaPrijemNO.Visible = true;
            }
        }

        /// <summary>
        /// Cancelling the dialog returns the original path unchanged.
        /// </summary>
        private string vyberSlozky(string puvodniCesta) {
            // The using block disposes the dialog after the chosen path has been read.
            using (var cesta = new FolderBrowserDialog()) {
                return cesta.ShowDialog() == DialogResult.OK ? cesta.SelectedPath : puvodniCesta;
            }
        }

        /// <summary>
        /// Empties both stored extension strings in memory. It does not save anything.
        /// </summary>
        private void vycistitString() {
            Nastaveni.NastaveniAplikace.PrijemPripony = String.Empty;
            Nastaveni.NastaveniAplikace.OdeslaniPripony = String.Empty;
        }

        /// <summary>
        /// The log folder and cleanup option are usable only while at least one log type is on.
        /// zkontrolovatSlozky treats a read-only log folder as not required.
        /// </summary>
        private void ZapnutiLogu() {
            if (chbxLogVytvaretDebugLog.CheckState == CheckState.Checked ||
                 chbxLogVytvaretLogPripojeni.CheckState == CheckState.Checked ||
                 chbxLogVytvaretLogProvozu.CheckState == CheckState.Checked) {
                txtLogSlozkaLogu.ReadOnly = false;
                chbxLogMazatStareSoubory.Enabled = true;
                btnLogVyberSlozku.Enabled = true;
                // Both icons are made visible here. The next text change in the log folder box
                // reduces them to one.
                pbLogSlozkaLogu.Visible = true;
                pbLogSlozkaLoguOK.Visible = true;
            }
            else {
                txtLogSlozkaLogu.ReadOnly = true;
                chbxLogMazatStareSoubory.Enabled = false;
                btnLogVyberSlozku.Enabled = false;
                pbLogSlozkaLogu.Visible = false;
                pbLogSlozkaLoguOK.Visible = false;
            }
        }

        /// <summary>
        /// Shows the first problem and stops there. The send and receive folders are always
        /// required. The sent-files archive and log folders are required only while their boxes are
        /// editable, and the download archive only while it is enabled.
        /// </summary>
        private bool zkontrolovatSlozky() {
            if (!Directory.Exists(txtOdeslaniSlozkaProOdeslani.Text)) {
                MessageBox.Show(Resources.chybaSlozkaNeexistuje, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // ReadOnly stands for archiving being off, because only
            // chbxOdeslaniArchivovat_CheckedChanged unlocks this box.
            if (!Directory.Exists(txtOdeslaniSlozkaArchivace.Text) && !txtOdeslaniSlozkaArchivace.ReadOnly) {
                MessageBox.Show(Resources.chybaSlozkaArchivNeexistuje, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The download archive is checked against its checkbox, not against the state of its
            // text box.
            if (!Directory.Exists(txb_DwnArchiveDir.Text) && chbx_IsArchiveEnabled.Checked) {
                MessageBox.Show(Resources.chybaSlozkaArchivNeexistuje, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!Directory.Exists(txtLogSlozkaLogu.Text) && !txtLogSlozkaLogu.ReadOnly) {
                MessageBox.Show(Resources.chybaSlozkaLogNeexistuje, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!Directory.Exists(txtPrijemSlozkaPrijem.Text)) {
                MessageBox.Show(Resources.chybaSlozkaPrijemNeexistuje, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false without contacting the server when the user name or password is empty. Any
        /// error, including an empty DobaPoslani on .Value, disables the e-mail controls.
        /// </summary>
        private bool ZobrazServerNastaveni() {
            try {
                if (!string.IsNullOrEmpty(Nastaveni.NastaveniAplikace.UzivatelskeJmeno) &&
                     !string.IsNullOrEmpty(Nastaveni.NastaveniAplikace.Heslo)) {
                    // Loads the server settings before the e-mail controls are filled from
                    // Nastaveni.ServerNastaveni.
                    Nastaveni.NacistServerNastaveni();

				
                    // The e-mail controls are enabled only after the server load has succeeded. An
                    // exception during the load goes to the catch, which disables them.
                    chbxEmailZapnout.Enabled = true;
                    txtEmailInterval.Enabled = true;
                    txtEmailAdresa.Enabled = true;
                    chbxEmailZasilatDorucenky.Enabled = true;

                    // When the value changes, this runs chbxEmailZapnout_CheckedChanged, which
                    // sets ReadOnly on the address and interval boxes.
                    chbxEmailZapnout.Checked = Nastaveni.ServerNastaveni.PosliMail;
                    txtEmailInterval.Text = Nastaveni.ServerNastaveni.DobaPoslani.Value.ToString();
                    txtEmailAdresa.Text = Nastaveni.ServerNastaveni.MailZakaznika;
                    chbxEmailZasilatDorucenky.Checked = Nastaveni.ServerNastaveni.ZasilatDorucenky;
                    return true;
                }
                return false;
            }
            catch (Exception chyba) {
                chbxEmailZapnout.Enabled = false;
                txtEmailInterval.Enabled = false;
                txtEmailAdresa.Enabled = false;
                chbxEmailZasilatDorucenky.Enabled = false;
                MessageBox.Show(chyba.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// After the dialog closes, the last grid row is marked for encryption, and the edit and
        /// delete buttons are refreshed.
        /// </summary>
        private void btn_addRecipient_Click(object sender, EventArgs e)
        {
            // The dialog receives the grid itself. The code below assumes that a row it adds is
            // appended at the end.
            this.addRecipient = new AddRecipient(this.dgrv_recipients, false);
            this.addRecipient.StartPosition = FormStartPosition.CenterScreen;
            this.addRecipient.ShowDialog();
            if (this.dgrv_recipients.RowCount > 0)
            {
                this.dgrv_recipients.Rows[this.dgrv_recipients.RowCount - 1].Cells["Encrypt_recipient"].Value = true;
            }
            this.CheckCountRow();
        }

        private void btn_deleteRecipient_Click(object sender, EventArgs e)
        {
            // Only the first selected row is removed, and only after the user confirms.
            if ((this.dgrv_recipients.SelectedRows.Count > 0) && (MessageBox.Show("Opravdu si přejete odstranit tuto položku?", "DOTAZ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                // Removes the first selected row by its index. Full-row selection means the
                // selection always covers whole rows.
                this.dgrv_recipients.Rows.RemoveAt(this.dgrv_recipients.SelectedRows[0].Index);
            }
        }

        /// <summary>
        /// The same dialog with true opens it for editing the grid's rows instead of adding one.
        /// </summary>
        private void btn_editRecipient_Click(object sender, EventArgs e)
        {
            this.addRecipient = new AddRecipient(this.dgrv_recipients, true);
            this.addRecipient.StartPosition = FormStartPosition.CenterScreen;
            this.addRecipient.ShowDialog();
            // Refreshes the edit and delete buttons for whatever row count the dialog left behind.
            this.CheckCountRow();
        }
        /// <summary>
        /// Exports by the serial number in the text box, not by Secure.MyCert. A blank or
        /// whitespace-only box shows a hint instead of exporting.
        /// </summary>
        private void btn_exportPublicKey_Click(object sender, EventArgs e)
        {
            try
            {
                if (txb_selectedCertificate.Text.Trim() != String.Empty)
                {
                    Secure.ExportPublicKey(txb_selectedCertificate.Text);
                }
                else
                {
                    MessageBox.Show("Nelze exportovat. Nejprve zvolte certifikát, který chcete exportovat", "INFORMACE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                // The full exception text, including the stack trace, is shown under an
                // information icon.
                MessageBox.Show("Došlo k chybě při exportování certifikátu" + Environment.NewLine +  exception.ToString(), "INFORMACE", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The form is copied into settings first. That copy can switch the service, and it throws
        /// on a non-numeric field before any certificate is offered.
        /// </summary>
        private void btn_selectCertificate_Click(object sender, EventArgs e)
        {
            try
            {
                NacteniPrvkuZFormulare();
                // Lets the user pick a certificate from the current user's personal store. The two
                // strings are the caption and the prompt for that picker.
                Secure.MyCert = Secure.SelectCert(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser, "Uložiště certifikátů uživatele", "Prosím vyberte váš certifikát");
                // When no certificate comes back, the text box keeps its old serial number while
                // Secure.MyCert is null. NacteniPrvkuZFormulare then skips storing MyCerts.
                if (Secure.MyCert != null)
                {
                    this.txb_selectedCertificate.Text = Secure.MyCert.SerialNumber;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resources.sluzbaChyba, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The grid and the column are read-only, so the checkbox is toggled here by hand on each
        /// click.
        /// </summary>
        private void dgrv_recipients_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // CurrentCell is the clicked cell at this point, so only clicks in the Encrypt column
            // toggle a value.
            if (this.dgrv_recipients.CurrentCell is DataGridViewCheckBoxCell)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)this.dgrv_recipients.CurrentCell;
                // The cast needs a bool. Rows filled by nacistNastaveni and btn_addRecipient_Click
                // hold bool values in this column.
                cell.Value = !((bool)cell.Value);
            }
        }

        /// <summary>
        /// Edit and delete are enabled only while the grid has at least one row.
        /// </summary>
        private void CheckCountRow()
        {
            if (this.dgrv_recipients.RowCount == 0)
            {
                this.btn_editRecipient.Enabled = false;
                this.btn_deleteRecipient.Enabled = false;
            }
            else
            {
                this.btn_editRecipient.Enabled = true;
                this.btn_deleteRecipient.Enabled = true;
            }
        }

        /// <summary>
        /// Writes straight into the in-memory settings on every change. The value is saved on the
        /// next OK, Apply or notification toggle.
        /// </summary>
        private void chbx_subLab_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbx_subLab.Checked)
            {
                Nastaveni.NastaveniAplikace.PrijemPodslozkaLab = true;
            }
            else
            {
                Nastaveni.NastaveniAplikace.PrijemPodslozkaLab = false;
            }
        }

        /// <summary>
        /// Turning LIS off also turns Lab off, both in the control and in settings, and locks it.
        /// </summary>
        private void chbx_subLIS_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbx_subLIS.Checked)
            {
                Nastaveni.NastaveniAplikace.PrijemPodslozkaLIS = true;
                this.chbx_subLab.Enabled = true;
            }
            else
            {
                Nastaveni.NastaveniAplikace.PrijemPodslozkaLIS = false;
                // Unchecking Lab runs chbx_subLab_CheckedChanged, which already sets
                // PrijemPodslozkaLab to false. The line below repeats that for the case where Lab
                // was already unchecked.
                chbx_subLab.Checked = false;
                this.chbx_subLab.Enabled = false;
                Nastaveni.NastaveniAplikace.PrijemPodslozkaLab = false;
            }
        }

        /// <summary>
        /// Uses the same folder picker as the other folder buttons, so cancelling keeps the current
        /// path.
        /// </summary>
        private void btn_DwnArchiveFileExp_Click(object sender, EventArgs e)
        {
            txb_DwnArchiveDir.Text = vyberSlozky(txb_DwnArchiveDir.Text);
        }

        /// <summary>
        /// The download archive folder is editable only while archiving of downloaded files is on.
        /// zkontrolovatSlozky requires that folder only in this case.
        /// </summary>
        private void chbx_IsArchiveEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbx_IsArchiveEnabled.Checked)
            {
                Nastaveni.NastaveniAplikace.ArchivovatStazene = true;
                this.txb_DwnArchiveDir.Enabled = true;
                this.btn_DwnArchiveFileExp.Enabled = true;
            }
            else
            {
                Nastaveni.NastaveniAplikace.ArchivovatStazene = false;
                this.txb_DwnArchiveDir.Enabled = false;
                this.btn_DwnArchiveFileExp.Enabled = false;
            }
        }

        /// <summary>
        /// The day count is editable only while deleting is on. NacteniPrvkuZFormulare reads it
        /// only in this case.
        /// </summary>
        private void chbx_ArchiveDelete_CheckedChanged(object sender, EventArgs e) {

            if (this.chbx_ArchiveDelete.Checked) {
                Nastaveni.NastaveniAplikace.MazatArchiv = true;
                txb_ArchiveDeleteDays.Enabled = true;
            } else {
                Nastaveni.NastaveniAplikace.MazatArchiv = false;
                txb_ArchiveDeleteDays.Enabled = false;
            }
        }

        /// <summary>
        /// Container for the components created with it, here imageList1. Dispose releases it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Icons for the buttons and tabs. InitializeComponent names them by index from the stored
        /// image stream.
        /// </summary>
        private ImageList imageList1;
        private Button btnStorno;
        private Button btnPouzit;
        private Button btnOk;
        private TabControl tbcHlavni;
        private GroupBox groupBox1;
        /// <summary>
        /// A MaskedTextBox whose PasswordChar the designer sets to '*', so the proxy password is
        /// shown as stars.
        /// </summary>
        private MaskedTextBox txtProxyServerHeslo;
        private Label label12;
        private TextBox txtProxyServerPort;
        private Label label13;
        private Label label11;
        private Label label10;
        private PictureBox pictureBox4;
        private TextBox txtProxyServerUzivatelskeJmeno;
        private TextBox txtProxyServer;
        private CheckBox chbxNastavitProxy;
        private GroupBox groupBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox1;
        /// <summary>
        /// Checked by default in the designer. nacistNastaveni overrides it from VyberPripojeni.
        /// </summary>
        private RadioButton rbtnMistniPripojeni;
        private Label label1;
        private RadioButton rbtnNastaveniZIE;
        private TextBox txtAdresaServeru;
        private GroupBox groupBox2;
        private Button btnOveritPripojeni;
        private PictureBox pictureBox2;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox txtIdUzivatele;
        private TextBox txtHeslo;
        private TextBox txtUzivJmeno;
        private GroupBox groupBox3;
        private PictureBox pictureBox12;
        private Label label9;
        private Label lblService;
        /// <summary>
        /// Has no CheckedChanged handler. Its state takes effect only when spustitSluzbu runs
        /// during a copy of the form.
        /// </summary>
        private CheckBox chbxNastavitJakoSluzbu;
        private TextBox txtIntervalOdeslat;
        private Label label7;
        private Label lbl_jazyk;
        /// <summary>
        /// Its three items come from resources and match indexes 0 to 2 in
        /// cmbJazyk_SelectedIndexChanged.
        /// </summary>
        private ComboBox cmbJazyk;
        private TabPage tabOdeslani;
        private GroupBox groupBox6;
        private CheckBox chbxOdeslaniIndexovatArchiv;
        private PictureBox pictureBox3;
        private PictureBox pbOdeslaniSlozkaArchivaceOK;
        private PictureBox pbOdeslaniSlozkaArchivaceNO;
        private PictureBox pbOdeslaniSlozkaOdeslaniOK;
        private PictureBox pbOdeslaniSlozkaOdeslaniNO;
        private CheckBox chbxOdeslaniArchivovat;
        private Button btnOdeslaniSlozkaArchivace;
        private TextBox txtOdeslaniSlozkaArchivace;
        private Button btnOdeslaniVyberSlozku;
        private TextBox txtOdeslaniSlozkaProOdeslani;
        private TabPage tabPrijem;
        private GroupBox groupBox7;
        private GroupBox groupBox11;
        private Button btnPrijemPridat;
        private Button btnPrijemUpravit;
        private Button btnPrijemSmazat;
        /// <summary>
        /// Details view with one column and no header. HideSelection is false, so the selection
        /// stays visible while the text box has focus.
        /// </summary>
        private ListView lvwPrijemPripony;
        private ColumnHeader columnHeader1;
        private CheckBox chbxPrijemPouzitPriponu;
        private TextBox txtPrijemPripony;
        private PictureBox pictureBox6;
        private TabPage tabUpozorneni;
        private GroupBox groupBox8;
        private CheckBox chbxEmailZasilatDorucenky;
        private Label label8;
        private Label label18;
        private Label label14;
        private PictureBox pictureBox7;
        private CheckBox chbxEmailZapnout;
        private TextBox txtEmailInterval;
        private TextBox txtEmailAdresa;
        private TabPage tabLogy;
        private GroupBox groupBox12;
        private GroupBox groupBox9;
        private PictureBox pbLogSlozkaLoguOK;
        private PictureBox pbLogSlozkaLogu;
        private Label label6;
        /// <summary>
        /// Starts read-only and becomes editable through chbxLogMazatStareSoubory.
        /// </summary>
        private TextBox txtLogPocetDnu;
        private Button btnLogVyberSlozku;
        private TextBox txtLogSlozkaLogu;
        private CheckBox chbxLogMazatStareSoubory;
        private CheckBox chbxLogVytvaretLogProvozu;
        private CheckBox chbxLogVytvaretDebugLog;
        private CheckBox chbxLogVytvaretLogPripojeni;
        private TabPage tabObecne;
        private GroupBox groupBox13;
        private CheckBox chbxPrijemUkladaniSouboruDlePripony;
        private PictureBox pbPrijemSlozkaPrijemOK;
        private PictureBox pbPrijemSlozkaPrijemNO;
        private CheckBox chbxPrijemIndexovat;
        private CheckBox chbxPrijemNevytvaretPodslozku;
        private Button btnPrijemVyberSlozku;
        private TextBox txtPrijemSlozkaPrijem;
        private GroupBox groupBox15;
        private GroupBox groupBox14;
        private Label lblIntervalPrijmoutMin;
        /// <summary>
        /// Shown only when the stored intervals differ. Its visibility decides which text
        /// NacteniPrvkuZFormulare stores as the receive interval.
        /// </summary>
        private TextBox txtIntervalPrijmout;
        private TabPage tbpCrypto;
        private TabPage tabAdresati;
        private GroupBox groupBox5;
        /// <summary>
        /// MultiSelect is off, so at most one item is selected.
        /// </summary>
        private ListView lvwSeznamAdresatu;
        private Button btnAdresatVymazat;
        private Button btnAdresatUpravit;
        private Button btnAdresatPridej;
        private GroupBox grb_myCertificate;
        private Button btn_exportPublicKey;
        private Label lbl_selectedCertificate;
        private Button btn_selectCertificate;
        private TextBox txb_selectedCertificate;
        private GroupBox grb_recipientCertificate;
        /// <summary>
        /// Read-only, with full-row selection and user adding and deleting of rows turned off. Rows
        /// change only through code and through the AddRecipient dialog, which receives this grid.
        /// </summary>
        private DataGridView dgrv_recipients;
        private TextBox txb_DwnArchiveDir;
        private Button btn_DwnArchiveFileExp;
        private Label label5;
        /// <summary>
        /// Enabled only while chbx_ArchiveDelete is checked, and parsed only in that case.
        /// </summary>
        private TextBox txb_ArchiveDeleteDays;

        /// <summary>
        /// Disposes the designer container and its components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, applies layout and text from resources in the current UI culture,
        /// and wires the handlers. It runs before any settings are loaded, so the controls start
        /// from designer values.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OknoNastaveni));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnStorno = new System.Windows.Forms.Button();
            this.btnPouzit = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tbcHlavni = new System.Windows.Forms.TabControl();
            this.tabObecne = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtProxyServerHeslo = new System.Windows.Forms.MaskedTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtProxyServerPort = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.txtProxyServerUzivatelskeJmeno = new System.Windows.Forms.TextBox();
            this.txtProxyServer = new System.Windows.Forms.TextBox();
            this.chbxNastavitProxy = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbtnMistniPripojeni = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtnNastaveniZIE = new System.Windows.Forms.RadioButton();
            this.txtAdresaServeru = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnOveritPripojeni = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIdUzivatele = new System.Windows.Forms.TextBox();
            this.txtHeslo = new System.Windows.Forms.TextBox();
            this.txtUzivJmeno = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbl_zobrazTip_NastaveniVseobec = new System.Windows.Forms.Label();
            this.chbx_zobrazNotifikaci_nastaveniVseobec = new System.Windows.Forms.CheckBox();
            this.lblIntervalPrijmoutMin = new System.Windows.Forms.Label();
            this.txtIntervalPrijmout = new System.Windows.Forms.TextBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblService = new System.Windows.Forms.Label();
            this.chbxNastavitJakoSluzbu = new System.Windows.Forms.CheckBox();
            this.txtIntervalOdeslat = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_jazyk = new System.Windows.Forms.Label();
            this.cmbJazyk = new System.Windows.Forms.ComboBox();
            this.tabOdeslani = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.chbOdeslaniPodslozky = new System.Windows.Forms.CheckBox();
            this.chbxOdeslaniIndexovatArchiv = new System.Windows.Forms.CheckBox();
            this.pbOdeslaniSlozkaArchivaceOK = new System.Windows.Forms.PictureBox();
            this.pbOdeslaniSlozkaArchivaceNO = new System.Windows.Forms.PictureBox();
            this.chbxOdeslaniArchivovat = new System.Windows.Forms.CheckBox();
            this.btnOdeslaniSlozkaArchivace = new System.Windows.Forms.Button();
            this.txtOdeslaniSlozkaArchivace = new System.Windows.Forms.TextBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.btnOdeslaniVyberSlozku = new System.Windows.Forms.Button();
            this.txtOdeslaniSlozkaProOdeslani = new System.Windows.Forms.TextBox();
            this.pbOdeslaniSlozkaOdeslaniOK = new System.Windows.Forms.PictureBox();
            this.pbOdeslaniSlozkaOdeslaniNO = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.tabPrijem = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.grpbx_DownloadArchive = new System.Windows.Forms.GroupBox();
            this.chbx_IsArchiveEnabled = new System.Windows.Forms.CheckBox();
            this.txb_DwnArchiveDir = new System.Windows.Forms.TextBox();
            this.btn_DwnArchiveFileExp = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.chbx_subLab = new System.Windows.Forms.CheckBox();
            this.chbx_subLIS = new System.Windows.Forms.CheckBox();
            this.chbxPrijemUkladaniSouboruDlePripony = new System.Windows.Forms.CheckBox();
            this.pbPrijemSlozkaPrijemOK = new System.Windows.Forms.PictureBox();
            this.pbPrijemSlozkaPrijemNO = new System.Windows.Forms.PictureBox();
            this.chbxPrijemIndexovat = new System.Windows.Forms.CheckBox();
            this.chbxPrijemNevytvaretPodslozku = new System.Windows.Forms.CheckBox();
            this.btnPrijemVyberSlozku = new System.Windows.Forms.Button();
            this.txtPrijemSlozkaPrijem = new System.Windows.Forms.TextBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.btnPrijemPridat = new System.Windows.Forms.Button();
            this.btnPrijemUpravit = new System.Windows.Forms.Button();
            this.btnPrijemSmazat = new System.Windows.Forms.Button();
            this.lvwPrijemPripony = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.chbxPrijemPouzitPriponu = new System.Windows.Forms.CheckBox();
            this.txtPrijemPripony = new System.Windows.Forms.TextBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.tabUpozorneni = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chbxEmailZasilatDorucenky = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.chbxEmailZapnout = new System.Windows.Forms.CheckBox();
            this.txtEmailInterval = new System.Windows.Forms.TextBox();
            this.txtEmailAdresa = new System.Windows.Forms.TextBox();
            this.tabLogy = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pbLogSlozkaLoguOK = new System.Windows.Forms.PictureBox();
            this.pbLogSlozkaLogu = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtLogPocetDnu = new System.Windows.Forms.TextBox();
            this.btnLogVyberSlozku = new System.Windows.Forms.Button();
            this.txtLogSlozkaLogu = new System.Windows.Forms.TextBox();
            this.chbxLogMazatStareSoubory = new System.Windows.Forms.CheckBox();
            this.chbxLogVytvaretLogProvozu = new System.Windows.Forms.CheckBox();
            this.chbxLogVytvaretDebugLog = new System.Windows.Forms.CheckBox();
            this.chbxLogVytvaretLogPripojeni = new System.Windows.Forms.CheckBox();
            this.tabAdresati = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbpCrypto = new System.Windows.Forms.TabPage();
            this.grb_myCertificate = new System.Windows.Forms.GroupBox();
            this.btn_exportPublicKey = new System.Windows.Forms.Button();
            this.lbl_selectedCertificate = new System.Windows.Forms.Label();
            this.btn_selectCertificate = new System.Windows.Forms.Button();
            this.txb_selectedCertificate = new System.Windows.Forms.TextBox();
            this.grb_recipientCertificate = new System.Windows.Forms.GroupBox();
            this.dgrv_recipients = new System.Windows.Forms.DataGridView();
            this.ID_recipient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Key_recipient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hash = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Encrypt_recipient = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btn_deleteRecipient = new System.Windows.Forms.Button();
            this.btn_editRecipient = new System.Windows.Forms.Button();
            this.btn_addRecipient = new System.Windows.Forms.Button();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.lvwSeznamAdresatu = new System.Windows.Forms.ListView();
            this.Jmeno = new System.Windows.Forms.ColumnHeader();
            this.ID = new System.Windows.Forms.ColumnHeader();
            this.CertCn = new System.Windows.Forms.ColumnHeader();
            this.Sign = new System.Windows.Forms.ColumnHeader();
            this.Encrypt = new System.Windows.Forms.ColumnHeader();
            this.btnAdresatVymazat = new System.Windows.Forms.Button();
            this.btnAdresatUpravit = new System.Windows.Forms.Button();
            this.btnAdresatPridej = new System.Windows.Forms.Button();
            this.chbx_ArchiveDelete = new System.Windows.Forms.CheckBox();
            this.txb_ArchiveDeleteDays = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbcHlavni.SuspendLayout();
            this.tabObecne.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.tabOdeslani.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaArchivaceOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaArchivaceNO)).BeginInit();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaOdeslaniOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaOdeslaniNO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabPrijem.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.grpbx_DownloadArchive.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrijemSlozkaPrijemOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrijemSlozkaPrijemNO)).BeginInit();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.tabUpozorneni.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.tabLogy.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogSlozkaLoguOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogSlozkaLogu)).BeginInit();
            this.tabAdresati.SuspendLayout();
            this.tbpCrypto.SuspendLayout();
            this.grb_myCertificate.SuspendLayout();
            this.grb_recipientCertificate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrv_recipients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.SuspendLayout();
            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Gear.png");
            this.imageList1.Images.SetKeyName(1, "upload3.png");
            this.imageList1.Images.SetKeyName(2, "IPML.ICO");
            this.imageList1.Images.SetKeyName(3, "paste.ico");
            this.imageList1.Images.SetKeyName(4, "download2.png");
            this.imageList1.Images.SetKeyName(5, "Users.png");
            this.imageList1.Images.SetKeyName(6, "delete.png");
            this.imageList1.Images.SetKeyName(7, "FloppyDisk.png");
            this.imageList1.Images.SetKeyName(8, "okVelka.png");
            // btnStorno
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.ImageList = this.imageList1;
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.UseVisualStyleBackColor = true;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // btnPouzit
            resources.ApplyResources(this.btnPouzit, "btnPouzit");
            this.btnPouzit.ImageList = this.imageList1;
            this.btnPouzit.Name = "btnPouzit";
            this.btnPouzit.UseVisualStyleBackColor = true;
            this.btnPouzit.Click += new System.EventHandler(this.btnPouzit_Click);
            // btnOk
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ImageList = this.imageList1;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // tbcHlavni
            this.tbcHlavni.Controls.Add(this.tabObecne);
            this.tbcHlavni.Controls.Add(this.tabOdeslani);
            this.tbcHlavni.Controls.Add(this.tabPrijem);
            this.tbcHlavni.Controls.Add(this.tabUpozorneni);
            this.tbcHlavni.Controls.Add(this.tabLogy);
            this.tbcHlavni.Controls.Add(this.tabAdresati);
            this.tbcHlavni.Controls.Add(this.tbpCrypto);
            resources.ApplyResources(this.tbcHlavni, "tbcHlavni");
            this.tbcHlavni.ImageList = this.imageList1;
            this.tbcHlavni.Name = "tbcHlavni";
            this.tbcHlavni.SelectedIndex = 0;
            // tabObecne
            this.tabObecne.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabObecne, "tabObecne");
            this.tabObecne.Controls.Add(this.groupBox1);
            this.tabObecne.Controls.Add(this.groupBox4);
            this.tabObecne.Controls.Add(this.groupBox2);
            this.tabObecne.Controls.Add(this.groupBox3);
            this.tabObecne.Name = "tabObecne";
            // groupBox1
            this.groupBox1.Controls.Add(this.txtProxyServerHeslo);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtProxyServerPort);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.txtProxyServerUzivatelskeJmeno);
            this.groupBox1.Controls.Add(this.txtProxyServer);
            this.groupBox1.Controls.Add(this.chbxNastavitProxy);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // txtProxyServerHeslo
            resources.ApplyResources(this.txtProxyServerHeslo, "txtProxyServerHeslo");
            this.txtProxyServerHeslo.Name = "txtProxyServerHeslo";
            this.txtProxyServerHeslo.PasswordChar = '*';
            this.txtProxyServerHeslo.ReadOnly = true;
            // label12
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // txtProxyServerPort
            resources.ApplyResources(this.txtProxyServerPort, "txtProxyServerPort");
            this.txtProxyServerPort.Name = "txtProxyServerPort";
            this.txtProxyServerPort.ReadOnly = true;
            // label13
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // label11
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // label10
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // pictureBox4
            this.pictureBox4.Image = global::QuaviVel.Konfigurator.Properties.Resources.Network_Map1;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // txtProxyServerUzivatelskeJmeno
            resources.ApplyResources(this.txtProxyServerUzivatelskeJmeno, "txtProxyServerUzivatelskeJmeno");
            this.txtProxyServerUzivatelskeJmeno.Name = "txtProxyServerUzivatelskeJmeno";
            this.txtProxyServerUzivatelskeJmeno.ReadOnly = true;
            // txtProxyServer
            resources.ApplyResources(this.txtProxyServer, "txtProxyServer");
            this.txtProxyServer.Name = "txtProxyServer";
            this.txtProxyServer.ReadOnly = true;
            // chbxNastavitProxy
            resources.ApplyResources(this.chbxNastavitProxy, "chbxNastavitProxy");
            this.chbxNastavitProxy.Name = "chbxNastavitProxy";
            this.chbxNastavitProxy.UseVisualStyleBackColor = true;
            this.chbxNastavitProxy.CheckedChanged += new System.EventHandler(this.chbxNastavitProxy_CheckedChanged);
            // groupBox4
            this.groupBox4.Controls.Add(this.pictureBox5);
            this.groupBox4.Controls.Add(this.pictureBox1);
            this.groupBox4.Controls.Add(this.rbtnMistniPripojeni);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.rbtnNastaveniZIE);
            this.groupBox4.Controls.Add(this.txtAdresaServeru);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // pictureBox5
            this.pictureBox5.Image = global::QuaviVel.Konfigurator.Properties.Resources.VPN;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // pictureBox1
            this.pictureBox1.Image = global::QuaviVel.Konfigurator.Properties.Resources.Network_Internet;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // rbtnMistniPripojeni
            resources.ApplyResources(this.rbtnMistniPripojeni, "rbtnMistniPripojeni");
            this.rbtnMistniPripojeni.Checked = true;
            this.rbtnMistniPripojeni.Name = "rbtnMistniPripojeni";
            this.rbtnMistniPripojeni.TabStop = true;
            this.rbtnMistniPripojeni.UseVisualStyleBackColor = true;
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // rbtnNastaveniZIE
            resources.ApplyResources(this.rbtnNastaveniZIE, "rbtnNastaveniZIE");
            this.rbtnNastaveniZIE.Name = "rbtnNastaveniZIE";
            this.rbtnNastaveniZIE.UseVisualStyleBackColor = true;
            // txtAdresaServeru
            resources.ApplyResources(this.txtAdresaServeru, "txtAdresaServeru");
            this.txtAdresaServeru.Name = "txtAdresaServeru";
            // groupBox2
            this.groupBox2.Controls.Add(this.btnOveritPripojeni);
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtIdUzivatele);
            this.groupBox2.Controls.Add(this.txtHeslo);
            this.groupBox2.Controls.Add(this.txtUzivJmeno);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // btnOveritPripojeni
            resources.ApplyResources(this.btnOveritPripojeni, "btnOveritPripojeni");
            this.btnOveritPripojeni.Name = "btnOveritPripojeni";
            this.btnOveritPripojeni.UseVisualStyleBackColor = true;
            this.btnOveritPripojeni.Click += new System.EventHandler(this.btnOveritPripojeni_Click);
            // pictureBox2
            this.pictureBox2.Image = global::QuaviVel.Konfigurator.Properties.Resources.Users;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // txtIdUzivatele
            resources.ApplyResources(this.txtIdUzivatele, "txtIdUzivatele");
            this.txtIdUzivatele.Name = "txtIdUzivatele";
            // txtHeslo
            resources.ApplyResources(this.txtHeslo, "txtHeslo");
            this.txtHeslo.Name = "txtHeslo";
            // txtUzivJmeno
            resources.ApplyResources(this.txtUzivJmeno, "txtUzivJmeno");
            this.txtUzivJmeno.Name = "txtUzivJmeno";
            // groupBox3
            this.groupBox3.Controls.Add(this.lbl_zobrazTip_NastaveniVseobec);
            this.groupBox3.Controls.Add(this.chbx_zobrazNotifikaci_nastaveniVseobec);
            this.groupBox3.Controls.Add(this.lblIntervalPrijmoutMin);
            this.groupBox3.Controls.Add(this.txtIntervalPrijmout);
            this.groupBox3.Controls.Add(this.pictureBox12);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.lblService);
            this.groupBox3.Controls.Add(this.chbxNastavitJakoSluzbu);
            this.groupBox3.Controls.Add(this.txtIntervalOdeslat);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lbl_jazyk);
            this.groupBox3.Controls.Add(this.cmbJazyk);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // lbl_zobrazTip_NastaveniVseobec
            resources.ApplyResources(this.lbl_zobrazTip_NastaveniVseobec, "lbl_zobrazTip_NastaveniVseobec");
            this.lbl_zobrazTip_NastaveniVseobec.Name = "lbl_zobrazTip_NastaveniVseobec";
            // chbx_zobrazNotifikaci_nastaveniVseobec
            resources.ApplyResources(this.chbx_zobrazNotifikaci_nastaveniVseobec, "chbx_zobrazNotifikaci_nastaveniVseobec");
            this.chbx_zobrazNotifikaci_nastaveniVseobec.Name = "chbx_zobrazNotifikaci_nastaveniVseobec";
            this.chbx_zobrazNotifikaci_nastaveniVseobec.UseVisualStyleBackColor = true;
            this.chbx_zobrazNotifikaci_nastaveniVseobec.CheckedChanged += new System.EventHandler(this.chbx_zobrazNotifikaci_nastaveniVseobec_CheckedChanged);
            // lblIntervalPrijmoutMin
            resources.ApplyResources(this.lblIntervalPrijmoutMin, "lblIntervalPrijmoutMin");
            this.lblIntervalPrijmoutMin.Name = "lblIntervalPrijmoutMin";
            // txtIntervalPrijmout
            resources.ApplyResources(this.txtIntervalPrijmout, "txtIntervalPrijmout");
            this.txtIntervalPrijmout.Name = "txtIntervalPrijmout";
            // pictureBox12
            this.pictureBox12.Image = global::QuaviVel.Konfigurator.Properties.Resources.batfile;
            resources.ApplyResources(this.pictureBox12, "pictureBox12");
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.TabStop = false;
            // label9
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // lblService
            resources.ApplyResources(this.lblService, "lblService");
            this.lblService.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblService.Name = "lblService";
            // chbxNastavitJakoSluzbu
            resources.ApplyResources(this.chbxNastavitJakoSluzbu, "chbxNastavitJakoSluzbu");
            this.chbxNastavitJakoSluzbu.Name = "chbxNastavitJakoSluzbu";
            this.chbxNastavitJakoSluzbu.UseVisualStyleBackColor = true;
            // txtIntervalOdeslat
            resources.ApplyResources(this.txtIntervalOdeslat, "txtIntervalOdeslat");
            this.txtIntervalOdeslat.Name = "txtIntervalOdeslat";
            // label7
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // lbl_jazyk
            resources.ApplyResources(this.lbl_jazyk, "lbl_jazyk");
            this.lbl_jazyk.Name = "lbl_jazyk";
            // cmbJazyk
            resources.ApplyResources(this.cmbJazyk, "cmbJazyk");
            this.cmbJazyk.FormattingEnabled = true;
            this.cmbJazyk.Items.AddRange(new object[] {
            resources.GetString("cmbJazyk.Items"),
            resources.GetString("cmbJazyk.Items1"),
            resources.GetString("cmbJazyk.Items2")});
            this.cmbJazyk.Name = "cmbJazyk";
            this.cmbJazyk.SelectedIndexChanged += new System.EventHandler(this.cmbJazyk_SelectedIndexChanged);
            // tabOdeslani
            this.tabOdeslani.BackColor = System.Drawing.SystemColors.Control;
            this.tabOdeslani.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabOdeslani, "tabOdeslani");
            this.tabOdeslani.Name = "tabOdeslani";
            // groupBox6
            this.groupBox6.Controls.Add(this.groupBox15);
            this.groupBox6.Controls.Add(this.groupBox14);
            this.groupBox6.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // groupBox15
            this.groupBox15.Controls.Add(this.label5);
            this.groupBox15.Controls.Add(this.txb_ArchiveDeleteDays);
            this.groupBox15.Controls.Add(this.chbx_ArchiveDelete);
            this.groupBox15.Controls.Add(this.chbOdeslaniPodslozky);
            this.groupBox15.Controls.Add(this.chbxOdeslaniIndexovatArchiv);
            this.groupBox15.Controls.Add(this.pbOdeslaniSlozkaArchivaceOK);
            this.groupBox15.Controls.Add(this.pbOdeslaniSlozkaArchivaceNO);
            this.groupBox15.Controls.Add(this.chbxOdeslaniArchivovat);
            this.groupBox15.Controls.Add(this.btnOdeslaniSlozkaArchivace);
            this.groupBox15.Controls.Add(this.txtOdeslaniSlozkaArchivace);
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // chbOdeslaniPodslozky
            resources.ApplyResources(this.chbOdeslaniPodslozky, "chbOdeslaniPodslozky");
            this.chbOdeslaniPodslozky.Name = "chbOdeslaniPodslozky";
            this.chbOdeslaniPodslozky.UseVisualStyleBackColor = true;
            // chbxOdeslaniIndexovatArchiv
            resources.ApplyResources(this.chbxOdeslaniIndexovatArchiv, "chbxOdeslaniIndexovatArchiv");
            this.chbxOdeslaniIndexovatArchiv.Name = "chbxOdeslaniIndexovatArchiv";
            this.chbxOdeslaniIndexovatArchiv.UseVisualStyleBackColor = true;
            // pbOdeslaniSlozkaArchivaceOK
            this.pbOdeslaniSlozkaArchivaceOK.Image = global::QuaviVel.Konfigurator.Properties.Resources.preferences;
            resources.ApplyResources(this.pbOdeslaniSlozkaArchivaceOK, "pbOdeslaniSlozkaArchivaceOK");
            this.pbOdeslaniSlozkaArchivaceOK.Name = "pbOdeslaniSlozkaArchivaceOK";
            this.pbOdeslaniSlozkaArchivaceOK.TabStop = false;
            // pbOdeslaniSlozkaArchivaceNO
            this.pbOdeslaniSlozkaArchivaceNO.Image = global::QuaviVel.Konfigurator.Properties.Resources.delete;
            resources.ApplyResources(this.pbOdeslaniSlozkaArchivaceNO, "pbOdeslaniSlozkaArchivaceNO");
            this.pbOdeslaniSlozkaArchivaceNO.Name = "pbOdeslaniSlozkaArchivaceNO";
            this.pbOdeslaniSlozkaArchivaceNO.TabStop = false;
            // chbxOdeslaniArchivovat
            resources.ApplyResources(this.chbxOdeslaniArchivovat, "chbxOdeslaniArchivovat");
            this.chbxOdeslaniArchivovat.Name = "chbxOdeslaniArchivovat";
            this.chbxOdeslaniArchivovat.UseVisualStyleBackColor = true;
            this.chbxOdeslaniArchivovat.CheckedChanged += new System.EventHandler(this.chbxOdeslaniArchivovat_CheckedChanged);
            // btnOdeslaniSlozkaArchivace
            resources.ApplyResources(this.btnOdeslaniSlozkaArchivace, "btnOdeslaniSlozkaArchivace");
            this.btnOdeslaniSlozkaArchivace.Image = global::QuaviVel.Konfigurator.Properties.Resources.Stuffed_Folder;
            this.btnOdeslaniSlozkaArchivace.Name = "btnOdeslaniSlozkaArchivace";
            this.btnOdeslaniSlozkaArchivace.UseVisualStyleBackColor = true;
            this.btnOdeslaniSlozkaArchivace.Click += new System.EventHandler(this.btnOdeslaniSlozkaArchivace_Click);
            // txtOdeslaniSlozkaArchivace
            resources.ApplyResources(this.txtOdeslaniSlozkaArchivace, "txtOdeslaniSlozkaArchivace");
            this.txtOdeslaniSlozkaArchivace.Name = "txtOdeslaniSlozkaArchivace";
            this.txtOdeslaniSlozkaArchivace.ReadOnly = true;
            this.txtOdeslaniSlozkaArchivace.TextChanged += new System.EventHandler(this.txtOdeslaniSlozkaArchivace_TextChanged);
            // groupBox14
            this.groupBox14.Controls.Add(this.btnOdeslaniVyberSlozku);
            this.groupBox14.Controls.Add(this.txtOdeslaniSlozkaProOdeslani);
            this.groupBox14.Controls.Add(this.pbOdeslaniSlozkaOdeslaniOK);
            this.groupBox14.Controls.Add(this.pbOdeslaniSlozkaOdeslaniNO);
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // btnOdeslaniVyberSlozku
            resources.ApplyResources(this.btnOdeslaniVyberSlozku, "btnOdeslaniVyberSlozku");
            this.btnOdeslaniVyberSlozku.Image = global::QuaviVel.Konfigurator.Properties.Resources.Stuffed_Folder;
            this.btnOdeslaniVyberSlozku.Name = "btnOdeslaniVyberSlozku";
            this.btnOdeslaniVyberSlozku.UseVisualStyleBackColor = true;
            this.btnOdeslaniVyberSlozku.Click += new System.EventHandler(this.btnOdeslaniVyberSlozku_Click);
            // txtOdeslaniSlozkaProOdeslani
            resources.ApplyResources(this.txtOdeslaniSlozkaProOdeslani, "txtOdeslaniSlozkaProOdeslani");
            this.txtOdeslaniSlozkaProOdeslani.Name = "txtOdeslaniSlozkaProOdeslani";
            this.txtOdeslaniSlozkaProOdeslani.TextChanged += new System.EventHandler(this.txtOdeslaniSlozkaProOdeslani_TextChanged);
            // pbOdeslaniSlozkaOdeslaniOK
            this.pbOdeslaniSlozkaOdeslaniOK.Image = global::QuaviVel.Konfigurator.Properties.Resources.preferences;
            resources.ApplyResources(this.pbOdeslaniSlozkaOdeslaniOK, "pbOdeslaniSlozkaOdeslaniOK");
            this.pbOdeslaniSlozkaOdeslaniOK.Name = "pbOdeslaniSlozkaOdeslaniOK";
            this.pbOdeslaniSlozkaOdeslaniOK.TabStop = false;
            // pbOdeslaniSlozkaOdeslaniNO
            this.pbOdeslaniSlozkaOdeslaniNO.Image = global::QuaviVel.Konfigurator.Properties.Resources.delete;
            resources.ApplyResources(this.pbOdeslaniSlozkaOdeslaniNO, "pbOdeslaniSlozkaOdeslaniNO");
            this.pbOdeslaniSlozkaOdeslaniNO.Name = "pbOdeslaniSlozkaOdeslaniNO";
            this.pbOdeslaniSlozkaOdeslaniNO.TabStop = false;
            // pictureBox3
            this.pictureBox3.Image = global::QuaviVel.Konfigurator.Properties.Resources.upload3;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // tabPrijem
            this.tabPrijem.BackColor = System.Drawing.SystemColors.Control;
            this.tabPrijem.Controls.Add(this.groupBox7);
            resources.ApplyResources(this.tabPrijem, "tabPrijem");
            this.tabPrijem.Name = "tabPrijem";
            // groupBox7
            this.groupBox7.Controls.Add(this.grpbx_DownloadArchive);
            this.groupBox7.Controls.Add(this.groupBox13);
            this.groupBox7.Controls.Add(this.groupBox11);
            this.groupBox7.Controls.Add(this.pictureBox6);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // grpbx_DownloadArchive
            this.grpbx_DownloadArchive.Controls.Add(this.chbx_IsArchiveEnabled);
            this.grpbx_DownloadArchive.Controls.Add(this.txb_DwnArchiveDir);
            this.grpbx_DownloadArchive.Controls.Add(this.btn_DwnArchiveFileExp);
            resources.ApplyResources(this.grpbx_DownloadArchive, "grpbx_DownloadArchive");
            this.grpbx_DownloadArchive.Name = "grpbx_DownloadArchive";
            this.grpbx_DownloadArchive.TabStop = false;
            // chbx_IsArchiveEnabled
            resources.ApplyResources(this.chbx_IsArchiveEnabled, "chbx_IsArchiveEnabled");
            this.chbx_IsArchiveEnabled.Name = "chbx_IsArchiveEnabled";
            this.chbx_IsArchiveEnabled.UseVisualStyleBackColor = true;
            this.chbx_IsArchiveEnabled.CheckedChanged += new System.EventHandler(this.chbx_IsArchiveEnabled_CheckedChanged);
            // txb_DwnArchiveDir
            resources.ApplyResources(this.txb_DwnArchiveDir, "txb_DwnArchiveDir");
            this.txb_DwnArchiveDir.Name = "txb_DwnArchiveDir";
            // btn_DwnArchiveFileExp
            resources.ApplyResources(this.btn_DwnArchiveFileExp, "btn_DwnArchiveFileExp");
            this.btn_DwnArchiveFileExp.Image = global::QuaviVel.Konfigurator.Properties.Resources.Stuffed_Folder;
            this.btn_DwnArchiveFileExp.Name = "btn_DwnArchiveFileExp";
            this.btn_DwnArchiveFileExp.UseVisualStyleBackColor = true;
            this.btn_DwnArchiveFileExp.Click += new System.EventHandler(this.btn_DwnArchiveFileExp_Click);
            // groupBox13
            this.groupBox13.Controls.Add(this.chbx_subLab);
            this.groupBox13.Controls.Add(this.chbx_subLIS);
            this.groupBox13.Controls.Add(this.chbxPrijemUkladaniSouboruDlePripony);
            this.groupBox13.Controls.Add(this.pbPrijemSlozkaPrijemOK);
            this.groupBox13.Controls.Add(this.pbPrijemSlozkaPrijemNO);
            this.groupBox13.Controls.Add(this.chbxPrijemIndexovat);
            this.groupBox13.Controls.Add(this.chbxPrijemNevytvaretPodslozku);
            this.groupBox13.Controls.Add(this.btnPrijemVyberSlozku);
            this.groupBox13.Controls.Add(this.txtPrijemSlozkaPrijem);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // chbx_subLab
            resources.ApplyResources(this.chbx_subLab, "chbx_subLab");
            this.chbx_subLab.Name = "chbx_subLab";
            this.chbx_subLab.UseVisualStyleBackColor = true;
            this.chbx_subLab.CheckedChanged += new System.EventHandler(this.chbx_subLab_CheckedChanged);
            // chbx_subLIS
            resources.ApplyResources(this.chbx_subLIS, "chbx_subLIS");
            this.chbx_subLIS.Name = "chbx_subLIS";
            this.chbx_subLIS.UseVisualStyleBackColor = true;
            this.chbx_subLIS.CheckedChanged += new System.EventHandler(this.chbx_subLIS_CheckedChanged);
            // chbxPrijemUkladaniSouboruDlePripony
            resources.ApplyResources(this.chbxPrijemUkladaniSouboruDlePripony, "chbxPrijemUkladaniSouboruDlePripony");
            this.chbxPrijemUkladaniSouboruDlePripony.Name = "chbxPrijemUkladaniSouboruDlePripony";
            this.chbxPrijemUkladaniSouboruDlePripony.UseVisualStyleBackColor = true;
            // pbPrijemSlozkaPrijemOK
            this.pbPrijemSlozkaPrijemOK.Image = global::QuaviVel.Konfigurator.Properties.Resources.preferences;
            resources.ApplyResources(this.pbPrijemSlozkaPrijemOK, "pbPrijemSlozkaPrijemOK");
            this.pbPrijemSlozkaPrijemOK.Name = "pbPrijemSlozkaPrijemOK";
            this.pbPrijemSlozkaPrijemOK.TabStop = false;
            // pbPrijemSlozkaPrijemNO
            this.pbPrijemSlozkaPrijemNO.Image = global::QuaviVel.Konfigurator.Properties.Resources.delete;
            resources.ApplyResources(this.pbPrijemSlozkaPrijemNO, "pbPrijemSlozkaPrijemNO");
            this.pbPrijemSlozkaPrijemNO.Name = "pbPrijemSlozkaPrijemNO";
            this.pbPrijemSlozkaPrijemNO.TabStop = false;
            // chbxPrijemIndexovat
            resources.ApplyResources(this.chbxPrijemIndexovat, "chbxPrijemIndexovat");
            this.chbxPrijemIndexovat.Name = "chbxPrijemIndexovat";
            this.chbxPrijemIndexovat.UseVisualStyleBackColor = true;
            // chbxPrijemNevytvaretPodslozku
            resources.ApplyResources(this.chbxPrijemNevytvaretPodslozku, "chbxPrijemNevytvaretPodslozku");
            this.chbxPrijemNevytvaretPodslozku.Name = "chbxPrijemNevytvaretPodslozku";
            this.chbxPrijemNevytvaretPodslozku.UseVisualStyleBackColor = true;
            // btnPrijemVyberSlozku
            resources.ApplyResources(this.btnPrijemVyberSlozku, "btnPrijemVyberSlozku");
            this.btnPrijemVyberSlozku.Image = global::QuaviVel.Konfigurator.Properties.Resources.Stuffed_Folder;
            this.btnPrijemVyberSlozku.Name = "btnPrijemVyberSlozku";
            this.btnPrijemVyberSlozku.UseVisualStyleBackColor = true;
            this.btnPrijemVyberSlozku.Click += new System.EventHandler(this.btnPrijemVyberSlozku_Click);
            // txtPrijemSlozkaPrijem
            resources.ApplyResources(this.txtPrijemSlozkaPrijem, "txtPrijemSlozkaPrijem");
            this.txtPrijemSlozkaPrijem.Name = "txtPrijemSlozkaPrijem";
            this.txtPrijemSlozkaPrijem.TextChanged += new System.EventHandler(this.txtPrijemSlozkaPrijem_TextChanged);
            // groupBox11
            this.groupBox11.Controls.Add(this.btnPrijemPridat);
            this.groupBox11.Controls.Add(this.btnPrijemUpravit);
            this.groupBox11.Controls.Add(this.btnPrijemSmazat);
            this.groupBox11.Controls.Add(this.lvwPrijemPripony);
            this.groupBox11.Controls.Add(this.chbxPrijemPouzitPriponu);
            this.groupBox11.Controls.Add(this.txtPrijemPripony);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // btnPrijemPridat
            resources.ApplyResources(this.btnPrijemPridat, "btnPrijemPridat");
            this.btnPrijemPridat.Name = "btnPrijemPridat";
            this.btnPrijemPridat.UseVisualStyleBackColor = true;
            this.btnPrijemPridat.Click += new System.EventHandler(this.btnPrijemPridat_Click);
            // btnPrijemUpravit
            resources.ApplyResources(this.btnPrijemUpravit, "btnPrijemUpravit");
            this.btnPrijemUpravit.Name = "btnPrijemUpravit";
            this.btnPrijemUpravit.UseVisualStyleBackColor = true;
            this.btnPrijemUpravit.Click += new System.EventHandler(this.btnPrijemUpravit_Click);
            // btnPrijemSmazat
            resources.ApplyResources(this.btnPrijemSmazat, "btnPrijemSmazat");
            this.btnPrijemSmazat.Name = "btnPrijemSmazat";
            this.btnPrijemSmazat.UseVisualStyleBackColor = true;
            this.btnPrijemSmazat.Click += new System.EventHandler(this.btnPrijemSmazat_Click);
            // lvwPrijemPripony
            this.lvwPrijemPripony.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwPrijemPripony.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.lvwPrijemPripony, "lvwPrijemPripony");
            this.lvwPrijemPripony.FullRowSelect = true;
            this.lvwPrijemPripony.GridLines = true;
            this.lvwPrijemPripony.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwPrijemPripony.HideSelection = false;
            this.lvwPrijemPripony.Name = "lvwPrijemPripony";
            this.lvwPrijemPripony.UseCompatibleStateImageBehavior = false;
            this.lvwPrijemPripony.View = System.Windows.Forms.View.Details;
            // columnHeader1
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // chbxPrijemPouzitPriponu
            resources.ApplyResources(this.chbxPrijemPouzitPriponu, "chbxPrijemPouzitPriponu");
            this.chbxPrijemPouzitPriponu.Name = "chbxPrijemPouzitPriponu";
            this.chbxPrijemPouzitPriponu.UseVisualStyleBackColor = true;
            this.chbxPrijemPouzitPriponu.CheckedChanged += new System.EventHandler(this.chbxPrijemPouzitPriponu_CheckedChanged);
            // txtPrijemPripony
            resources.ApplyResources(this.txtPrijemPripony, "txtPrijemPripony");
            this.txtPrijemPripony.Name = "txtPrijemPripony";
            this.txtPrijemPripony.ReadOnly = true;
            // pictureBox6
            this.pictureBox6.Image = global::QuaviVel.Konfigurator.Properties.Resources.download2;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // tabUpozorneni
            this.tabUpozorneni.BackColor = System.Drawing.SystemColors.Control;
            this.tabUpozorneni.Controls.Add(this.groupBox8);
            resources.ApplyResources(this.tabUpozorneni, "tabUpozorneni");
            this.tabUpozorneni.Name = "tabUpozorneni";
            // groupBox8
            this.groupBox8.Controls.Add(this.chbxEmailZasilatDorucenky);
            this.groupBox8.Controls.Add(this.label8);
            this.groupBox8.Controls.Add(this.label18);
            this.groupBox8.Controls.Add(this.label14);
            this.groupBox8.Controls.Add(this.pictureBox7);
            this.groupBox8.Controls.Add(this.chbxEmailZapnout);
            this.groupBox8.Controls.Add(this.txtEmailInterval);
            this.groupBox8.Controls.Add(this.txtEmailAdresa);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // chbxEmailZasilatDorucenky
            resources.ApplyResources(this.chbxEmailZasilatDorucenky, "chbxEmailZasilatDorucenky");
            this.chbxEmailZasilatDorucenky.Name = "chbxEmailZasilatDorucenky";
            this.chbxEmailZasilatDorucenky.UseVisualStyleBackColor = true;
            // label8
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // label18
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // label14
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // pictureBox7
            this.pictureBox7.Image = global::QuaviVel.Konfigurator.Properties.Resources.mail1;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // chbxEmailZapnout
            resources.ApplyResources(this.chbxEmailZapnout, "chbxEmailZapnout");
            this.chbxEmailZapnout.Name = "chbxEmailZapnout";
            this.chbxEmailZapnout.UseVisualStyleBackColor = true;
            this.chbxEmailZapnout.CheckedChanged += new System.EventHandler(this.chbxEmailZapnout_CheckedChanged);
            // txtEmailInterval
            resources.ApplyResources(this.txtEmailInterval, "txtEmailInterval");
            this.txtEmailInterval.Name = "txtEmailInterval";
            this.txtEmailInterval.ReadOnly = true;
            // txtEmailAdresa
            resources.ApplyResources(this.txtEmailAdresa, "txtEmailAdresa");
            this.txtEmailAdresa.Name = "txtEmailAdresa";
            this.txtEmailAdresa.ReadOnly = true;
            // tabLogy
            this.tabLogy.BackColor = System.Drawing.SystemColors.Control;
            this.tabLogy.Controls.Add(this.groupBox12);
            resources.ApplyResources(this.tabLogy, "tabLogy");
            this.tabLogy.Name = "tabLogy";
            // groupBox12
            this.groupBox12.Controls.Add(this.pictureBox8);
            this.groupBox12.Controls.Add(this.pictureBox9);
            this.groupBox12.Controls.Add(this.groupBox9);
            this.groupBox12.Controls.Add(this.chbxLogVytvaretLogProvozu);
            this.groupBox12.Controls.Add(this.chbxLogVytvaretDebugLog);
            this.groupBox12.Controls.Add(this.chbxLogVytvaretLogPripojeni);
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // pictureBox8
            this.pictureBox8.Image = global::QuaviVel.Konfigurator.Properties.Resources.paste;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // pictureBox9
            this.pictureBox9.Image = global::QuaviVel.Konfigurator.Properties.Resources.Warning;
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // groupBox9
            this.groupBox9.Controls.Add(this.pbLogSlozkaLoguOK);
            this.groupBox9.Controls.Add(this.pbLogSlozkaLogu);
            this.groupBox9.Controls.Add(this.label6);
            this.groupBox9.Controls.Add(this.txtLogPocetDnu);
            this.groupBox9.Controls.Add(this.btnLogVyberSlozku);
            this.groupBox9.Controls.Add(this.txtLogSlozkaLogu);
            this.groupBox9.Controls.Add(this.chbxLogMazatStareSoubory);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // pbLogSlozkaLoguOK
            this.pbLogSlozkaLoguOK.Image = global::QuaviVel.Konfigurator.Properties.Resources.preferences;
            resources.ApplyResources(this.pbLogSlozkaLoguOK, "pbLogSlozkaLoguOK");
            this.pbLogSlozkaLoguOK.Name = "pbLogSlozkaLoguOK";
            this.pbLogSlozkaLoguOK.TabStop = false;
            // pbLogSlozkaLogu
            this.pbLogSlozkaLogu.Image = global::QuaviVel.Konfigurator.Properties.Resources.delete;
            resources.ApplyResources(this.pbLogSlozkaLogu, "pbLogSlozkaLogu");
            this.pbLogSlozkaLogu.Name = "pbLogSlozkaLogu";
            this.pbLogSlozkaLogu.TabStop = false;
            // label6
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // txtLogPocetDnu
            resources.ApplyResources(this.txtLogPocetDnu, "txtLogPocetDnu");
            this.txtLogPocetDnu.Name = "txtLogPocetDnu";
            this.txtLogPocetDnu.ReadOnly = true;
            // btnLogVyberSlozku
            resources.ApplyResources(this.btnLogVyberSlozku, "btnLogVyberSlozku");
            this.btnLogVyberSlozku.Image = global::QuaviVel.Konfigurator.Properties.Resources.Stuffed_Folder;
            this.btnLogVyberSlozku.Name = "btnLogVyberSlozku";
            this.btnLogVyberSlozku.UseVisualStyleBackColor = true;
            this.btnLogVyberSlozku.Click += new System.EventHandler(this.btnLogVyberSlozku_Click);
            // txtLogSlozkaLogu
            resources.ApplyResources(this.txtLogSlozkaLogu, "txtLogSlozkaLogu");
            this.txtLogSlozkaLogu.Name = "txtLogSlozkaLogu";
            this.txtLogSlozkaLogu.ReadOnly = true;
            this.txtLogSlozkaLogu.TextChanged += new System.EventHandler(this.txtLogSlozkaLogu_TextChanged);
            // chbxLogMazatStareSoubory
            resources.ApplyResources(this.chbxLogMazatStareSoubory, "chbxLogMazatStareSoubory");
            this.chbxLogMazatStareSoubory.Name = "chbxLogMazatStareSoubory";
            this.chbxLogMazatStareSoubory.UseVisualStyleBackColor = true;
            this.chbxLogMazatStareSoubory.CheckedChanged += new System.EventHandler(this.chbxLogMazatStareSoubory_CheckedChanged);
            // chbxLogVytvaretLogProvozu
            resources.ApplyResources(this.chbxLogVytvaretLogProvozu, "chbxLogVytvaretLogProvozu");
            this.chbxLogVytvaretLogProvozu.Name = "chbxLogVytvaretLogProvozu";
            this.chbxLogVytvaretLogProvozu.UseVisualStyleBackColor = true;
            this.chbxLogVytvaretLogProvozu.CheckedChanged += new System.EventHandler(this.chbxLogVytvaretLogProvozu_CheckedChanged);
            // chbxLogVytvaretDebugLog
            resources.ApplyResources(this.chbxLogVytvaretDebugLog, "chbxLogVytvaretDebugLog");
            this.chbxLogVytvaretDebugLog.Name = "chbxLogVytvaretDebugLog";
            this.chbxLogVytvaretDebugLog.UseVisualStyleBackColor = true;
            this.chbxLogVytvaretDebugLog.CheckedChanged += new System.EventHandler(this.chbxLogVytvaretDebugLog_CheckedChanged);
            // chbxLogVytvaretLogPripojeni
            resources.ApplyResources(this.chbxLogVytvaretLogPripojeni, "chbxLogVytvaretLogPripojeni");
            this.chbxLogVytvaretLogPripojeni.Name = "chbxLogVytvaretLogPripojeni";
            this.chbxLogVytvaretLogPripojeni.UseVisualStyleBackColor = true;
            this.chbxLogVytvaretLogPripojeni.CheckedChanged += new System.EventHandler(this.chbxLogVytvaretLogPripojeni_CheckedChanged);
            // tabAdresati
            this.tabAdresati.BackColor = System.Drawing.SystemColors.Control;
            this.tabAdresati.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.tabAdresati, "tabAdresati");
            this.tabAdresati.Name = "tabAdresati";
            // groupBox5
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // tbpCrypto
            this.tbpCrypto.Controls.Add(this.grb_myCertificate);
            this.tbpCrypto.Controls.Add(this.grb_recipientCertificate);
            resources.ApplyResources(this.tbpCrypto, "tbpCrypto");
            this.tbpCrypto.Name = "tbpCrypto";
            this.tbpCrypto.UseVisualStyleBackColor = true;
            // grb_myCertificate
            this.grb_myCertificate.Controls.Add(this.btn_exportPublicKey);
            this.grb_myCertificate.Controls.Add(this.lbl_selectedCertificate);
            this.grb_myCertificate.Controls.Add(this.btn_selectCertificate);
            this.grb_myCertificate.Controls.Add(this.txb_selectedCertificate);
            resources.ApplyResources(this.grb_myCertificate, "grb_myCertificate");
            this.grb_myCertificate.Name = "grb_myCertificate";
            this.grb_myCertificate.TabStop = false;
            // btn_exportPublicKey
            resources.ApplyResources(this.btn_exportPublicKey, "btn_exportPublicKey");
            this.btn_exportPublicKey.Name = "btn_exportPublicKey";
            this.btn_exportPublicKey.UseVisualStyleBackColor = true;
            this.btn_exportPublicKey.Click += new System.EventHandler(this.btn_exportPublicKey_Click);
            // lbl_selectedCertificate
            resources.ApplyResources(this.lbl_selectedCertificate, "lbl_selectedCertificate");
            this.lbl_selectedCertificate.Name = "lbl_selectedCertificate";
            // btn_selectCertificate
            resources.ApplyResources(this.btn_selectCertificate, "btn_selectCertificate");
            this.btn_selectCertificate.Name = "btn_selectCertificate";
            this.btn_selectCertificate.UseVisualStyleBackColor = true;
            this.btn_selectCertificate.Click += new System.EventHandler(this.btn_selectCertificate_Click);
            // txb_selectedCertificate
            resources.ApplyResources(this.txb_selectedCertificate, "txb_selectedCertificate");
            this.txb_selectedCertificate.Name = "txb_selectedCertificate";
            this.txb_selectedCertificate.ReadOnly = true;
            // grb_recipientCertificate
            this.grb_recipientCertificate.Controls.Add(this.dgrv_recipients);
            this.grb_recipientCertificate.Controls.Add(this.btn_deleteRecipient);
            this.grb_recipientCertificate.Controls.Add(this.btn_editRecipient);
            this.grb_recipientCertificate.Controls.Add(this.btn_addRecipient);
            resources.ApplyResources(this.grb_recipientCertificate, "grb_recipientCertificate");
            this.grb_recipientCertificate.Name = "grb_recipientCertificate";
            this.grb_recipientCertificate.TabStop = false;
            // dgrv_recipients
            this.dgrv_recipients.AllowUserToAddRows = false;
            this.dgrv_recipients.AllowUserToDeleteRows = false;
            this.dgrv_recipients.AllowUserToResizeRows = false;
            this.dgrv_recipients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgrv_recipients.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgrv_recipients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrv_recipients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID_recipient,
            this.Key_recipient,
            this.Hash,
            this.Encrypt_recipient});
            resources.ApplyResources(this.dgrv_recipients, "dgrv_recipients");
            this.dgrv_recipients.Name = "dgrv_recipients";
            this.dgrv_recipients.ReadOnly = true;
            this.dgrv_recipients.RowHeadersVisible = false;
            this.dgrv_recipients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgrv_recipients.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrv_recipients_CellContentClick);
            // ID_recipient
            this.ID_recipient.FillWeight = 111.9289F;
            resources.ApplyResources(this.ID_recipient, "ID_recipient");
            this.ID_recipient.Name = "ID_recipient";
            this.ID_recipient.ReadOnly = true;
            // Key_recipient
            this.Key_recipient.FillWeight = 111.9289F;
            resources.ApplyResources(this.Key_recipient, "Key_recipient");
            this.Key_recipient.Name = "Key_recipient";
            this.Key_recipient.ReadOnly = true;
            // Hash
            resources.ApplyResources(this.Hash, "Hash");
            this.Hash.Name = "Hash";
            this.Hash.ReadOnly = true;
            // Encrypt_recipient
            this.Encrypt_recipient.FalseValue = "";
            this.Encrypt_recipient.FillWeight = 76.14214F;
            resources.ApplyResources(this.Encrypt_recipient, "Encrypt_recipient");
            this.Encrypt_recipient.Name = "Encrypt_recipient";
            this.Encrypt_recipient.ReadOnly = true;
            this.Encrypt_recipient.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Encrypt_recipient.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Encrypt_recipient.TrueValue = "";
            // btn_deleteRecipient
            resources.ApplyResources(this.btn_deleteRecipient, "btn_deleteRecipient");
            this.btn_deleteRecipient.Name = "btn_deleteRecipient";
            this.btn_deleteRecipient.UseVisualStyleBackColor = true;
            this.btn_deleteRecipient.Click += new System.EventHandler(this.btn_deleteRecipient_Click);
            // btn_editRecipient
            resources.ApplyResources(this.btn_editRecipient, "btn_editRecipient");
            this.btn_editRecipient.Name = "btn_editRecipient";
            this.btn_editRecipient.UseVisualStyleBackColor = true;
            this.btn_editRecipient.Click += new System.EventHandler(this.btn_editRecipient_Click);
            // btn_addRecipient
            resources.ApplyResources(this.btn_addRecipient, "btn_addRecipient");
            this.btn_addRecipient.Name = "btn_addRecipient";
            this.btn_addRecipient.UseVisualStyleBackColor = true;
            this.btn_addRecipient.Click += new System.EventHandler(this.btn_addRecipient_Click);
            // pictureBox10
            this.pictureBox10.Image = global::QuaviVel.Konfigurator.Properties.Resources.Settings;
            resources.ApplyResources(this.pictureBox10, "pictureBox10");
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.TabStop = false;
            // lvwSeznamAdresatu
            this.lvwSeznamAdresatu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lvwSeznamAdresatu, "lvwSeznamAdresatu");
            this.lvwSeznamAdresatu.FullRowSelect = true;
            this.lvwSeznamAdresatu.GridLines = true;
            this.lvwSeznamAdresatu.MultiSelect = false;
            this.lvwSeznamAdresatu.Name = "lvwSeznamAdresatu";
            this.lvwSeznamAdresatu.UseCompatibleStateImageBehavior = false;
            this.lvwSeznamAdresatu.View = System.Windows.Forms.View.Details;
            // Jmeno, ID, CertCn, Sign, Encrypt
            resources.ApplyResources(this.Jmeno, "Jmeno");
            resources.ApplyResources(this.ID, "ID");
            resources.ApplyResources(this.CertCn, "CertCn");
            resources.ApplyResources(this.Sign, "Sign");
            resources.ApplyResources(this.Encrypt, "Encrypt");
            // btnAdresatVymazat
            resources.ApplyResources(this.btnAdresatVymazat, "btnAdresatVymazat");
            this.btnAdresatVymazat.Name = "btnAdresatVymazat";
            this.btnAdresatVymazat.UseVisualStyleBackColor = true;
            // btnAdresatUpravit
            resources.ApplyResources(this.btnAdresatUpravit, "btnAdresatUpravit");
            this.btnAdresatUpravit.Name = "btnAdresatUpravit";
            this.btnAdresatUpravit.UseVisualStyleBackColor = true;
            // btnAdresatPridej
            resources.ApplyResources(this.btnAdresatPridej, "btnAdresatPridej");
            this.btnAdresatPridej.Name = "btnAdresatPridej";
            this.btnAdresatPridej.UseVisualStyleBackColor = true;
            // chbx_ArchiveDelete
            resources.ApplyResources(this.chbx_ArchiveDelete, "chbx_ArchiveDelete");
            this.chbx_ArchiveDelete.Name = "chbx_ArchiveDelete";
            this.chbx_ArchiveDelete.UseVisualStyleBackColor = true;
            this.chbx_ArchiveDelete.CheckedChanged += new System.EventHandler(this.chbx_ArchiveDelete_CheckedChanged);
            // txb_ArchiveDeleteDays
            resources.ApplyResources(this.txb_ArchiveDeleteDays, "txb_ArchiveDeleteDays");
            this.txb_ArchiveDeleteDays.Name = "txb_ArchiveDeleteDays";
            // label5
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // OknoNastaveni
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbcHlavni);
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.btnPouzit);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "OknoNastaveni";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.OknoNastaveni_Load);
            this.tbcHlavni.ResumeLayout(false);
            this.tabObecne.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.tabOdeslani.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaArchivaceOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaArchivaceNO)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaOdeslaniOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOdeslaniSlozkaOdeslaniNO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabPrijem.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.grpbx_DownloadArchive.ResumeLayout(false);
            this.grpbx_DownloadArchive.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrijemSlozkaPrijemOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrijemSlozkaPrijemNO)).EndInit();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.tabUpozorneni.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.tabLogy.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogSlozkaLoguOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogSlozkaLogu)).EndInit();
            this.tabAdresati.ResumeLayout(false);
            this.tbpCrypto.ResumeLayout(false);
            this.grb_myCertificate.ResumeLayout(false);
            this.grb_myCertificate.PerformLayout();
            this.grb_recipientCertificate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrv_recipients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
