/*
 * Lists price report rows for the chosen item type and active/passive filter, adds a profit
 * percentage to each row's cost, and paints rows dark red when that marked-up cost reaches any
 * positive sale price. The constructor sets default filter values and wires the menus; Load
 * restores the saved grid layout and sets the percentage to 0. The Listele button parses the
 * percentage into secilenYuzde and calls Listele, which fetches rows, computes NetMaliyet (falling
 * back to recipe detail costs when no cost is known), binds the grid and clears degistirme.
 * RowCellStyle does nothing until degistirme is false, and it reads secilenYuzde, so a listing
 * must happen before any highlighting.
 */
using Dapper;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    public partial class frmListFiyat : Form
    {
        /// <summary>
        /// Each query below calls db.con() for its connection rather than keeping one open.
        /// </summary>
        dbHelper db = new dbHelper();
        /// <summary>
        /// Stays true until the first successful listing, which keeps RowCellStyle from colouring
        /// the empty grid bound at design time.
        /// </summary>
        bool degistirme = true;

        public frmListFiyat()
        {
            InitializeComponent();
            DilKontrol();
        }
        /// <summary>
        /// Sets the title from Dil and starts both radio groups at value 1, so the first listing
        /// uses type 1 and the active filter without the user choosing.
        /// </summary>
        void DilKontrol()
        {
            this.Text = Dil.Fiyatlar;
            rgAktifPasifMenu.EditValue = 1;
            rgTip.EditValue = 1;

            rgAktifPasifMenu.EditValueChanged += rgAktifPasif_SelectedIndexChanged;
            rgTip.EditValueChanged += rgUrunMalzeme_SelectedIndexChanged;

            // Layout reset and the save on close both use the key "ListFiyat", the same key Load
            // restores from, so they all act on one stored layout.
            mnYerlesimiSifirla.Click += (sender2, e2) => Devex.DevexYerlesimiSifirla(gridView1, "ListFiyat");
            mnYedekle.Click += (sender2, e2) => Devex.DevexYedekle(gridView1);
            mnGeriYukle.Click += (sender2, e2) => Devex.DevexGeriYukle(gridView1);
            mnYazdir.Click += (sender2, e2) => Devex.GridYazdir(gridControl1, "Fiyat Listesi");

            FormClosed += (sender2, e2) => Devex.DevexDuzenKaydet(gridView1, "ListFiyat");
        }

        private void rgUrunMalzeme_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void rgAktifPasif_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true after binding the new rows, or false after logging any exception; on
        /// failure the grid keeps its previous rows and degistirme keeps its value.
        /// </summary>
        public bool Listele()
        {
            int tip = 0, aktif = 0;
            List<FiyatRaporu> raporlar;
            try
            {
                // The casts need boxed ints, which the radio group items supply (0/1/2 for the
                // filter, 1/2 for the type).
                tip = (int)rgTip.EditValue;
                aktif = (int)rgAktifPasifMenu.EditValue;
                raporlar = VT.ListFiyatRaporu(db.con(), tip, aktif, Ayar.SubeId).ToList();

                // Parses the percentage again here; if it isn't an int, rows are bound with
                // NetMaliyet left as fetched.
                string yuzdeTxt = nmKarYuzde.EditValue.ToString();
                int yuzde = 0;
                if (int.TryParse(yuzdeTxt, out yuzde))
                {

                    foreach (var r in raporlar)
                    {
                        // The base cost is the first non-zero of Maliyet, SonAlis, AlisFiyati.
                        // Example: Maliyet 0, SonAlis 20, AlisFiyati 18, yuzde 10 gives 20 * 10 /
                        // 100 = 2 and NetMaliyet 22.
                        decimal karYuzde = r.Maliyet;
                        if (karYuzde == 0) karYuzde = r.SonAlis;
                        if (karYuzde == 0) karYuzde = r.AlisFiyati;
                        karYuzde = (karYuzde * yuzde) / 100;
                        if (r.Maliyet > 0)
                            karYuzde = r.Maliyet + karYuzde;
                        else if (r.SonAlis > 0)
                            karYuzde = r.SonAlis + karYuzde;
                        else if (r.AlisFiyati > 0)
                            karYuzde = r.AlisFiyati + karYuzde;
                        r.NetMaliyet = karYuzde;

                        // Zero only when all three cost fields are zero (or negative), so the cost
                        // is rebuilt from the recipe details dated today.
                        if (karYuzde == 0)
                        {
                            var detaylar = VT.ListReceteDetay(db.con(), Ayar.SubeId, r.Id, DateTime.Today);
                            // Only with multiple depots are zero-cost recipe lines repriced and
                            // the rows from ListReceteCl for the product itself appended before
                            // summing.
                            if (Modul.CokluDepo)
                            {
                                foreach (var item in detaylar)
                                {
                                    if (item.BirimMaliyet == 0)
                                    {
                                        // Repricing happens only if the used product has at least
                                        // one transfer with positive cost and quantity and Donusum
                                        // = 1.
                                        var cct = VT.ExecInt(db.con(), $@"select count(Id) from frDepoTransfer 
                                                            where Maliyet > 0 and Donusum = 1 
                                                            and Miktar > 0 and UrunId = {item.KullanilanUrunId}");
                                        if (cct > 0)
                                        {
                                            var ctms = VT.ListReceteCl(db.con(), item.KullanilanUrunId);
                                            // When any entry's Malzeme contains "ORTALAMA", the
                                            // last such entry's unit cost times the used quantity
                                            // wins; otherwise all entries' unit costs are summed
                                            // and multiplied by the quantity.
                                            if (ctms.Count(u => u.Malzeme.Contains("ORTALAMA")) > 0)
                                                item.BirimMaliyet = ctms.Where(u => u.Malzeme.Contains("ORTALAMA")).LastOrDefault().BirimMaliyet * item.KullanilanMiktar;
                                            else
                                                item.BirimMaliyet = ctms.Sum(u => u.BirimMaliyet) * item.KullanilanMiktar;
                                        }
                                    }
                                }

                                var ctm = VT.ListReceteCl(db.con(), r.Id);
                                detaylar.AddRange(ctm);
                            }
                            // The recipe total overwrites Maliyet as well as NetMaliyet, and the
                            // percentage is not applied to it; RowCellStyle later reads this
                            // Maliyet from the grid.
                            decimal detayToplam = detaylar.Sum(u => u.BirimMaliyet);
                            r.NetMaliyet = detayToplam;
                            r.Maliyet = detayToplam;
                        }
                    }

                }

                // Binding the list directly replaces the designer's binding source as the grid's
                // data source.
                gridControl1.DataSource = raporlar;
                degistirme = false;
                return true;
            }
            catch (Exception e1)
            {
                Log.Yzdb(db.con(), e1, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        private void frmListFiyat_Load(object sender, EventArgs e)
        {
            bool popUpEditor = Devex.DevexDuzenYukle(gridView1, "ListFiyat");
            nmKarYuzde.EditValue = 0;
        }

        /// <summary>
        /// Runs for every cell, so each cell of a row gets the same colour decision and the whole
        /// row is painted; errors are written to the text log instead of being thrown.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (!degistirme)
            {
                if (gridView1.RowCount == 0) return;
                if (e.RowHandle >= 0)
                {
                    GridView view = sender as GridView;

                    try
                    {
                        decimal sonAlis = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colSonAlis));
                        decimal alisFiyati = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colAlisFiyati));
                        decimal maliyet = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colMaliyet));

                        decimal fiyat1 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colTezgahFiyat));
                        decimal fiyat2 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colMasaFiyat));
                        decimal fiyat3 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colPaketFiyat));
                        decimal fiyat4 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colOzelFiyat2));
                        decimal fiyat5 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colOzelFiyat3));
                        decimal fiyat6 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colEkFiyat1));
                        decimal fiyat7 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colEkFiyat2));
                        decimal fiyat8 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colEkFiyat3));
                        decimal fiyat9 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colEkFiyat4));
                        decimal fiyat10 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colEkFiyat5));
                        decimal fiyat11 = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colEkFiyat6));

                        int handle = e.RowHandle;

                        Console.WriteLine(handle.ToString());

                        // When either purchase price is positive, the smaller of the two is the
                        // base, and a positive Maliyet replaces it. If one of the two is zero the
                        // smaller is zero, so the row is only checked when Maliyet is positive.
                        if (sonAlis > 0 || alisFiyati > 0)
                        {
                            decimal deger = sonAlis < alisFiyati ? sonAlis : alisFiyati;
                            if (maliyet > 0)
                                deger = maliyet;
                            if (deger > 0)
                            {
                                // Example: base 10 and secilenYuzde 20 give 10 * 20 / 100 = 2, so
                                // deger becomes 12; a TezgahFiyat of 11 then counts, and the row
                                // turns dark red.
                                if (secilenYuzde > 0)
                                {
                                    var dgr = deger;
                                    deger = (deger * secilenYuzde) / 100;
                                    deger += dgr;
                                }
                                int sayac = 0;

                                // Each positive price at or below deger adds one; a zero price is
                                // never counted, so items without that price type can't trigger
                                // the colour.
                                if (fiyat1 > 0 && deger >= fiyat1)
                                    sayac++;
                                if (fiyat2 > 0 && deger >= fiyat2)
                                    sayac++;
                                if (fiyat3 > 0 && deger >= fiyat3)
                                    sayac++;
                                if (fiyat4 > 0 && deger >= fiyat4)
                                    sayac++;

                                // The OzelFiyat3 comparison is skipped when the connected
                                // database's name contains this text; the other branch below
                                // always includes it.
                                if (!db.con().Database.Contains("ORNEKMUSTERI"))
                                {
                                    if (fiyat5 > 0 && deger >= fiyat5)
                                        sayac++;
                                }

                                if (fiyat6 > 0 && deger >= fiyat6)
                                    sayac++;
                                if (fiyat7 > 0 && deger >= fiyat7)
                                    sayac++;
                                if (fiyat8 > 0 && deger >= fiyat8)
                                    sayac++;
                                if (fiyat9 > 0 && deger >= fiyat9)
                                    sayac++;
                                if (fiyat10 > 0 && deger >= fiyat10)
                                    sayac++;
                                if (fiyat11 > 0 && deger >= fiyat11)
                                    sayac++;

                                if (sayac > 0)
                                {
                                    e.Appearance.BackColor = Color.DarkRed;
                                    e.Appearance.ForeColor = Color.White;
                                }
                            }
                        }
                        else
                        {
                            // With no positive purchase prices, only a positive Maliyet is
                            // compared, after the same percentage markup.
                            if (maliyet > 0)
                            {
                                decimal deger = maliyet;
                                if (secilenYuzde > 0)
                                {
                                    var dgr = deger;
                                    deger = (deger * secilenYuzde) / 100;
                                    deger += dgr;
                                }
                                int sayac = 0;

                                if (fiyat1 > 0 && deger >= fiyat1)
                                    sayac++;
                                if (fiyat2 > 0 && deger >= fiyat2)
                                    sayac++;
                                if (fiyat3 > 0 && deger >= fiyat3)
                                    sayac++;
                                if (fiyat4 > 0 && deger >= fiyat4)
                                    sayac++;
                                if (fiyat5 > 0 && deger >= fiyat5)
                                    sayac++;
                                if (fiyat6 > 0 && deger >= fiyat6)
                                    sayac++;
                                if (fiyat7 > 0 && deger >= fiyat7)
                                    sayac++;
                                if (fiyat8 > 0 && deger >= fiyat8)
                                    sayac++;
                                if (fiyat9 > 0 && deger >= fiyat9)
                                    sayac++;
                                if (fiyat10 > 0 && deger >= fiyat10)
                                    sayac++;
                                if (fiyat11 > 0 && deger >= fiyat11)
                                    sayac++;

                                if (sayac > 0)
                                {
                                    e.Appearance.BackColor = Color.DarkRed;
                                    e.Appearance.ForeColor = Color.White;
                                }
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        Log.YazTxt("ListFiyat gridView1_RowCellStyle - " + e1.Message.ToString());
                    }

                }
            }
        }

        /// <summary>
        /// Set only by the button handler, and read by RowCellStyle for the markup; it keeps its
        /// last value between listings.
        /// </summary>
        int secilenYuzde = 0;
        /// <summary>
        /// If the percentage text doesn't parse as an int, nothing is listed and secilenYuzde keeps
        /// its previous value. Listele catches its own exceptions, so the loader is closed either
        /// way.
        /// </summary>
        private void btnListele_ItemClick(object sender, ItemClickEventArgs e)
        {
            string pTxt = nmKarYuzde.EditValue.ToString();
            int pInt = 0;
            bool result = int.TryParse(pTxt, out pInt);

            if (result)
            {
                secilenYuzde = pInt;
                Loader.Ac("Listeleniyor...", "Bekleyiniz..");
                Listele();
                Loader.Kapat();
            }

        }
    }
}
