/*
 * Launches the back-office reports: a period row and one button per report, each passing the
 * period and its own options to a Yazdir print method. Bas and Bit are computed from the pickers
 * again on every click. Only the balance sheet is calculated here: BilancoHesapla gathers eleven
 * figures, and its click passes them to Yazdir.Bilanco in that order.
 */
using Lib;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The period reports of the back office: daily account sales, the account balance list,
    /// per-account totals, the balance sheet, collections and payments, and the Z report.
    /// </summary>
    public class frmRaporlar : Form
    {
        dbHelper db = new dbHelper();

        public frmRaporlar()
        {
            InitializeComponent();
        }

        private void frmRaporlar_Load(object sender, EventArgs e)
        {
            dtBas.Value = DateTime.Today;
            dtBit.Value = DateTime.Today;
            // Index 0 is "Tümü", the first item added in InitializeComponent.
            cbbBakiyeTipi.SelectedIndex = 0;
        }

        DateTime Bas => Tarih.GunBasi(dtBas.Value);
        DateTime Bit => Tarih.GunSonu(dtBit.Value);

        private void btnCariGunlukSatis_Click(object sender, EventArgs e)
        {
            Yazdir.CariGunlukSatis(Bas, Bit);
        }

        // "Özel" keeps the accounts whose balance is at least the minimum.
        private void btnCariBakiyeList_Click(object sender, EventArgs e)
        {
            // The balance list uses only the end date, not the start; the int cast drops any
            // fraction of the minimum.
            Yazdir.CariBakiyeList(cbbBakiyeTipi.Text, (int)nmMinBakiye.Value, dtBit.Value.Date, chbTedarikci.Checked, chbMusteri.Checked, chbBayi.Checked);
        }

        private void btnCariBazliToplamlar_Click(object sender, EventArgs e)
        {
            Yazdir.CariBazliToplamlar(Bas, Bit, chbHareketGorenler.Checked, chbSubeler.Checked);
        }

        /// <summary>
        /// The balance sheet's figures: account sales and purchases and the other (general) income
        /// and expense from the per-account totals, retail cash and card sales, expenses, and the
        /// stock value at the start and end of the period; the result is sales less purchases and
        /// expenses, plus the stock's growth and the other income less expense.
        /// </summary>
        public decimal[] BilancoHesapla(DateTime bas, DateTime bit)
        {
            var toplamlar = VT.CariBazliToplamlarModel(db.con(), bas, bit, false, Ayar.SubeId);
            // Rows named "GENEL" carry the other income and expense, summed below as gelir and
            // gider.
            var genel = toplamlar.Where(u => u.CariAdi == "GENEL").ToList();
            decimal satis = toplamlar.Sum(u => u.SatisTutari);
            decimal alis = toplamlar.Sum(u => u.AlisTutari);
            decimal posNakit = RaporModel.SatisOdemeTipiToplam(db.con(), bas, bit, SatisOdemeTuru.Nakit, Ayar.SubeId, true, true);
            decimal posBanka = RaporModel.SatisOdemeTipiToplam(db.con(), bas, bit, SatisOdemeTuru.KrediKarti, Ayar.SubeId, true, true);
            decimal masraf = RaporModel.MasrafDetaylar(db.con(), bas, bit, Ayar.SubeId).Sum(u => u.Tutar);
            // Opening stock is the stock value on the day before the period starts; closing stock
            // is taken at the period's end.
            decimal dbsd = VT.ListStokSay(db.con(), bas.AddDays(-1), 0, Ayar.SubeId, 0).Sum(u => u.StokDegeri);
            decimal dssd = VT.ListStokSay(db.con(), bit, 0, Ayar.SubeId, 0).Sum(u => u.StokDegeri);
            decimal gelir = genel.Sum(u => u.Gelir), gider = genel.Sum(u => u.Gider);
            // Example: sales 1000, cash 200, card 300, purchases 600, expenses 100, stock 500 to
            // 650, income 50, expense 20 gives 1000+200+300-600-100+150+50-20 = 980.
            decimal sonuc = satis + posNakit + posBanka - alis - masraf + (dssd - dbsd) + gelir - gider;
            // The order matters: btnBilanco_Click reads the figures by index 0 to 10.
            return new[] { satis, posNakit, posBanka, alis, masraf, dbsd, dssd, dssd - dbsd, gelir, gider, sonuc };
        }

        private void btnBilanco_Click(object sender, EventArgs e)
        {
            Loader.Ac("Bilanço", "Hesaplanıyor...");
            decimal[] b = BilancoHesapla(Bas, Bit);
            Loader.Kapat();
            Yazdir.Bilanco(Bas, Bit, b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7], b[8], b[9], b[10]);
        }

        private void btnTahsilatTediye_Click(object sender, EventArgs e)
        {
            Yazdir.TahsilatTediye(Bas, Bit);
        }

        private void btnZ_Click(object sender, EventArgs e)
        {
            Yazdir.ZYeni(Bas, Bit, true, true, false);
        }

        #region Tasarım
        private DateTimePicker dtBas, dtBit;
        private ComboBox cbbBakiyeTipi;
        private NumericUpDown nmMinBakiye;
        private CheckBox chbTedarikci, chbMusteri, chbBayi, chbHareketGorenler, chbSubeler;

        static DevExpress.XtraEditors.SimpleButton Dugme(string metin, EventHandler olay)
        {
            // The right margin of 12 sets each button apart from the options beside it.
            var b = new DevExpress.XtraEditors.SimpleButton { Text = metin, Size = new Size(220, 46), Margin = new Padding(3, 3, 12, 3) };
            b.Click += olay;
            return b;
        }

        static FlowLayoutPanel Satir(params Control[] c)
        {
            // Rows dock to the top, and the last row added ends up uppermost, so
            // InitializeComponent adds the rows bottom first and the period row last.
            var p = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 56, Padding = new Padding(8, 4, 4, 4) };
            p.Controls.AddRange(c);
            return p;
        }

        static CheckBox Secim(string metin, bool isaretli) => new CheckBox { Text = metin, Checked = isaretli, AutoSize = true, Margin = new Padding(3, 14, 3, 3) };

        private void InitializeComponent()
        {
            Font = new Font("Calibri", 12F);
            dtBas = new DateTimePicker { Width = 140, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            dtBit = new DateTimePicker { Width = 140, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            cbbBakiyeTipi = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 130, Margin = new Padding(3, 10, 3, 3) };
            cbbBakiyeTipi.Items.AddRange(new object[] { "Tümü", "Borçlular", "Alacaklılar", "Özel" });
            nmMinBakiye = new NumericUpDown { Width = 100, Maximum = 100000000, Minimum = -100000000, Margin = new Padding(3, 10, 3, 3) };
            chbTedarikci = Secim("Tedarikçiler", false);
            chbMusteri = Secim("Müşteriler", true);
            chbBayi = Secim("Bayiler", true);
            chbHareketGorenler = Secim("Hareket görenler", true);
            chbSubeler = Secim("Şubeler", false);

            Controls.Add(Satir(Dugme("Z Raporu", btnZ_Click)));
            Controls.Add(Satir(Dugme("Tahsilat / Tediye", btnTahsilatTediye_Click)));
            Controls.Add(Satir(Dugme("Bilanço", btnBilanco_Click)));
            Controls.Add(Satir(Dugme("Cari Bazlı Toplamlar", btnCariBazliToplamlar_Click), chbHareketGorenler, chbSubeler));
            Controls.Add(Satir(Dugme("Cari Bakiye Listesi", btnCariBakiyeList_Click), cbbBakiyeTipi, nmMinBakiye, chbTedarikci, chbMusteri, chbBayi));
            Controls.Add(Satir(Dugme("Cari Günlük Satış", btnCariGunlukSatis_Click)));
            Controls.Add(Satir(new Label { Text = "Dönem", AutoSize = true, Margin = new Padding(3, 14, 3, 3) }, dtBas, dtBit));
            Name = "frmRaporlar";
            Text = "Raporlar";
            ClientSize = new Size(900, 460);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmRaporlar_Load;
        }
        #endregion
    }
}
