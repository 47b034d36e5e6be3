/*
 * Builds in code a small dialog that edits the grid it is given directly. In add mode, Uložit
 * appends a row of ID, serial number and thumbprint. In edit mode, the three fields are filled
 * from the first selected row and written back to it. The grid's first three columns are taken to
 * be these three values in that order.
 */
using System;
using System.Windows.Forms;

namespace QuaviVel.Konfigurator
{
    /// <summary>
    /// Dialog nad tabulkou certifikátů příjemců: přidá řádek (ID, sériové číslo, otisk), nebo upraví
    /// vybraný řádek.
    /// </summary>
    public class AddRecipient : Form
    {
        private readonly DataGridView tabulka;
        private readonly bool upravit;
        private readonly TextBox txtId = new TextBox();
        private readonly TextBox txtSerioveCislo = new TextBox();
        private readonly TextBox txtOtisk = new TextBox();

        public AddRecipient(DataGridView recipients, bool edit)
        {
            tabulka = recipients;
            upravit = edit;
            Text = edit ? "Upravit příjemce" : "Přidat příjemce";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(340, 140);
            string[] popisky = { "ID:", "Sériové číslo:", "Otisk:" };
            TextBox[] pole = { txtId, txtSerioveCislo, txtOtisk };
            // Rows sit 28 pixels apart: for i = 2 the label top is 69 and the text box top is 66,
            // which keeps them above the buttons at 100.
            for (int i = 0; i < pole.Length; i++)
            {
                Controls.Add(new Label { Text = popisky[i], Left = 10, Top = 13 + i * 28, Width = 100 });
                pole[i].SetBounds(115, 10 + i * 28, 210, 20);
                Controls.Add(pole[i]);
            }
            var btnUlozit = new Button { Text = "Uložit", Left = 169, Top = 100, Width = 75 };
            var btnStorno = new Button { Text = "Storno", Left = 250, Top = 100, Width = 75 };
            btnUlozit.Click += btnUlozit_Click;
            btnStorno.Click += (s, e) => Close();
            Controls.Add(btnUlozit);
            Controls.Add(btnStorno);
            AcceptButton = btnUlozit;
            CancelButton = btnStorno;

            if (edit && tabulka.SelectedRows.Count > 0)
            {
                DataGridViewRow radek = tabulka.SelectedRows[0];
                for (int i = 0; i < pole.Length; i++)
                {
                    // A cell holding null gives an empty string through Convert.ToString.
                    pole[i].Text = Convert.ToString(radek.Cells[i].Value);
                }
            }
        }

        private void btnUlozit_Click(object sender, EventArgs e)
        {
            // In edit mode with no selected row neither branch runs, so the dialog closes without
            // changing the grid.
            if (upravit && tabulka.SelectedRows.Count > 0)
            {
                DataGridViewRow radek = tabulka.SelectedRows[0];
                radek.Cells[0].Value = txtId.Text;
                radek.Cells[1].Value = txtSerioveCislo.Text;
                radek.Cells[2].Value = txtOtisk.Text;
            }
            else if (!upravit)
            {
                tabulka.Rows.Add(txtId.Text, txtSerioveCislo.Text, txtOtisk.Text);
            }
            Close();
        }
    }
}
