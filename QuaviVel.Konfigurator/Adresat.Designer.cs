using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuaviVel.Konfigurator.Properties;
namespace QuaviVel.Konfigurator
{
    partial class Adresat : Form
    {
        /// <summary>
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">hodnota true, když by se měly spravované prostředky odstranit; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře Windows Form

        /// <summary>
        /// Metoda vyžadovaná pro Designer – neupravovat
        /// jejím obsahem není editor v kódu.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Adresat));
            this.txtAdresatJmeno = new System.Windows.Forms.TextBox();
            this.txtAdresatId = new System.Windows.Forms.TextBox();
            this.txtAdresatCertSn = new System.Windows.Forms.TextBox();
            this.txtAdresatSign = new System.Windows.Forms.TextBox();
            this.txtAdresatEncrypt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnStorno = new System.Windows.Forms.Button();
            this.btnUlozit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAdresatJmeno
            // 
            resources.ApplyResources(this.txtAdresatJmeno, "txtAdresatJmeno");
            this.txtAdresatJmeno.Name = "txtAdresatJmeno";
            // 
            // txtAdresatId
            // 
            resources.ApplyResources(this.txtAdresatId, "txtAdresatId");
            this.txtAdresatId.Name = "txtAdresatId";
            // 
            // txtAdresatCertSn
            // 
            resources.ApplyResources(this.txtAdresatCertSn, "txtAdresatCertSn");
            this.txtAdresatCertSn.Name = "txtAdresatCertSn";
            // 
            // txtAdresatSign
            // 
            resources.ApplyResources(this.txtAdresatSign, "txtAdresatSign");
            this.txtAdresatSign.Name = "txtAdresatSign";
            // 
            // txtAdresatEncrypt
            // 
            resources.ApplyResources(this.txtAdresatEncrypt, "txtAdresatEncrypt");
            this.txtAdresatEncrypt.Name = "txtAdresatEncrypt";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::QuaviVel.Konfigurator.Properties.Resources.adresar;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Image = global::QuaviVel.Konfigurator.Properties.Resources.delete;
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.UseVisualStyleBackColor = true;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnUlozit
            // 
            resources.ApplyResources(this.btnUlozit, "btnUlozit");
            this.btnUlozit.Image = global::QuaviVel.Konfigurator.Properties.Resources.FloppyDisk;
            this.btnUlozit.Name = "btnUlozit";
            this.btnUlozit.UseVisualStyleBackColor = true;
            this.btnUlozit.Click += new System.EventHandler(this.btnUlozit_Click);
            // 
            // Adresat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.btnUlozit);
            this.Controls.Add(this.txtAdresatEncrypt);
            this.Controls.Add(this.txtAdresatSign);
            this.Controls.Add(this.txtAdresatCertSn);
            this.Controls.Add(this.txtAdresatId);
            this.Controls.Add(this.txtAdresatJmeno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Adresat";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.Adresát_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public string Jmeno
        {
            get
            {
                return this.jmeno;
            }

            set
            {
                jmeno = value;
            }
        }

        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                id = value;
            }
        }

        public string CertSn
        {
            get
            {
                return this.certSn;
            }

            set
            {
                this.certSn = value;
            }
        }

        public string Sign
        {
            get
            {
                return this.sign;
            }

            set
            {
                this.sign = value;
            }
        }

        public string Encrypt
        {
            get
            {
                return this.encrypt;
            }

            set
            {
                this.encrypt = value;
            }
        }

        private System.Windows.Forms.TextBox txtAdresatJmeno;
        private System.Windows.Forms.TextBox txtAdresatId;
        private System.Windows.Forms.TextBox txtAdresatCertSn;
        private System.Windows.Forms.TextBox txtAdresatSign;
        private System.Windows.Forms.TextBox txtAdresatEncrypt;
        private System.Windows.Forms.Button btnUlozit;
        private System.Windows.Forms.Button btnStorno;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private string jmeno = String.Empty;
        private string id = String.Empty;
        private string certSn = String.Empty;
        private string sign = String.Empty;
        private string encrypt = String.Empty;
    }
}
