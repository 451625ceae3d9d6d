/*
 * Shows an editable SMS preview and sends it to a customer's phone numbers; the message kind picks
 * both the starting text and the send call. For collection, bank and cheque kinds the constructor
 * fills the cash template with name, amount, description and balance. Plain messages use the
 * information template, and other kinds keep the text passed in. Load copies the text into the
 * box, and the send button dispatches on the kind, shows a notice for each reply starting with
 * "OK", then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    public class frmSmsOnizle : Form
    {
        private dbHelper db = new dbHelper();
        private string metin = "";
        private List<string> teller;
        private SmsTipi tip;
        private frCari cari;
        private int cariId = 0;
        private decimal tutar = 0.0M;
        private string aciklama = "";
        private System.ComponentModel.IContainer components = null;
        private TextBox txtMetin;
        private DevExpress.XtraEditors.SimpleButton btnGonder;
        private DevExpress.XtraEditors.SimpleButton btnVazgec;

        public frmSmsOnizle(SmsTipi _tip, string _metin, int _cariId, List<string> _teller, frCari _cari, decimal _tutar, string _aciklama)
        {
            this.InitializeComponent();
            this.metin = _metin;
            this.cariId = _cariId;
            this.teller = _teller;
            this.tip = _tip;
            this.cari = _cari;
            this.tutar = _tutar;
            this.aciklama = _aciklama;
            // The customer must not be null for these kinds, because its name and balance are read
            // here.
            if (_tip == SmsTipi.Tahsilat || _tip == SmsTipi.BankaTediye || _tip == SmsTipi.Cek)
            {
                this.metin = Ayar.smsKasaSablon;
                this.metin = this.metin.Replace("#Cari#", this.cari.Ad).Replace("#tutar#", _tutar.ToString("n2") + " TL").Replace("#aciklama#", _aciklama);
                // A zero balance adds no wording, a positive one is phrased as the customer's debt
                // and a negative one as their credit; the amount is printed as it stands, sign
                // included.
                string str = this.cari.Bakiye == 0.0M ? "" : (this.cari.Bakiye > 0.0M ? " borcunuz bulunmaktadır." : " alacağınız bulunmaktadır.");
                this.metin = this.metin.Replace("#sonbakiye#", this.cari.Bakiye.ToString("n2") + "TL " + str);
            }
            // A plain message replaces whatever text the caller passed.
            if (_tip != SmsTipi.Mesaj)
                return;
            this.metin = Ayar.smsBilgilendirmeSablon;
            this.metin = this.metin.Replace("#Cari#", this.cari.Ad);
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGonder_Click(object sender, EventArgs e)
        {
            // Nothing is sent and the form stays open if the customer or the number list is
            // missing or empty, or if the box is empty.
            if (this.cari == null || this.teller == null || (this.teller.Count <= 0 || !(this.txtMetin.Text != "")))
                return;
            if (this.tip == SmsTipi.Fatura)
            {
                // Only this kind uses the passed customer id; the kinds below read the customer's
                // own Id.
                string str = Sms.Gonder(this.db.con(), Ayar.VatanSmsAyarim, this.txtMetin.Text, this.cariId, this.teller);
                if (str.StartsWith("OK"))
                    Msj.BilgiGoster("Fatura Hareketi Sms Gönderildi");
            }
            if (this.tip == SmsTipi.Tahsilat)
            {
                string str = Sms.GonderKasa(this.db.con(), this.cari, this.tutar, this.aciklama, this.cari.Id, this.teller, this.txtMetin.Text);
                if (str.StartsWith("OK"))
                    Msj.BilgiGoster("Kasa Hareketi Sms Gönderildi");
            }
            if (this.tip == SmsTipi.Cek)
            {
                string str = Sms.GonderKasa(this.db.con(), this.cari, this.tutar, this.aciklama, this.cari.Id, this.teller, this.txtMetin.Text);
                if (str.StartsWith("OK"))
                {
                    string text = Ayar.CekSenetTipi;
                    // An empty setting falls back to "çek" for the notice text.
                    if (text == "")
                        text = "çek";
                    string message = text + " Hareketi Sms Gönderildi";
                    Msj.BilgiGoster(message);
                }
            }
            if (this.tip == SmsTipi.BankaTediye)
            {
                string str = Sms.GonderKasa(this.db.con(), this.cari, this.tutar, this.aciklama, this.cari.Id, this.teller, this.txtMetin.Text);
                if (str.StartsWith("OK"))
                    Msj.BilgiGoster("Virman Hareketi Sms Gönderildi");
            }
            if (this.tip == SmsTipi.Mesaj)
            {
                // Each number gets its own send, and its reply is checked separately.
                foreach (string tel in this.teller)
                {
                    string str = Sms.GonderTek(this.db.con(), Ayar.VatanSmsAyarim, this.txtMetin.Text, this.cari.Id, tel);
                    if (str.StartsWith("OK"))
                        Msj.BilgiGoster(tel + " numaralı telefona sms gönderildi.");
                }
            }
            // The form closes after any attempt, whatever the reply was; replies without "OK" show
            // no message.
            this.Close();
        }

        private void frmSmsOnizle_Load(object sender, EventArgs e)
        {
            this.txtMetin.Text = this.metin;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSmsOnizle));
            this.txtMetin = new TextBox();
            this.btnGonder = new DevExpress.XtraEditors.SimpleButton();
            this.btnVazgec = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.txtMetin.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            this.txtMetin.Location = new Point(12, 12);
            this.txtMetin.Multiline = true;
            this.txtMetin.Name = "txtMetin";
            this.txtMetin.Size = new Size(448, 130);
            this.txtMetin.TabIndex = 0;
            this.btnGonder.Appearance.Font = new Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            this.btnGonder.Appearance.Options.UseFont = true;
            this.btnGonder.Image = (Image)componentResourceManager.GetObject("btnGonder.Image");
            this.btnGonder.Location = new Point(350, 148);
            this.btnGonder.Name = "btnGonder";
            this.btnGonder.Size = new Size(110, 36);
            this.btnGonder.TabIndex = 1;
            this.btnGonder.Text = "Gönder";
            this.btnGonder.Click += new EventHandler(this.btnGonder_Click);
            this.btnVazgec.Appearance.Font = new Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            this.btnVazgec.Appearance.Options.UseFont = true;
            this.btnVazgec.DialogResult = DialogResult.Cancel;
            this.btnVazgec.Image = (Image)componentResourceManager.GetObject("btnVazgec.Image");
            this.btnVazgec.Location = new Point(12, 148);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new Size(110, 36);
            this.btnVazgec.TabIndex = 2;
            this.btnVazgec.Text = "Vazgeç";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            this.AcceptButton = (IButtonControl)this.btnGonder;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = (IButtonControl)this.btnVazgec;
            this.ClientSize = new Size(472, 196);
            this.Controls.Add((Control)this.btnVazgec);
            this.Controls.Add((Control)this.btnGonder);
            this.Controls.Add((Control)this.txtMetin);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.Name = "frmSmsOnizle";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sms Önizlemesi";
            this.Load += new EventHandler(this.frmSmsOnizle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
