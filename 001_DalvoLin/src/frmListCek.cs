/*
 * Shows cheques in a grid filtered by two radio groups, status and type, and acts on the focused
 * row through a context menu and a double-click. Each action reads the row's Id, reloads that
 * cheque with Lib.VT.CekBilgi, and checks its DurumId or TipId. It then shows a warning, opens a
 * dialog, or saves the changed record with Lib.DB.EkleCek. The degistirme flag keeps the radio
 * groups' change events from querying while Load sets their defaults. Listele needs both radio
 * groups to hold int values, because it casts them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lib;
using System.Reflection;

namespace DalvoLin
{
    public partial class frmListCek : Form
    {
        /// <summary>
        /// Every data and logging call in this form gets its connection from db.con().
        /// </summary>
        dbHelper db = new dbHelper();
        /// <summary>
        /// While true, both radio group change handlers skip Listele; only Load sets it.
        /// </summary>
        bool degistirme = false;

        public frmListCek()
        {
            InitializeComponent();

            // The key "ListCek" is the same one Load passes to DevexDuzenYukle and the close
            // handler passes to DevexDuzenKaydet.
            mnYerlesimiSifirla.Click += (sender2, e2) => Devex.DevexYerlesimiSifirla(gridView1, "ListCek");
            mnYedekle.Click += (sender2, e2) => Devex.DevexYedekle(gridView1);
            mnGeriYukle.Click += (sender2, e2) => Devex.DevexGeriYukle(gridView1);
            mnYazdir.Click += (sender2, e2) => Devex.GridYazdir(gridControl1, "Çek Senet Listesi");
            FormClosed += (sender2, e2) => Devex.DevexDuzenKaydet(gridView1, "ListCek");
        }

        private void frmListCek_Load(object sender, EventArgs e)
        {
            degistirme = true;
            Devex.DevexDuzenYukle(gridView1, "ListCek");
            // The flag stays true while both values are set, so neither EditValueChanged event
            // starts a query. Listele then runs exactly once, after the flag is cleared.
            degistirme = true;
            // These are boxed ints that match the radio item values: 0 is Tümü and 1 is Alınan
            // Çek. Listele's (int) casts rely on this.
            rgDurum.EditValue = 0;
            rgTip.EditValue = 1;
            degistirme = false;
            Listele();
        }

        /// <summary>
        /// Returns false on any exception, after logging it with the class and method names and
        /// calling Loader.Kapat. For example, Tümü with Alınan Çek becomes ListCek(con, 0, 1, 0, 0,
        /// SubeId).
        /// </summary>
        public bool Listele()
        {
            try
            {
                int durum = (int)rgDurum.EditValue;
                int tip = (int)rgTip.EditValue;

                List<Lib.frCek> liste = Lib.VT.ListCek(db.con(), durum, tip, 0, 0, Lib.Ayar.SubeId);
                // Sets the list straight on the grid, which replaces the BindingSource assigned at
                // design time.
                gridControl1.DataSource = liste;

                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                Loader.Kapat();
                return false;
            }
        }

        /// <summary>
        /// Status 1 or 2 opens frmCiroEt with the cheque Id, and any other status shows a warning.
        /// Status comes from the freshly read record, not from the grid cell.
        /// </summary>
        private void btnCiroEt_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            // Convert.ToInt32 turns a null cell into 0, so a row without an Id stops at the CekId
            // > 0 check.
            int CekId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));

            if (CekId > 0)
            {
                Lib.frCek x = Lib.VT.CekBilgi(db.con(), CekId);

                if (x != null)
                {
                    if (x.DurumId == 2)
                    {
                        frmCiroEt f = new frmCiroEt(CekId);
                        f.ShowDialog();
                    }
                    else if (x.DurumId == 1)
                    {
                        frmCiroEt f = new frmCiroEt(CekId);
                        f.ShowDialog();
                    }
                    else
                    {
                        Msj.UyariGoster("Sadece portföydeki çek ciro edilebilir!");
                    }
                }
            }
        }

        /// <summary>
        /// Only status 1 continues. The dialog gets the amount and Id from the record just read.
        /// </summary>
        private void btnTahsilEt_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            int CekId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));

            if (CekId > 0)
            {
                Lib.frCek x = Lib.VT.CekBilgi(db.con(), CekId);

                if (x != null)
                {
                    if (x.DurumId == 1)
                    {
                        frmCekTahsil frm = new frmCekTahsil(x.Tutar, x.Id);
                        frm.ShowDialog();
                    }
                    else
                    {
                        Msj.UyariGoster("Sadece portföydeki çek tahsil edilebilir!");
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order: type first, then status 4, then any status other than 2. For
        /// example, TipId 2 with DurumId 1 gives the not-endorsed warning, and TipId 2 with DurumId
        /// 2 opens frmCekOdeme.
        /// </summary>
        private void btnOdemeYap_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            int CekId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));

            if (CekId > 0)
            {
                Lib.frCek x = Lib.VT.CekBilgi(db.con(), CekId);

                if (x != null)
                {
                    if (x.TipId != 2)
                    {
                        Msj.UyariGoster("Sadece verilen çeke ödeme yapılabilir!");
                    }
                    else if (x.DurumId == 4)
                    {
                        Msj.UyariGoster("Ödeme yapılmış çeke tekrar ödeme yapılamaz!");
                    }
                    else if (x.DurumId != 2)
                    {
                        Msj.UyariGoster("Ciro edilmeyen çeke ödeme yapılamaz!");
                    }
                    else
                    {
                        frmCekOdeme frm = new frmCekOdeme(x.Id);
                        frm.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// A cheque already at status 3 is rejected before the confirmation question. If the user
        /// confirms, the whole reloaded record is saved with DurumId 3 and the grid is requeried.
        /// </summary>
        private void btnIptalEt_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            int CekId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));

            if (CekId > 0)
            {
                Lib.frCek x = Lib.VT.CekBilgi(db.con(), CekId);

                if (x != null)
                {
                    if (x.DurumId == 3)
                    {
                        Msj.UyariGoster("İptal durumda olan çek, tekrar iptal edilemez!");
                    }
                    else
                    {
                        bool sonuc = Msj.Soru("Seçili çeki iptal etmek istediğinizden emin misiniz?");

                        if (sonuc)
                        {
                            x.DurumId = 3;
                            Lib.DB.EkleCek(db.con(), x);
                            Listele();
                        }
                    }
                }
            }
        }

        private void rgDurum_EditValueChanged(object sender, EventArgs e)
        {
            if (!degistirme)
            {
                Listele();
            }
        }

        private void rgTip_EditValueChanged(object sender, EventArgs e)
        {
            if (!degistirme)
            {
                Listele();
            }
        }

        /// <summary>
        /// Colours only the Durum column, by its display text rather than DurumId. Portföy is sky
        /// blue, Ciro gold, İptal orange-red with white text, and any other text light green.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            // Negative handles are not data rows, so they are left unstyled.
            if (e.RowHandle < 0)
                return;

            var grd = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            try
            {
                // Any error while reading or styling is swallowed, so a failed cell does not stop
                // grid painting.
                string drm = grd.GetRowCellDisplayText(e.RowHandle, colDurum);

                if (e.Column.FieldName == "Durum")
                {
                    if (drm == "Portföy")
                    {
                        e.Appearance.BackColor = Color.SkyBlue;
                    }
                    else if (drm == "Ciro")
                    {
                        e.Appearance.BackColor = Color.Gold;
                    }
                    else if (drm == "İptal")
                    {
                        e.Appearance.BackColor = Color.OrangeRed;
                        e.Appearance.ForeColor = Color.White;
                    }
                    else
                    {
                        e.Appearance.BackColor = Color.LightGreen;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Type 2 cannot be created from this screen. For other types, any open frmAlinanCek, found
        /// by form name, is closed first, so only one is open. The new one opens with Id 0 and the
        /// current type.
        /// </summary>
        private void btnYeni_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int tip = (int)rgTip.EditValue;

            if (tip == 2)
            {
                Msj.UyariGoster("Verilen Çek, yalnızca banka ekranından oluşturulabilir!");
            }
            else
            {
                frmAlinanCek x = (frmAlinanCek)Application.OpenForms["frmAlinanCek"];
                if (x != null) x.Close();

                frmAlinanCek frm = new frmAlinanCek(0, tip);
                frm.Show();
            }
        }

        /// <summary>
        /// Only type 1 rows open for editing. Any open frmAlinanCek is closed first, as in
        /// btnYeni_ItemClick.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            int tip = (int)rgTip.EditValue;

            if (tip == 1)
            {
                int CekId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));

                if (CekId > 0)
                {
                    frmAlinanCek x = (frmAlinanCek)Application.OpenForms["frmAlinanCek"];
                    if (x != null) x.Close();

                    frmAlinanCek frm = new frmAlinanCek(CekId, tip);
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Keşide is the only column that allows editing, so changes here come from it. The new
        /// text is copied onto a freshly read record, and the whole record is saved.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            int CekId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));
            string Keside = Convert.ToString(gridView1.GetFocusedRowCellValue(colKeside));

            Lib.frCek x = Lib.VT.CekBilgi(db.con(), CekId);

            if (x != null)
            {
                x.Keside = Keside;
                Lib.DB.EkleCek(db.con(), x);
            }
        }

        /// <summary>
        /// Acts only on status 3 and does nothing silently otherwise. It clears the parties,
        /// amount, keşide and bank fields, sets status 1, saves, and requeries.
        /// </summary>
        private void btnPortfoyeCek_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0)
                return;

            int CekId = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));

            Lib.frCek x = Lib.VT.CekBilgi(db.con(), CekId);

            if (x != null)
            {
                if (x.DurumId == 3)
                {
                    x.CariId = 0;
                    x.CiroCariId = 0;
                    x.DurumId = 1;
                    x.Keside = "";
                    x.Tutar = 0;
                    x.AlinanBanka = "";
                    x.AlinanSube = "";
                    Lib.DB.EkleCek(db.con(), x);
                    Listele();
                }
            }
        }
    }
}
