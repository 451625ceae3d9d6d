/*
 * Collects the buyer's tax or citizen number, name, city and district for a Pavo sale, then sends
 * the sale with them. The constructor keeps the receipt, its lines and the cash, card and discount
 * amounts exactly as passed, and can prefill from a customer card. Leaving the number box prefills
 * from the card with that number. Gonder checks the number and name before calling Pavo.Sat, and
 * sets DialogResult to OK only when the reply is not an error, so the caller can tell a sent sale
 * from a cancelled one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// Takes the customer's tax number, name, city and district for a Pavo sale that needs them (an
    /// official invoice or a sale above Ayar.PavoFaturaLimit) and sends the sale to the chosen terminal.
    /// </summary>
    public class frmPavoMusteri : Form
    {
        private TextBox txtVn, txtAd, txtSehir, txtIlce;
        private DevExpress.XtraEditors.SimpleButton btnGonder, btnVazgec;

        dbHelper db = new dbHelper();
        frPavo pavo;
        int fisNo;
        List<frFis> fis;
        decimal nakit, kart, iskonto;

        /// <summary>
        /// A positive cariId fills the fields from that customer's card.
        /// </summary>
        public frmPavoMusteri(int cariId, frPavo _pavo, int _fisNo, List<frFis> _fis, decimal _nakit, decimal _kart, decimal _iskonto)
        {
            InitializeComponent();
            pavo = _pavo; fisNo = _fisNo; fis = _fis; nakit = _nakit; kart = _kart; iskonto = _iskonto;
            if (cariId > 0) Doldur(VT.CariBilgi(db.con(), cariId));
        }

        void Doldur(frCari c)
        {
            if (c == null) return;
            txtVn.Text = c.VN;
            // The title is preferred; the plain name is used when the title is empty.
            txtAd.Text = string.IsNullOrEmpty(c.Unvan) ? c.Ad : c.Unvan;
            txtSehir.Text = c.Il;
            txtIlce.Text = c.Ilce;
        }

        private void txtVn_Leave(object sender, EventArgs e)
        {
            // A known tax number fills the rest from the customer's card.
            if (txtVn.Text.Trim() != "" && txtAd.Text.Trim() == "")
                Doldur(VT.CariBilgiForVn(db.con(), txtVn.Text.Trim()));
        }

        private void btnGonder_Click(object sender, EventArgs e)
        {
            string vn = txtVn.Text.Trim();
            // A tax number has 10 digits, a citizen number 11.
            if ((vn.Length != 10 && vn.Length != 11) || !vn.All(char.IsDigit))
            {
                Msj.UyariGoster("VKN / TCKN 10 ya da 11 haneli olmalı!");
                return;
            }
            if (txtAd.Text.Trim() == "")
            {
                Msj.UyariGoster("Ad / Ünvan giriniz!");
                return;
            }
            Loader.Ac("Pavo", "bağlanıyor..");
            // City and district may be empty; only the number and the name are checked.
            string cevap = Pavo.Sat(db.con(), pavo, fisNo, fis, nakit, kart, iskonto, vn, txtAd.Text.Trim(), txtSehir.Text.Trim(), txtIlce.Text.Trim());
            Loader.Kapat();
            // Errors come back as a reply beginning with "Hata"; the form then stays open so the
            // user can correct the fields and send again.
            if (cevap.StartsWith("Hata"))
            {
                Msj.HataGoster(cevap);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            var font = new Font("Trebuchet MS", 14F);
            int y = 15;
            TextBox Alan(string baslik)
            {
                Controls.Add(new Label { Text = baslik, Font = font, AutoSize = true, Location = new Point(15, y + 3) });
                var t = new TextBox { Font = font, Location = new Point(150, y), Size = new Size(260, 30) };
                Controls.Add(t);
                y += 45;
                return t;
            }
            txtVn = Alan("VKN / TCKN");
            txtVn.MaxLength = 11;
            txtVn.Leave += new EventHandler(txtVn_Leave);
            txtAd = Alan("Ad / Ünvan");
            txtSehir = Alan("İl");
            txtIlce = Alan("İlçe");
            btnVazgec = new DevExpress.XtraEditors.SimpleButton { Text = "Vazgeç", Font = font, Location = new Point(15, y + 5), Size = new Size(120, 50), DialogResult = DialogResult.Cancel };
            btnVazgec.Click += new EventHandler(btnVazgec_Click);
            btnGonder = new DevExpress.XtraEditors.SimpleButton { Text = "Gönder", Font = font, Location = new Point(290, y + 5), Size = new Size(120, 50) };
            btnGonder.Click += new EventHandler(btnGonder_Click);
            Controls.Add(btnVazgec);
            Controls.Add(btnGonder);
            AcceptButton = btnGonder;
            CancelButton = btnVazgec;
            BackColor = Color.Gold;
            ClientSize = new Size(430, y + 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "frmPavoMusteri";
            Text = "Pavo - Müşteri Bilgileri";
        }
    }
}
