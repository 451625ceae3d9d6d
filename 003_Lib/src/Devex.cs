using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Lib
{
    public partial class Devex
    {
        public static int Yetki
        {
            get;
            set;
        }

        public static int HesapAlDovizGridYukseklik
        {
            get;
            set;
        }

        /// <summary>
        /// Font files are loaded by relative path, so they are looked up in the process's working
        /// directory. An unknown tip leaves yol empty, and AddFontFile then throws.
        /// </summary>
        public static System.Drawing.Font fontla(Lib.FontTipi tip, int buyukluk)
        {
            System.Drawing.Text.PrivateFontCollection fonts = new System.Drawing.Text.PrivateFontCollection();
            string yol = "";
            System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;

            switch (tip)
            {
                case Lib.FontTipi.Digital:
                    yol = "digital-7 (italic).ttf";
                    fontStyle = System.Drawing.FontStyle.Italic;
                    break;
                case Lib.FontTipi.HollanSerif:
                    yol = "Roboto-Regular.ttf";
                    fontStyle = System.Drawing.FontStyle.Regular;
                    break;
            }

            fonts.AddFontFile(yol);

            // Families[0] is the family that came from the one file just added.
            Font font = new Font(fonts.Families[0], buyukluk, fontStyle);

            return font;
        }

        /// <summary>
        /// Passes only digits, control keys such as Backspace, and '-'. The minus sign is allowed
        /// anywhere and any number of times, so the text can still fail to parse as an int.
        /// </summary>
        public static void Int_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '-')
            {
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            }
        }

        public static System.Drawing.Font font()
        {
            return new Font("Calibri", 11f);
        }

        public static System.Drawing.Font font(int buyukluk)
        {
            return new Font("Calibri", buyukluk);
        }

        public static System.Drawing.Font font(int buyukluk, bool kalin)
        {
            if (kalin)
                return new Font("Calibri", buyukluk, System.Drawing.FontStyle.Bold);
            else
                return new Font("Calibri", buyukluk);
        }

        /// <summary>
        /// Shrinks the size as the text grows: up to 15 characters gives 11, 16 to 21 gives 10, and
        /// 22 or more gives 9. For example, "Kasa Raporu Listesi" has 19 characters and gets size
        /// 10.
        /// </summary>
        public static System.Drawing.Font font(string metin)
        {
            int boyut = 11;
            int uzunluk = metin.Length;

            if (uzunluk > 15 && uzunluk < 22)
                boyut = 10;
            else if (uzunluk > 21)
                boyut = 9;

            return new Font("Calibri", boyut);
        }

        /// <summary>
        /// Bold menu text: up to 7 characters gives 17, 8 to 17 gives 13, and 18 or more gives 11.
        /// For example, "Masalar" has 7 characters and gets size 17.
        /// </summary>
        public static System.Drawing.Font MenuFont(string metin)
        {
            int boyut = 17;
            int uzunluk = metin.Length;

            if (uzunluk > 7 && uzunluk < 18)
                boyut = 13;
            else if (uzunluk > 17)
                boyut = 11;

            return new Font("Calibri", boyut, System.Drawing.FontStyle.Bold);
        }

        public static string ProgramAdi = "LorbeVik";
        public static string ParaBirim = "TL";
        public static string ParaSimge = "TL";
        public static string DataAdi
        {
            get;
            set;
        }
    

        /// <summary>
        /// The support line the start-up's connection errors end with.
        /// </summary>
        public static string MusteriHizmetleri = "0850 000 00 00";

        /// <summary>
        /// The program's cover-count pad and customer display. Lib can't reference the program's
        /// forms, so the program sets these before its sales screen opens.
        /// </summary>
        public static Func<Form> KuverFormu;
        public static Func<Form> MusteriEkraniFormu;
        static Form musteriEkrani;

        /// <summary>
        /// The payment screen's currency grid holds a header and one row per currency (DovizTipi),
        /// each row a 25th of the screen height.
        /// </summary>
        public static void HesapAlDovizGridHesapla()
        {
            HesapAlDovizGridYukseklik = (Enum.GetValues(typeof(DovizTipi)).Length + 1) * Screen.PrimaryScreen.Bounds.Height / 25;
        }

        /// <summary>
        /// A customer display needs its setting on and a second screen.
        /// </summary>
        public static bool MusteriEkraniVarmi()
        {
            return Ayar.MusteriEkraniAktif && Screen.AllScreens.Length > 1;
        }

        /// <summary>
        /// Opens the customer display full size on the second screen, once.
        /// </summary>
        public static void MusteriEkrani()
        {
            try
            {
                if (!Ayar.MusteriEkrani || MusteriEkraniFormu == null) return;
                if (musteriEkrani != null && !musteriEkrani.IsDisposed) return;
                Screen ikinci = Screen.AllScreens.FirstOrDefault(u => !u.Primary);
                if (ikinci == null) return;
                musteriEkrani = MusteriEkraniFormu();
                musteriEkrani.StartPosition = FormStartPosition.Manual;
                musteriEkrani.Bounds = ikinci.Bounds;
                musteriEkrani.Show();
            }
            catch (Exception ex)
            {
                Log.YazTxt("Devex MusteriEkrani - " + ex.Message);
            }
        }

        /// <summary>
        /// A new ticket at a table of a table hall asks the number of covers when a cover product
        /// exists; the pad gives the number to the sales screen (frmSatis.KuverYakala).
        /// </summary>
        public static void KuverKontrol(int masaId)
        {
            try
            {
                if (masaId <= 0 || KuverFormu == null) return;
                dbHelper db = new dbHelper();
                frMasa masa = Bilgi.Masa(db.con(), masaId);
                if (masa == null || masa.Salon == null || masa.Salon.Tip != (int)VT.SalonTipi.Masa) return;
                if (Bilgi.KuverUrun(db.con()) == null) return;
                using (Form f = KuverFormu())
                    f.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.YazTxt("Devex KuverKontrol - " + ex.Message);
            }
        }

        /// <summary>
        /// Where the sales screen's radial menu opens: the middle of the main screen.
        /// </summary>
        public static Point Konumla()
        {
            Rectangle alan = Screen.PrimaryScreen.WorkingArea;
            return new Point(alan.Left + alan.Width / 2, alan.Top + alan.Height / 2);
        }

        /// <summary>
        /// The price line under a product button's name, when the setting shows prices.
        /// </summary>
        public static string cekUrunFiyat(decimal fyt)
        {
            if (!Ayar.UrundeFiyatGoster) return "";
            return Environment.NewLine + (fyt.ToString("n2") + " " + ParaSimge).Trim();
        }

        /// <summary>
        /// The rows a combo of the given kind lists, with the field it shows and the field that is
        /// its value. id is the category whose sub-categories are listed.
        /// </summary>
        static object Liste(DoldurTipi tip, int id, out string gosterilen, out string deger)
        {
            dbHelper db = new dbHelper();
            gosterilen = "Ad";
            deger = "Id";
            switch (tip)
            {
                case DoldurTipi.Kategori:
                    gosterilen = "Kategori";
                    return VT.ListKateg(db.con()).OrderBy(u => u.SiraNo).ToList();
                case DoldurTipi.AltKategori:
                    gosterilen = "AltKategori";
                    return VT.ListAltKateg(db.con(), id).OrderBy(u => u.SiraNo).ToList();
                case DoldurTipi.Birim:
                case DoldurTipi.Birimler:
                    gosterilen = "Birim";
                    return VT.ListBirim(db.con());
                case DoldurTipi.Kdv:
                    gosterilen = "Oran";
                    return VT.ListKdv(db.con());
                case DoldurTipi.Yazici:
                    gosterilen = "YaziciAdi";
                    return VT.YazicilarCek(db.con());
                case DoldurTipi.Urunler:
                    gosterilen = "UrunAdi";
                    return VT.TSTumUrun(db.con());
                case DoldurTipi.Depolar:
                    gosterilen = "DepoAdi";
                    return VT.ListDepo(db.con());
                case DoldurTipi.HizliMenu:
                    // 0 is a product in no quick menu.
                    gosterilen = "HizliMenu";
                    List<frHizliMenu> menuler = VT.ListHizliMenu(db.con());
                    menuler.Insert(0, new frHizliMenu { Id = 0, HizliMenu = "-" });
                    return menuler;
                case DoldurTipi.CariAd:
                    return VT.ListCari(db.con()).Where(u => u.Aktif).ToList();
                case DoldurTipi.CariId:
                    // Passive accounts too, so a saved invoice shows its account.
                    return VT.ListCari(db.con());
                case DoldurTipi.Odeme:
                    // 9999 no payment, 0 cash, 9998 offset against another account, else a bank.
                    List<frCari> odemeler = new List<frCari>
                    {
                        new frCari { Id = 9999, Ad = "Ödeme Yok" },
                        new frCari { Id = 0, Ad = Dil.Nakit },
                        new frCari { Id = 9998, Ad = "Mahsup" }
                    };
                    odemeler.AddRange(VT.ListCari(db.con()).Where(u => u.Aktif && u.Tip == (int)CariTipi.Banka));
                    return odemeler;
                case DoldurTipi.Plasiyer:
                    return VT.ListKullanici(db.con(), 1).Where(u => u.YetkiTipi == 6).ToList();
                case DoldurTipi.Servis:
                    gosterilen = "Servis";
                    return VT.ListServis(db.con());
                case DoldurTipi.TumSubeler:
                    return VT.ListSube(db.con());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills a combo with the list tip names; its value is the row's Id.
        /// </summary>
        public static void Combo(ComboBox cbb, DoldurTipi tip, int id = 0)
        {
            try
            {
                object liste = Liste(tip, id, out string gosterilen, out string deger);
                cbb.DataSource = null;
                cbb.DisplayMember = gosterilen;
                cbb.ValueMember = deger;
                cbb.DataSource = liste;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Devex Combo - " + tip + " - " + ex.Message);
            }
        }

        public static void ComboEdit(LookUpEdit cbb, DoldurTipi tip, int id = 0)
        {
            RepoCombo(cbb.Properties, tip, "", id);
        }

        /// <summary>
        /// Fills a look-up editor's settings (a bar's or a grid's editor); bosMetin shows while
        /// nothing is chosen.
        /// </summary>
        public static void RepoCombo(RepositoryItemLookUpEdit repo, DoldurTipi tip, string bosMetin, int id = 0)
        {
            try
            {
                object liste = Liste(tip, id, out string gosterilen, out string deger);
                repo.NullText = bosMetin;
                repo.DisplayMember = gosterilen;
                repo.ValueMember = deger;
                repo.DataSource = liste;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Devex RepoCombo - " + tip + " - " + ex.Message);
            }
        }

        /// <summary>
        /// A date editor in a bar: day.month.year, never empty.
        /// </summary>
        public static void TarihMenuAyar(RepositoryItemDateEdit tarih)
        {
            tarih.DisplayFormat.FormatType = FormatType.DateTime;
            tarih.DisplayFormat.FormatString = "dd.MM.yyyy";
            tarih.EditFormat.FormatType = FormatType.DateTime;
            tarih.EditFormat.FormatString = "dd.MM.yyyy";
            tarih.Mask.EditMask = "dd.MM.yyyy";
            tarih.AllowNullInput = DefaultBoolean.False;
        }

        /// <summary>
        /// Passes digits, control keys and one decimal separator; '.' and ',' both type the
        /// culture's separator.
        /// </summary>
        public static void Dec_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                string ayirac = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                e.KeyChar = ayirac[0];
                e.Handled = sender is Control c && c.Text.Contains(ayirac);
            }
            else
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// A click on a box selects its text, so typing replaces it.
        /// </summary>
        public static void TxtSec(object sender, EventArgs e, Control txt)
        {
            if (txt is TextEdit edit)
                edit.SelectAll();
            else
                (txt as TextBoxBase)?.SelectAll();
        }

        /// <summary>
        /// An empty number box becomes 0, so it parses.
        /// </summary>
        public static void TxtSifirYap(Control txt)
        {
            if (txt.Text.Trim() == "")
                txt.Text = "0";
        }

        // Each view's own layout, kept when the saved one is applied, for DevexYerlesimiSifirla.
        static readonly ConditionalWeakTable<GridView, byte[]> ilkDuzenler = new ConditionalWeakTable<GridView, byte[]>();

        static string DuzenDosyasi(string ad)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProgramAdi, "Duzen", ad + ".xml");
        }

        /// <summary>
        /// Saves the grid's layout under the screen's name.
        /// </summary>
        public static void DevexDuzenKaydet(GridView view, string ad)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(DuzenDosyasi(ad)));
                view.SaveLayoutToXml(DuzenDosyasi(ad));
            }
            catch (Exception ex)
            {
                Log.YazTxt("Devex DevexDuzenKaydet - " + ex.Message);
            }
        }

        /// <summary>
        /// Applies the layout saved under the screen's name; false when there is none.
        /// </summary>
        public static bool DevexDuzenYukle(GridView view, string ad)
        {
            try
            {
                using (MemoryStream ilk = new MemoryStream())
                {
                    view.SaveLayoutToStream(ilk);
                    ilkDuzenler.Remove(view);
                    ilkDuzenler.Add(view, ilk.ToArray());
                }
                if (!File.Exists(DuzenDosyasi(ad))) return false;
                view.RestoreLayoutFromXml(DuzenDosyasi(ad));
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Devex DevexDuzenYukle - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Drops the saved layout and puts the grid back as the screen made it.
        /// </summary>
        public static void DevexYerlesimiSifirla(GridView view, string ad)
        {
            try
            {
                File.Delete(DuzenDosyasi(ad));
                if (ilkDuzenler.TryGetValue(view, out byte[] ilk))
                    using (MemoryStream ms = new MemoryStream(ilk))
                        view.RestoreLayoutFromStream(ms);
            }
            catch (Exception ex)
            {
                Log.YazTxt("Devex DevexYerlesimiSifirla - " + ex.Message);
            }
        }

        /// <summary>
        /// Saves the grid's layout to a file the user picks.
        /// </summary>
        public static void DevexYedekle(GridView view)
        {
            using (SaveFileDialog d = new SaveFileDialog { Filter = "XML (*.xml)|*.xml", FileName = "Duzen.xml" })
                if (d.ShowDialog() == DialogResult.OK)
                    view.SaveLayoutToXml(d.FileName);
        }

        /// <summary>
        /// Applies a layout from a file the user picks.
        /// </summary>
        public static void DevexGeriYukle(GridView view)
        {
            using (OpenFileDialog d = new OpenFileDialog { Filter = "XML (*.xml)|*.xml" })
                if (d.ShowDialog() == DialogResult.OK)
                    view.RestoreLayoutFromXml(d.FileName);
        }

        /// <summary>
        /// Prints the grid's visible columns and rows under a title, through a print preview.
        /// </summary>
        public static void GridYazdir(GridControl grid, string baslik)
        {
            GridView view = grid.MainView as GridView;
            if (view == null) return;
            List<GridColumn> sutunlar = view.Columns.Where(u => u.Visible).OrderBy(u => u.VisibleIndex).ToList();
            int satir = 0;
            using (Font yazi = new Font("Calibri", 9f))
            using (Font kalin = new Font("Calibri", 9f, FontStyle.Bold))
            using (PrintDocument belge = new PrintDocument { DocumentName = baslik })
            {
                belge.BeginPrint += (s, e) => satir = 0;
                belge.PrintPage += (s, e) =>
                {
                    Rectangle alan = e.MarginBounds;
                    float genislik = alan.Width / (float)Math.Max(1, sutunlar.Count);
                    float y = alan.Top;
                    e.Graphics.DrawString(baslik, font(14, true), Brushes.Black, alan.Left, y);
                    y += 30;
                    for (int i = 0; i < sutunlar.Count; i++)
                        e.Graphics.DrawString(sutunlar[i].Caption, kalin, Brushes.Black, new RectangleF(alan.Left + i * genislik, y, genislik, 18));
                    y += 20;
                    for (; satir < view.RowCount && y + 18 <= alan.Bottom; satir++, y += 18)
                        for (int i = 0; i < sutunlar.Count; i++)
                            e.Graphics.DrawString(view.GetRowCellDisplayText(satir, sutunlar[i]), yazi, Brushes.Black, new RectangleF(alan.Left + i * genislik, y, genislik, 18));
                    e.HasMorePages = satir < view.RowCount;
                };
                using (PrintPreviewDialog onizle = new PrintPreviewDialog { Document = belge, WindowState = FormWindowState.Maximized })
                    onizle.ShowDialog();
            }
        }

        /// <summary>
        /// A delete button column of the view, the given one or a new one at its end; the caller
        /// handles repo.ButtonClick and adds repo to the grid's RepositoryItems.
        /// </summary>
        public static GridButonSutunu GridButton(GridColumn sutun, GridView view)
        {
            RepositoryItemButtonEdit repo = new RepositoryItemButtonEdit { TextEditStyle = TextEditStyles.HideTextEditor };
            repo.Buttons.Add(new EditorButton(ButtonPredefines.Delete) { Caption = Dil.Sil });
            if (sutun == null)
            {
                sutun = new GridColumn { Name = "colButon", Caption = " " };
                view.Columns.Add(sutun);
            }
            sutun.ColumnEdit = repo;
            sutun.Width = 50;
            sutun.VisibleIndex = view.Columns.Count;
            return new GridButonSutunu { sutun = sutun, repo = repo };
        }

        public class GridButonSutunu
        {
            public GridColumn sutun;
            public RepositoryItemButtonEdit repo;
        }
    }
}
