using System;
using System.Windows.Forms;

namespace QuaviVel.Konfigurator
{
    public partial class Adresat : Form
    {
        /// <summary>
        /// Konstruktor formuláře.
        /// </summary>
        public Adresat()
        {
            this.InitializeComponent();
            this.Text = "MediDat klient - Adresát";
        }

        /// <summary>
        /// Konstruktor formuláře.
        /// </summary>
        /// <param name="strJmeno">Název příjemce.</param>
        /// <param name="strId">Číslo schránky pří´jemce z registru úřadu vlády.</param>
        /// <param name="strCertSn">Identifikátor certifikátu - sériové číslo nebo UID pro ADIS.</param>
        /// <param name="strSign">Druh a délka podpisu: rsa2048.</param>
        /// <param name="strEncrypt">Druh a délka šifrování: aes256+rsa2048.</param>
        public Adresat(string strJmeno, string strId, string strCertSn, string strSign, string strEncrypt)
        {
            // The values go only into the text boxes; the properties stay empty until a save
            // copies them back.
            this.InitializeComponent();
            this.txtAdresatCertSn.Text = strCertSn;
            this.txtAdresatEncrypt.Text = strEncrypt;
            this.txtAdresatId.Text = strId;
            this.txtAdresatJmeno.Text = strJmeno;
            this.txtAdresatSign.Text = strSign;
        }

        private void Adresát_Load(object sender, EventArgs e)
        {
        }

        private void btnUlozit_Click(object sender, EventArgs e)
        {
            // Name and ID are required, and whitespace alone counts as empty; the other three
            // fields may stay blank.
            if (this.txtAdresatJmeno.Text.Trim() == string.Empty || this.txtAdresatId.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Pro uložení příjemce musí bt vyplněna pole jméno a ID!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Values are stored untrimmed. Neither button sets DialogResult, so a caller sees a
            // save only as Jmeno no longer being empty.
            this.certSn = this.txtAdresatCertSn.Text;
            this.encrypt = this.txtAdresatEncrypt.Text;
            this.id = this.txtAdresatId.Text;
            this.jmeno = this.txtAdresatJmeno.Text;
            this.sign = this.txtAdresatSign.Text;
            this.Close();
        }

        private void btnStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
