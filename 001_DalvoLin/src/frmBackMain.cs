using DevExpress.XtraBars;
using Lib;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The back office: the menu buttons on the left (MenuElement), the chosen menu's sub-buttons
    /// beside them, and the screen a sub-button opens in the rest of the window. The bar above
    /// opens the screens the menu does not reach, each where its module is on.
    /// </summary>
    public class frmBackMain : Form
    {
        public frmBackMain()
        {
            InitializeComponent();
        }

        private void frmBackMain_Load(object sender, EventArgs e)
        {
            foreach (Button b in MenuElement.MenuButtonlar())
            {
                b.Click += (s, a) => MenuAc((MenuTipi)((Button)s).Tag);
                pnlMenu.Controls.Add(b);
            }
        }

        /// <summary>
        /// The screen shown in the window now, null when none.
        /// </summary>
        public Form Ekran { get; private set; }

        /// <summary>
        /// Shows a menu's sub-buttons; the reports menu has none and opens its screen.
        /// </summary>
        public void MenuAc(MenuTipi tip)
        {
            pnlAltMenu.Controls.Clear();
            if (tip == MenuTipi.Raporlar)
            {
                Goster(new frmRaporlar());
                return;
            }
            foreach (Button b in MenuElement.AltMenuButtonlar(tip))
            {
                b.Click += (s, a) => AltMenuAc((AltMenuTipi)((Button)s).Tag);
                pnlAltMenu.Controls.Add(b);
            }
        }

        /// <summary>
        /// Opens a sub-button's screen: a list in the window, a card or a sales-side screen as a
        /// dialog of its own.
        /// </summary>
        public void AltMenuAc(AltMenuTipi tip)
        {
            switch (tip)
            {
                case AltMenuTipi.UrunYeni:
                    Pencere(new frmUrun(0, "", 1, false, 0));
                    break;
                case AltMenuTipi.UrunList:
                    Goster(new frmListUrun(1));
                    break;
                case AltMenuTipi.UrunBilesenler:
                    Goster(new frmListUrun(2));
                    break;
                case AltMenuTipi.KullaniciYeni:
                    Pencere(new frmGarson());
                    break;
                case AltMenuTipi.KullaniciList:
                    Pencere(new frmListGarson());
                    break;
                case AltMenuTipi.YaziciAyarlari:
                    Ayarlar("Cihazlar");
                    break;
                case AltMenuTipi.Parametreler:
                    Ayarlar("Genel");
                    break;
                case AltMenuTipi.MusteriEkrani:
                    Ayarlar("Müşteri Ekranı / Görünüm");
                    break;
                case AltMenuTipi.DovizKurlari:
                case AltMenuTipi.Gruplar:
                case AltMenuTipi.Birimler:
                case AltMenuTipi.OdemeYontemleri:
                    frmSabitler sabitler = Ekran as frmSabitler ?? new frmSabitler();
                    Goster(sabitler);
                    sabitler.SayfaAc(tip);
                    break;
                case AltMenuTipi.CariEkle:
                    Pencere(new frmCari(0, "", 2, false, false));
                    break;
                case AltMenuTipi.CariTedarikci:
                    Goster(new frmListCari(1));
                    break;
                case AltMenuTipi.CariMusteri:
                    Goster(new frmListCari(2));
                    break;
                case AltMenuTipi.CariBayi:
                    Goster(new frmListCari(4));
                    break;
                case AltMenuTipi.StokList:
                    Pencere(new frmStoklarPos());
                    break;
                case AltMenuTipi.Sayim:
                    Goster(new frmListStokSay());
                    break;
            }
        }

        /// <summary>
        /// Puts a screen in the window in place of the one shown before.
        /// </summary>
        void Goster(Form f)
        {
            if (Ekran == f) return;
            Ekran?.Close();
            Ekran = f;
            f.TopLevel = false;
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            f.FormClosed += (s, e) => { if (Ekran == s) Ekran = null; };
            pnlEkran.Controls.Add(f);
            f.Show();
        }

        // A dialog of its own (cards, settings, screens of the sales side).
        static void Pencere(Form f)
        {
            using (f)
                f.ShowDialog();
        }

        // The settings screen on the group a sub-button names.
        static void Ayarlar(string sayfa)
        {
            using (frmAyarlar a = new frmAyarlar(false))
            {
                TabControl tab = a.Controls.OfType<TabControl>().FirstOrDefault();
                TabPage secilen = tab?.TabPages.Cast<TabPage>().FirstOrDefault(u => u.Text == sayfa);
                if (secilen != null) tab.SelectedTab = secilen;
                a.ShowDialog();
            }
        }

        /// <summary>
        /// The invoice list; the invoice screens call it after saving.
        /// </summary>
        public void FaturaListesi()
        {
            if (Ekran is frmListFatura liste) liste.Doldur();
            else Goster(new frmListFatura());
            Activate();
        }

        /// <summary>
        /// The dispatches of a period to invoice by account (the route book's bulk invoice).
        /// </summary>
        public void SevkiyatFaturasi()
        {
            Goster(new frmSevkiyatFaturasi());
        }

        /// <summary>
        /// The cash movements (the POS cash list).
        /// </summary>
        public void Kasa()
        {
            Pencere(new frmListPosKasa());
        }

        /// <summary>
        /// The incoming e-invoices.
        /// </summary>
        public void GelenEFatura()
        {
            Goster(new frmGelenEFAT());
        }

        /// <summary>
        /// The notifications received from BKTS; its calls need a token, and the account's name comes
        /// with it.
        /// </summary>
        public void BktsBildirimleri()
        {
            var con = new dbHelper().con();
            if (BKTS.GetToken(con) == "")
            {
                Msj.UyariGoster("BKTS'ye bağlanılamadı!");
                return;
            }
            BKTS.GetFirmaAdi(con);
            Goster(new frmBktsGelenBildirimler { Text = "BKTS Gelen Bildirimler - " + Ayar.BktsFirmaAdi });
        }

        #region Tasarım
        private FlowLayoutPanel pnlMenu, pnlAltMenu;
        private Panel pnlEkran;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem bbtnKasa, bbtnSevkiyatFaturasi, bbtnFaturalar, bbtnCekler, bbtnFiyatListesi, bbtnPlasiyerDefteri, bbtnGelenEFatura, bbtnBkts, bbtnKapat;

        private void InitializeComponent()
        {
            pnlMenu = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 136, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true,
                Padding = new Padding(5), BackColor = Color.FromArgb(35, 52, 71) };
            pnlAltMenu = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 116, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true,
                Padding = new Padding(5), BackColor = Color.FromArgb(52, 73, 94) };
            pnlEkran = new Panel { Dock = DockStyle.Fill, BackColor = Color.WhiteSmoke };

            barManager1 = new BarManager();
            barManager1.BeginInit();
            bar1 = new Bar { BarName = "Main menu", Text = "Main menu", DockStyle = BarDockStyle.Top };
            bbtnKasa = new BarButtonItem(barManager1, "Kasa");
            bbtnKasa.ItemClick += (s, e) => Kasa();
            bbtnSevkiyatFaturasi = new BarButtonItem(barManager1, "Sevkiyat Faturası");
            bbtnSevkiyatFaturasi.ItemClick += (s, e) => SevkiyatFaturasi();
            bbtnFaturalar = new BarButtonItem(barManager1, "Faturalar");
            bbtnFaturalar.ItemClick += (s, e) => FaturaListesi();
            bbtnCekler = new BarButtonItem(barManager1, "Çek / Senet");
            bbtnCekler.ItemClick += (s, e) => Goster(new frmListCek());
            bbtnFiyatListesi = new BarButtonItem(barManager1, "Fiyat Listesi");
            bbtnFiyatListesi.ItemClick += (s, e) => Goster(new frmListFiyat());
            bbtnPlasiyerDefteri = new BarButtonItem(barManager1, "Plasiyer Defteri");
            bbtnPlasiyerDefteri.ItemClick += (s, e) => Pencere(new frmPlasiyerDefteri(DateTime.Today));
            bbtnGelenEFatura = new BarButtonItem(barManager1, "Gelen e-Faturalar");
            bbtnGelenEFatura.ItemClick += (s, e) => GelenEFatura();
            bbtnBkts = new BarButtonItem(barManager1, "BKTS Bildirimleri");
            bbtnBkts.ItemClick += (s, e) => BktsBildirimleri();
            bbtnKapat = new BarButtonItem(barManager1, "Kapat");
            bbtnKapat.ItemClick += (s, e) => Close();
            // Each screen is on the bar where its module is on.
            bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnKasa));
            bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnFaturalar));
            if (Modul.CekSenet) bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnCekler));
            bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnFiyatListesi));
            if (Modul.Sevkiyat) bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnPlasiyerDefteri));
            if (Modul.Sevkiyat) bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnSevkiyatFaturasi));
            if (Modul.EDonusum) bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnGelenEFatura));
            if (Ayar.BktsAktif) bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnBkts));
            bar1.LinksPersistInfo.Add(new LinkPersistInfo(bbtnKapat, true));
            barManager1.Bars.Add(bar1);
            barManager1.MainMenu = bar1;

            Controls.Add(pnlEkran);
            Controls.Add(pnlAltMenu);
            Controls.Add(pnlMenu);
            barManager1.Form = this;
            barManager1.EndInit();
            Font = new Font("Calibri", 11F);
            Name = "frmBackMain";
            Text = "Arka Ofis";
            ClientSize = new Size(1200, 720);
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
            Load += frmBackMain_Load;
        }
        #endregion
    }
}
