namespace Lib
{
    partial class frmBaglanti
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBaglanti));
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.btnOlustur = new DevExpress.XtraEditors.SimpleButton();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.txtDosya = new System.Windows.Forms.TextBox();
            this.txtUpdateView = new System.Windows.Forms.TextBox();
            this.txtUpdateRelation = new System.Windows.Forms.TextBox();
            this.txtUpdateProc = new System.Windows.Forms.TextBox();
            this.txtUpdateSutun = new System.Windows.Forms.TextBox();
            this.txtUpdateTablo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbbDatabase = new System.Windows.Forms.ComboBox();
            this.cbbServer = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.txtSqlParola = new System.Windows.Forms.TextBox();
            this.txtSqlKullanici = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOlusturTekel = new DevExpress.XtraEditors.SimpleButton();
            this.txtDosyaTekel = new System.Windows.Forms.TextBox();
            this.txtUpdateTrigger = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
            this.btnUpdate.Location = new System.Drawing.Point(301, 166);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(118, 33);
            this.btnUpdate.TabIndex = 121;
            this.btnUpdate.Text = "Update Data";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnKaydet
            // 
            this.btnKaydet.Image = ((System.Drawing.Image)(resources.GetObject("btnKaydet.Image")));
            this.btnKaydet.Location = new System.Drawing.Point(301, 126);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(118, 33);
            this.btnKaydet.TabIndex = 120;
            this.btnKaydet.Text = "Save Settings";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // btnOlustur
            // 
            this.btnOlustur.Image = ((System.Drawing.Image)(resources.GetObject("btnOlustur.Image")));
            this.btnOlustur.Location = new System.Drawing.Point(301, 48);
            this.btnOlustur.Name = "btnOlustur";
            this.btnOlustur.Size = new System.Drawing.Size(118, 33);
            this.btnOlustur.TabIndex = 119;
            this.btnOlustur.Text = "Create Data";
            this.btnOlustur.Click += new System.EventHandler(this.btnOlustur_Click);
            // 
            // btnTest
            // 
            this.btnTest.Image = ((System.Drawing.Image)(resources.GetObject("btnTest.Image")));
            this.btnTest.Location = new System.Drawing.Point(301, 9);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(118, 33);
            this.btnTest.TabIndex = 118;
            this.btnTest.Text = "Test Connection";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // txtDosya
            // 
            this.txtDosya.Enabled = false;
            this.txtDosya.Location = new System.Drawing.Point(288, 300);
            this.txtDosya.Name = "txtDosya";
            this.txtDosya.Size = new System.Drawing.Size(32, 22);
            this.txtDosya.TabIndex = 117;
            this.txtDosya.Visible = false;
            // 
            // txtUpdateView
            // 
            this.txtUpdateView.Enabled = false;
            this.txtUpdateView.Location = new System.Drawing.Point(250, 300);
            this.txtUpdateView.Name = "txtUpdateView";
            this.txtUpdateView.Size = new System.Drawing.Size(32, 22);
            this.txtUpdateView.TabIndex = 116;
            this.txtUpdateView.Visible = false;
            // 
            // txtUpdateRelation
            // 
            this.txtUpdateRelation.Enabled = false;
            this.txtUpdateRelation.Location = new System.Drawing.Point(202, 301);
            this.txtUpdateRelation.Name = "txtUpdateRelation";
            this.txtUpdateRelation.Size = new System.Drawing.Size(32, 22);
            this.txtUpdateRelation.TabIndex = 115;
            this.txtUpdateRelation.Visible = false;
            // 
            // txtUpdateProc
            // 
            this.txtUpdateProc.Enabled = false;
            this.txtUpdateProc.Location = new System.Drawing.Point(154, 301);
            this.txtUpdateProc.Name = "txtUpdateProc";
            this.txtUpdateProc.Size = new System.Drawing.Size(32, 22);
            this.txtUpdateProc.TabIndex = 114;
            this.txtUpdateProc.Visible = false;
            // 
            // txtUpdateSutun
            // 
            this.txtUpdateSutun.Enabled = false;
            this.txtUpdateSutun.Location = new System.Drawing.Point(104, 300);
            this.txtUpdateSutun.Name = "txtUpdateSutun";
            this.txtUpdateSutun.Size = new System.Drawing.Size(32, 22);
            this.txtUpdateSutun.TabIndex = 113;
            this.txtUpdateSutun.Visible = false;
            // 
            // txtUpdateTablo
            // 
            this.txtUpdateTablo.Enabled = false;
            this.txtUpdateTablo.Location = new System.Drawing.Point(55, 301);
            this.txtUpdateTablo.Name = "txtUpdateTablo";
            this.txtUpdateTablo.Size = new System.Drawing.Size(32, 22);
            this.txtUpdateTablo.TabIndex = 112;
            this.txtUpdateTablo.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label3.Location = new System.Drawing.Point(12, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 14);
            this.label3.TabIndex = 111;
            this.label3.Text = "Database Name :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.Location = new System.Drawing.Point(12, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 14);
            this.label2.TabIndex = 110;
            this.label2.Text = "SQL Password :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label6.Location = new System.Drawing.Point(12, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 14);
            this.label6.TabIndex = 109;
            this.label6.Text = "SQL User :";
            // 
            // cbbDatabase
            // 
            this.cbbDatabase.FormattingEnabled = true;
            this.cbbDatabase.Location = new System.Drawing.Point(15, 173);
            this.cbbDatabase.Name = "cbbDatabase";
            this.cbbDatabase.Size = new System.Drawing.Size(263, 22);
            this.cbbDatabase.TabIndex = 108;
            this.cbbDatabase.DropDown += new System.EventHandler(this.cbbDatabase_DropDown);
            // 
            // cbbServer
            // 
            this.cbbServer.FormattingEnabled = true;
            this.cbbServer.Location = new System.Drawing.Point(15, 29);
            this.cbbServer.Name = "cbbServer";
            this.cbbServer.Size = new System.Drawing.Size(263, 22);
            this.cbbServer.TabIndex = 104;
            this.cbbServer.DropDown += new System.EventHandler(this.cbbServer_DropDown);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(15, 208);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(404, 26);
            this.progressBar1.TabIndex = 107;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // txtSqlParola
            // 
            this.txtSqlParola.Location = new System.Drawing.Point(15, 128);
            this.txtSqlParola.Name = "txtSqlParola";
            this.txtSqlParola.Size = new System.Drawing.Size(263, 22);
            this.txtSqlParola.TabIndex = 106;
            this.txtSqlParola.UseSystemPasswordChar = true;
            // 
            // txtSqlKullanici
            // 
            this.txtSqlKullanici.Location = new System.Drawing.Point(15, 75);
            this.txtSqlKullanici.Name = "txtSqlKullanici";
            this.txtSqlKullanici.Size = new System.Drawing.Size(263, 22);
            this.txtSqlKullanici.TabIndex = 105;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 14);
            this.label1.TabIndex = 103;
            this.label1.Text = "SQL Server / Ip Address :";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // btnOlusturTekel
            // 
            this.btnOlusturTekel.Image = ((System.Drawing.Image)(resources.GetObject("btnOlusturTekel.Image")));
            this.btnOlusturTekel.Location = new System.Drawing.Point(301, 87);
            this.btnOlusturTekel.Name = "btnOlusturTekel";
            this.btnOlusturTekel.Size = new System.Drawing.Size(118, 33);
            this.btnOlusturTekel.TabIndex = 122;
            this.btnOlusturTekel.Text = "Create TK";
            this.btnOlusturTekel.Click += new System.EventHandler(this.btnOlusturTekel_Click);
            // 
            // txtDosyaTekel
            // 
            this.txtDosyaTekel.Enabled = false;
            this.txtDosyaTekel.Location = new System.Drawing.Point(326, 300);
            this.txtDosyaTekel.Name = "txtDosyaTekel";
            this.txtDosyaTekel.Size = new System.Drawing.Size(32, 22);
            this.txtDosyaTekel.TabIndex = 123;
            this.txtDosyaTekel.Visible = false;
            // 
            // txtUpdateTrigger
            // 
            this.txtUpdateTrigger.Enabled = false;
            this.txtUpdateTrigger.Location = new System.Drawing.Point(364, 301);
            this.txtUpdateTrigger.Name = "txtUpdateTrigger";
            this.txtUpdateTrigger.Size = new System.Drawing.Size(32, 22);
            this.txtUpdateTrigger.TabIndex = 124;
            this.txtUpdateTrigger.Visible = false;
            // 
            // frmBaglanti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 240);
            this.Controls.Add(this.txtUpdateTrigger);
            this.Controls.Add(this.txtDosyaTekel);
            this.Controls.Add(this.btnOlusturTekel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnOlustur);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.txtDosya);
            this.Controls.Add(this.txtUpdateView);
            this.Controls.Add(this.txtUpdateRelation);
            this.Controls.Add(this.txtUpdateProc);
            this.Controls.Add(this.txtUpdateSutun);
            this.Controls.Add(this.txtUpdateTablo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbbDatabase);
            this.Controls.Add(this.cbbServer);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.txtSqlParola);
            this.Controls.Add(this.txtSqlKullanici);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBaglanti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQL Connection Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmBaglanti_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraEditors.SimpleButton btnKaydet;
        private DevExpress.XtraEditors.SimpleButton btnOlustur;
        private DevExpress.XtraEditors.SimpleButton btnTest;
        private System.Windows.Forms.TextBox txtDosya;
        private System.Windows.Forms.TextBox txtUpdateView;
        private System.Windows.Forms.TextBox txtUpdateRelation;
        private System.Windows.Forms.TextBox txtUpdateProc;
        private System.Windows.Forms.TextBox txtUpdateSutun;
        private System.Windows.Forms.TextBox txtUpdateTablo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbbDatabase;
        private System.Windows.Forms.ComboBox cbbServer;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox txtSqlParola;
        private System.Windows.Forms.TextBox txtSqlKullanici;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnOlusturTekel;
        private System.Windows.Forms.TextBox txtDosyaTekel;
        private System.Windows.Forms.TextBox txtUpdateTrigger;
    }
}
