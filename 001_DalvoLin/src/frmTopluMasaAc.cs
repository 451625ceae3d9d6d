/*
 * Borderless dialog that bulk-creates frMasa records for one salon. The constructor stores the
 * salon id and name, and Load shows the name. Confirm inserts one record per requested count, then
 * asks an open frmSabitler form to reload through SalonCek and closes. Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    public class frmTopluMasaAc : Form
    {
        private Panel panel1;
        private Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnVazgec;
        private Panel panel3;
        private DevExpress.XtraEditors.SimpleButton btnTasi;
        private Panel panel6;
        private Label lblAd;
        private Label label1;
        private TextBox txtOnEk;
        private Label label2;
        private NumericUpDown nmSayi;
        private NumericUpDown nmBaslangicNo;
        private Label label3;
        private IContainer components = null;

        dbHelper db = new dbHelper();
        String salonAd = "";
        int salonId = 0;
        public frmTopluMasaAc(int _salonId, String _salonAd)
        {
            InitializeComponent();
            salonId = _salonId;
            salonAd = _salonAd;
        }

        private void frmTopluMasaAc_Load(object sender, EventArgs e)
        {
            lblAd.Text = salonAd;
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnTasi_Click(object sender, EventArgs e)
        {
            // A zero count or an empty prefix makes the click do nothing and leaves the dialog
            // open.
            if (nmSayi.Value > 0)
            {
                if (txtOnEk.Text != "")
                {
                    // The designer sets the start number's minimum to 1, so numbering never starts
                    // below 1.
                    int i = (int)nmBaslangicNo.Value;
                    for (int k = 0; k < nmSayi.Value; k++)
                    {
                        // Names are the trimmed prefix plus a running number. For example, prefix
                        // "TERAS-", start 5 and count 3 give TERAS-5, TERAS-6 and TERAS-7.
                        var masa = txtOnEk.Text.Trim() + i;
                        Lib.frMasa _masa = new Lib.frMasa() { Masa = masa, SalonId = salonId, SubeId = Lib.Ayar.SubeId };
                        Lib.DB.EkleMasa(db.con(), _masa);
                        i++;
                    }
                    // OpenForms returns null when frmSabitler is not open, so the refresh is
                    // skipped.
                    var MasaForm = (frmSabitler)Application.OpenForms["frmSabitler"];
                    if (MasaForm != null)
                        MasaForm.SalonCek();
                    this.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTopluMasaAc));
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.btnVazgec = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new Panel();
            this.btnTasi = new DevExpress.XtraEditors.SimpleButton();
            this.panel6 = new Panel();
            this.lblAd = new Label();
            this.label1 = new Label();
            this.txtOnEk = new TextBox();
            this.label2 = new Label();
            this.nmSayi = new NumericUpDown();
            this.nmBaslangicNo = new NumericUpDown();
            this.label3 = new Label();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.nmSayi)).BeginInit();
            ((ISupportInitialize)(this.nmBaslangicNo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.btnVazgec);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.btnTasi);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 264);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(5);
            this.panel1.Size = new Size(304, 65);
            this.panel1.TabIndex = 44;
            // 
            // panel2
            // 
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(113, 5);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(2);
            this.panel2.Size = new Size(58, 55);
            this.panel2.TabIndex = 88;
            // 
            // btnVazgec
            // 
            this.btnVazgec.AllowFocus = false;
            this.btnVazgec.Appearance.BackColor = Color.Transparent;
            this.btnVazgec.Appearance.Font = new Font("Calibri", 17.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.btnVazgec.Appearance.ForeColor = Color.FromArgb(35, 52, 71);
            this.btnVazgec.Appearance.Options.UseBackColor = true;
            this.btnVazgec.Appearance.Options.UseFont = true;
            this.btnVazgec.Appearance.Options.UseForeColor = true;
            this.btnVazgec.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnVazgec.DialogResult = DialogResult.Cancel;
            this.btnVazgec.Dock = DockStyle.Left;
            this.btnVazgec.Location = new Point(15, 5);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Padding = new Padding(10);
            this.btnVazgec.Size = new Size(98, 55);
            this.btnVazgec.TabIndex = 87;
            this.btnVazgec.Text = "Vazgeç";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Location = new Point(5, 5);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new Padding(2);
            this.panel3.Size = new Size(10, 55);
            this.panel3.TabIndex = 86;
            // 
            // btnTasi
            // 
            this.btnTasi.AllowFocus = false;
            this.btnTasi.Appearance.BackColor = Color.Transparent;
            this.btnTasi.Appearance.Font = new Font("Calibri", 17.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.btnTasi.Appearance.ForeColor = Color.FromArgb(35, 52, 71);
            this.btnTasi.Appearance.Options.UseBackColor = true;
            this.btnTasi.Appearance.Options.UseFont = true;
            this.btnTasi.Appearance.Options.UseForeColor = true;
            this.btnTasi.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnTasi.Dock = DockStyle.Right;
            this.btnTasi.Location = new Point(171, 5);
            this.btnTasi.Name = "btnTasi";
            this.btnTasi.Padding = new Padding(10);
            this.btnTasi.Size = new Size(118, 55);
            this.btnTasi.TabIndex = 83;
            this.btnTasi.Text = "Onayla";
            this.btnTasi.Click += new EventHandler(this.btnTasi_Click);
            // 
            // panel6
            // 
            this.panel6.Dock = DockStyle.Right;
            this.panel6.Location = new Point(289, 5);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new Padding(2);
            this.panel6.Size = new Size(10, 55);
            this.panel6.TabIndex = 82;
            // 
            // lblAd
            // 
            this.lblAd.AutoSize = true;
            this.lblAd.Font = new Font("Trebuchet MS", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblAd.ForeColor = Color.Black;
            this.lblAd.Location = new Point(15, 18);
            this.lblAd.Name = "lblAd";
            this.lblAd.RightToLeft = RightToLeft.Yes;
            this.lblAd.Size = new Size(90, 27);
            this.lblAd.TabIndex = 45;
            this.lblAd.Text = "Salon Ad";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Trebuchet MS", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(49, 76);
            this.label1.Name = "label1";
            this.label1.RightToLeft = RightToLeft.Yes;
            this.label1.Size = new Size(193, 27);
            this.label1.TabIndex = 46;
            this.label1.Text = "Ön Ek (TERAS- gibi)";
            // 
            // txtOnEk
            // 
            this.txtOnEk.CharacterCasing = CharacterCasing.Upper;
            this.txtOnEk.Font = new Font("Trebuchet MS", 15.75F);
            this.txtOnEk.Location = new Point(49, 106);
            this.txtOnEk.Name = "txtOnEk";
            this.txtOnEk.Size = new Size(213, 32);
            this.txtOnEk.TabIndex = 47;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Trebuchet MS", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(49, 190);
            this.label2.Name = "label2";
            this.label2.RightToLeft = RightToLeft.Yes;
            this.label2.Size = new Size(116, 27);
            this.label2.TabIndex = 48;
            this.label2.Text = "Masa Sayısı";
            // 
            // nmSayi
            // 
            this.nmSayi.Font = new Font("Trebuchet MS", 15.75F);
            this.nmSayi.Location = new Point(181, 185);
            this.nmSayi.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nmSayi.Name = "nmSayi";
            this.nmSayi.Size = new Size(81, 32);
            this.nmSayi.TabIndex = 49;
            // 
            // nmBaslangicNo
            // 
            this.nmBaslangicNo.Font = new Font("Trebuchet MS", 15.75F);
            this.nmBaslangicNo.Location = new Point(181, 147);
            this.nmBaslangicNo.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nmBaslangicNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmBaslangicNo.Name = "nmBaslangicNo";
            this.nmBaslangicNo.Size = new Size(81, 32);
            this.nmBaslangicNo.TabIndex = 51;
            this.nmBaslangicNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Trebuchet MS", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(49, 150);
            this.label3.Name = "label3";
            this.label3.RightToLeft = RightToLeft.Yes;
            this.label3.Size = new Size(129, 27);
            this.label3.TabIndex = 50;
            this.label3.Text = "Başlangıç No";
            // 
            // frmTopluMasaAc
            // 
            this.AcceptButton = this.btnTasi;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gold;
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new Size(304, 329);
            this.Controls.Add(this.nmBaslangicNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nmSayi);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOnEk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAd);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTopluMasaAc";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Toplu Masa Aç";
            this.Load += new EventHandler(this.frmTopluMasaAc_Load);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.nmSayi)).EndInit();
            ((ISupportInitialize)(this.nmBaslangicNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
