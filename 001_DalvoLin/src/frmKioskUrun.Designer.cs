namespace DalvoLin
{
    partial class frmKioskUrun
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKioskUrun));
            this.lblUrunAdi = new System.Windows.Forms.Label();
            this.txtUrunAdi = new System.Windows.Forms.TextBox();
            this.txtTezgahFiyat = new System.Windows.Forms.TextBox();
            this.lblTezgahFiyat = new System.Windows.Forms.Label();
            this.chbDokunmatik = new System.Windows.Forms.CheckBox();
            this.lblKategori = new System.Windows.Forms.Label();
            this.cbbKateg = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbAltKateg = new System.Windows.Forms.ComboBox();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.btnVazgec = new System.Windows.Forms.Button();
            this.txtAlisFiyat = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chbTartim = new System.Windows.Forms.CheckBox();
            this.cbbBirim = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUrunKod = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbbYazici = new System.Windows.Forms.ComboBox();
            this.btnSil = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cbbKdv = new System.Windows.Forms.ComboBox();
            this.txtMasaFiyat = new System.Windows.Forms.TextBox();
            this.lblMasaFiyat = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblUrunAdi
            // 
            this.lblUrunAdi.AutoSize = true;
            this.lblUrunAdi.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.lblUrunAdi.ForeColor = System.Drawing.Color.Black;
            this.lblUrunAdi.Location = new System.Drawing.Point(25, 32);
            this.lblUrunAdi.Name = "lblUrunAdi";
            this.lblUrunAdi.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblUrunAdi.Size = new System.Drawing.Size(37, 24);
            this.lblUrunAdi.TabIndex = 56;
            this.lblUrunAdi.Text = "Adı";
            // 
            // txtUrunAdi
            // 
            this.txtUrunAdi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUrunAdi.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtUrunAdi.Location = new System.Drawing.Point(68, 26);
            this.txtUrunAdi.Name = "txtUrunAdi";
            this.txtUrunAdi.Size = new System.Drawing.Size(426, 30);
            this.txtUrunAdi.TabIndex = 0;
            this.txtUrunAdi.Click += new System.EventHandler(this.txtUrunAdi_Click);
            // 
            // txtTezgahFiyat
            // 
            this.txtTezgahFiyat.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtTezgahFiyat.Location = new System.Drawing.Point(68, 74);
            this.txtTezgahFiyat.Name = "txtTezgahFiyat";
            this.txtTezgahFiyat.Size = new System.Drawing.Size(76, 30);
            this.txtTezgahFiyat.TabIndex = 1;
            this.txtTezgahFiyat.Tag = "0";
            this.txtTezgahFiyat.Text = "0";
            this.txtTezgahFiyat.Click += new System.EventHandler(this.txtTezgahFiyat_Click);
            // 
            // lblTezgahFiyat
            // 
            this.lblTezgahFiyat.AutoSize = true;
            this.lblTezgahFiyat.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.lblTezgahFiyat.ForeColor = System.Drawing.Color.Black;
            this.lblTezgahFiyat.Location = new System.Drawing.Point(10, 77);
            this.lblTezgahFiyat.Name = "lblTezgahFiyat";
            this.lblTezgahFiyat.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblTezgahFiyat.Size = new System.Drawing.Size(51, 24);
            this.lblTezgahFiyat.TabIndex = 62;
            this.lblTezgahFiyat.Text = "Satış";
            this.lblTezgahFiyat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbDokunmatik
            // 
            this.chbDokunmatik.AutoSize = true;
            this.chbDokunmatik.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.chbDokunmatik.Location = new System.Drawing.Point(14, 247);
            this.chbDokunmatik.Name = "chbDokunmatik";
            this.chbDokunmatik.Size = new System.Drawing.Size(130, 28);
            this.chbDokunmatik.TabIndex = 7;
            this.chbDokunmatik.Text = "Dokunmatik";
            this.chbDokunmatik.UseVisualStyleBackColor = true;
            // 
            // lblKategori
            // 
            this.lblKategori.AutoSize = true;
            this.lblKategori.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.lblKategori.ForeColor = System.Drawing.Color.Black;
            this.lblKategori.Location = new System.Drawing.Point(205, 77);
            this.lblKategori.Name = "lblKategori";
            this.lblKategori.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblKategori.Size = new System.Drawing.Size(81, 24);
            this.lblKategori.TabIndex = 66;
            this.lblKategori.Text = "Kategori";
            // 
            // cbbKateg
            // 
            this.cbbKateg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbKateg.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.cbbKateg.FormattingEnabled = true;
            this.cbbKateg.Location = new System.Drawing.Point(292, 77);
            this.cbbKateg.Name = "cbbKateg";
            this.cbbKateg.Size = new System.Drawing.Size(202, 32);
            this.cbbKateg.TabIndex = 5;
            this.cbbKateg.SelectedIndexChanged += new System.EventHandler(this.cbbKateg_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(174, 126);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(112, 24);
            this.label1.TabIndex = 68;
            this.label1.Text = "Alt Kategori";
            // 
            // cbbAltKateg
            // 
            this.cbbAltKateg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbAltKateg.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.cbbAltKateg.FormattingEnabled = true;
            this.cbbAltKateg.Location = new System.Drawing.Point(292, 122);
            this.cbbAltKateg.Name = "cbbAltKateg";
            this.cbbAltKateg.Size = new System.Drawing.Size(202, 32);
            this.cbbAltKateg.TabIndex = 6;
            this.cbbAltKateg.SelectedIndexChanged += new System.EventHandler(this.cbbAltKateg_SelectedIndexChanged);
            // 
            // btnKaydet
            // 
            this.btnKaydet.BackColor = System.Drawing.Color.DarkGreen;
            this.btnKaydet.Font = new System.Drawing.Font("Calibri", 17.25F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.ForeColor = System.Drawing.Color.White;
            this.btnKaydet.Location = new System.Drawing.Point(382, 334);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(112, 46);
            this.btnKaydet.TabIndex = 3;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.UseVisualStyleBackColor = false;
            this.btnKaydet.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnVazgec
            // 
            this.btnVazgec.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnVazgec.Font = new System.Drawing.Font("Calibri", 17.25F, System.Drawing.FontStyle.Bold);
            this.btnVazgec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(53)))), ((int)(((byte)(71)))));
            this.btnVazgec.Location = new System.Drawing.Point(10, 334);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new System.Drawing.Size(95, 46);
            this.btnVazgec.TabIndex = 4;
            this.btnVazgec.Text = "Vazgeç";
            this.btnVazgec.UseVisualStyleBackColor = true;
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click_2);
            // 
            // txtAlisFiyat
            // 
            this.txtAlisFiyat.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtAlisFiyat.Location = new System.Drawing.Point(68, 153);
            this.txtAlisFiyat.Name = "txtAlisFiyat";
            this.txtAlisFiyat.Size = new System.Drawing.Size(76, 30);
            this.txtAlisFiyat.TabIndex = 2;
            this.txtAlisFiyat.Tag = "0";
            this.txtAlisFiyat.Text = "0";
            this.txtAlisFiyat.Click += new System.EventHandler(this.textBox1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(10, 156);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(40, 24);
            this.label2.TabIndex = 70;
            this.label2.Text = "Alış";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbTartim
            // 
            this.chbTartim.AutoSize = true;
            this.chbTartim.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.chbTartim.Location = new System.Drawing.Point(14, 281);
            this.chbTartim.Name = "chbTartim";
            this.chbTartim.Size = new System.Drawing.Size(84, 28);
            this.chbTartim.TabIndex = 9;
            this.chbTartim.Text = "Tartım";
            this.chbTartim.UseVisualStyleBackColor = true;
            // 
            // cbbBirim
            // 
            this.cbbBirim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbBirim.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.cbbBirim.FormattingEnabled = true;
            this.cbbBirim.Location = new System.Drawing.Point(292, 167);
            this.cbbBirim.Name = "cbbBirim";
            this.cbbBirim.Size = new System.Drawing.Size(202, 32);
            this.cbbBirim.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(232, 170);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(54, 24);
            this.label3.TabIndex = 73;
            this.label3.Text = "Birim";
            // 
            // txtUrunKod
            // 
            this.txtUrunKod.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUrunKod.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtUrunKod.Location = new System.Drawing.Point(292, 213);
            this.txtUrunKod.Name = "txtUrunKod";
            this.txtUrunKod.Size = new System.Drawing.Size(202, 30);
            this.txtUrunKod.TabIndex = 74;
            this.txtUrunKod.Click += new System.EventHandler(this.txtUrunKod_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(232, 214);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(51, 24);
            this.label4.TabIndex = 75;
            this.label4.Text = "Kodu";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(226, 262);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label5.Size = new System.Drawing.Size(57, 24);
            this.label5.TabIndex = 77;
            this.label5.Text = "Yazıcı";
            // 
            // cbbYazici
            // 
            this.cbbYazici.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbYazici.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.cbbYazici.FormattingEnabled = true;
            this.cbbYazici.Location = new System.Drawing.Point(292, 259);
            this.cbbYazici.Name = "cbbYazici";
            this.cbbYazici.Size = new System.Drawing.Size(202, 32);
            this.cbbYazici.TabIndex = 76;
            // 
            // btnSil
            // 
            this.btnSil.BackColor = System.Drawing.Color.DarkRed;
            this.btnSil.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSil.Font = new System.Drawing.Font("Calibri", 17.25F, System.Drawing.FontStyle.Bold);
            this.btnSil.ForeColor = System.Drawing.Color.White;
            this.btnSil.Location = new System.Drawing.Point(124, 334);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new System.Drawing.Size(95, 46);
            this.btnSil.TabIndex = 78;
            this.btnSil.Text = "Sil";
            this.btnSil.UseVisualStyleBackColor = false;
            this.btnSil.Visible = false;
            this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(9, 201);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label6.Size = new System.Drawing.Size(41, 24);
            this.label6.TabIndex = 80;
            this.label6.Text = "Kdv";
            // 
            // cbbKdv
            // 
            this.cbbKdv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbKdv.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.cbbKdv.FormattingEnabled = true;
            this.cbbKdv.Location = new System.Drawing.Point(68, 196);
            this.cbbKdv.Name = "cbbKdv";
            this.cbbKdv.Size = new System.Drawing.Size(76, 32);
            this.cbbKdv.TabIndex = 79;
            // 
            // txtMasaFiyat
            // 
            this.txtMasaFiyat.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtMasaFiyat.Location = new System.Drawing.Point(68, 113);
            this.txtMasaFiyat.Name = "txtMasaFiyat";
            this.txtMasaFiyat.Size = new System.Drawing.Size(76, 30);
            this.txtMasaFiyat.TabIndex = 81;
            this.txtMasaFiyat.Tag = "0";
            this.txtMasaFiyat.Text = "0";
            this.txtMasaFiyat.Visible = false;
            this.txtMasaFiyat.Click += new System.EventHandler(this.txtMasaFiyat_Click);
            // 
            // lblMasaFiyat
            // 
            this.lblMasaFiyat.AutoSize = true;
            this.lblMasaFiyat.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
            this.lblMasaFiyat.ForeColor = System.Drawing.Color.Black;
            this.lblMasaFiyat.Location = new System.Drawing.Point(9, 116);
            this.lblMasaFiyat.Name = "lblMasaFiyat";
            this.lblMasaFiyat.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblMasaFiyat.Size = new System.Drawing.Size(52, 24);
            this.lblMasaFiyat.TabIndex = 82;
            this.lblMasaFiyat.Text = "Masa";
            this.lblMasaFiyat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMasaFiyat.Visible = false;
            // 
            // frmKioskUrun
            // 
            this.AcceptButton = this.btnKaydet;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Khaki;
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new System.Drawing.Size(512, 392);
            this.Controls.Add(this.txtMasaFiyat);
            this.Controls.Add(this.lblMasaFiyat);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbbKdv);
            this.Controls.Add(this.btnSil);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbbYazici);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtUrunKod);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbbBirim);
            this.Controls.Add(this.chbTartim);
            this.Controls.Add(this.txtAlisFiyat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnVazgec);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbbAltKateg);
            this.Controls.Add(this.lblKategori);
            this.Controls.Add(this.cbbKateg);
            this.Controls.Add(this.chbDokunmatik);
            this.Controls.Add(this.txtTezgahFiyat);
            this.Controls.Add(this.lblTezgahFiyat);
            this.Controls.Add(this.lblUrunAdi);
            this.Controls.Add(this.txtUrunAdi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmKioskUrun";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ürün";
            this.Load += new System.EventHandler(this.frmKioskUrun_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblUrunAdi;
        private System.Windows.Forms.TextBox txtUrunAdi;
        private System.Windows.Forms.TextBox txtTezgahFiyat;
        private System.Windows.Forms.Label lblTezgahFiyat;
        private System.Windows.Forms.CheckBox chbDokunmatik;
        private System.Windows.Forms.Label lblKategori;
        private System.Windows.Forms.ComboBox cbbKateg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbbAltKateg;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Button btnVazgec;
        private System.Windows.Forms.TextBox txtAlisFiyat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chbTartim;
        private System.Windows.Forms.ComboBox cbbBirim;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUrunKod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbbYazici;
        private System.Windows.Forms.Button btnSil;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbbKdv;
        private System.Windows.Forms.TextBox txtMasaFiyat;
        private System.Windows.Forms.Label lblMasaFiyat;
    }
}
