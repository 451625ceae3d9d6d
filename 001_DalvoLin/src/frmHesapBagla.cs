/*
 * Builds one grid row per active account for the chosen salesman's day, then writes the route
 * back. Doldur reads the salesman's stored route order and computes the day's dispatch lines
 * through VT.ListSevkiyat and VT.SevkDetayHesapla. It joins both onto the account list into
 * satirlar, which the grid shows and edits in place. Kaydet walks that same satirlar list, so
 * whatever the grid changed is what gets stored. The oynama flag keeps the salesman combo's change
 * handler from reloading while Load is still setting it.
 */
using Dapper;
using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The day's summary of a salesman's route: every active account, whether it is on the route
    /// and in which order (frPlasiyerSira, saved through DB.EklePlasiyerSira), with the day's
    /// delivered amount and collections. The route book lists the linked accounts.
    /// </summary>
    public partial class frmHesapBagla : Form
    {
        dbHelper db = new dbHelper();
        DateTime trh;
        /// <summary>
        /// True only while Load fills and presets the salesman combo; the change handler skips
        /// Doldur then, so the grid loads once, at the end of Load.
        /// </summary>
        bool oynama = false;
        List<HesapSatir> satirlar = new List<HesapSatir>();

        public class HesapSatir
        {
            public int CariId { get; set; }
            public bool Secili { get; set; }
            public int SiraNo { get; set; }
            public string Cari { get; set; }
            public decimal Satis { get; set; }
            public decimal Tahsilat { get; set; }
        }

        public frmHesapBagla(DateTime _trh)
        {
            InitializeComponent();
            trh = Tarih.GunBasi(_trh);
        }

        private void frmHesapBagla_Load(object sender, EventArgs e)
        {
            Text = "Gün Özeti - " + trh.ToString("dd.MM.yyyy");
            oynama = true;
            Devex.ComboEdit(cbbPlasiyer, DoldurTipi.Plasiyer);
            // As in the route book, the only salesman is chosen at once.
            if (VT.Say(db.con(), "select count(Id) from frKullanici where Aktif = 1 and YetkiTipi = 6") == 1)
                cbbPlasiyer.EditValue = VT.Min(db.con(), "frKullanici where Aktif = 1 and YetkiTipi = 6");
            oynama = false;
            Doldur();
        }

        public bool Doldur()
        {
            try
            {
                int plasiyerId = Convert.ToInt32(cbbPlasiyer.EditValue ?? 0);
                // With no salesman picked (null counts as 0) the grid is emptied and nothing is
                // read.
                if (plasiyerId == 0) { gridControl1.DataSource = null; return false; }
                var siralar = db.con().Query<frPlasiyerSira>("select * from frPlasiyerSira where PlasiyerId = @PlasiyerId", new { PlasiyerId = plasiyerId }).ToList();
                var gun = VT.SevkDetayHesapla(db.con(), VT.ListSevkiyat(db.con(), trh, plasiyerId, 0, false, Ayar.SubeId));
                // Banks, branches and staff are no route accounts.
                satirlar = VT.ListCari(db.con()).Where(u => u.Aktif && u.Tip != (int)CariTipi.Banka && u.Tip != (int)CariTipi.Sube && u.Tip != (int)CariTipi.Personel)
                    .Select(c =>
                    {
                        var s = siralar.FirstOrDefault(u => u.CariId == c.Id);
                        // An account may have several dispatch lines for the day; they are summed,
                        // and an account with none gets 0 for both amounts.
                        var g = gun.Where(u => u.CariId == c.Id).ToList();
                        return new HesapSatir
                        {
                            CariId = c.Id,
                            Cari = c.Ad,
                            Secili = s != null,
                            SiraNo = s?.SiraNo ?? 0,
                            Satis = g.Sum(u => u.SatisTutari),
                            Tahsilat = g.Sum(u => u.Tahsilat + u.CekTahsilat + u.BankaTahsilat)
                        };
                    })
                    .OrderBy(u => u.Secili ? 0 : 1).ThenBy(u => u.SiraNo).ThenBy(u => u.Cari).ToList();
                // Rows arrive linked first in route order, then the rest by name: linked B (SiraNo
                // 1), linked A (SiraNo 2) and unlinked C give B, A, C, since every unlinked
                // account has SiraNo 0.
                gridControl1.DataSource = satirlar;
                // The totals cover every row, linked or not.
                lblToplam.Text = "Satış: " + satirlar.Sum(u => u.Satis).ToString("n2") + "   Tahsilat: " + satirlar.Sum(u => u.Tahsilat).ToString("n2");
                return true;
            }
            catch (Exception ex)
            {
                // A failure is logged and false returned; the grid keeps what it showed before.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void cbbPlasiyer_EditValueChanged(object sender, EventArgs e)
        {
            if (!oynama) Doldur();
        }

        /// <summary>
        /// Writes the route: linked accounts with their order, unlinked ones removed.
        /// </summary>
        public bool Kaydet()
        {
            int plasiyerId = Convert.ToInt32(cbbPlasiyer.EditValue ?? 0);
            if (plasiyerId == 0) { Msj.UyariGoster("Plasiyer seçiniz..."); return false; }
            foreach (var s in satirlar)
                DB.EklePlasiyerSira(db.con(), plasiyerId, s.CariId, s.SiraNo, s.Secili, true);
            // An open route book reloads so it lists the new links, and Doldur then re-sorts this
            // grid by the stored order.
            frmPlasiyerDefteri p = (frmPlasiyerDefteri)Application.OpenForms["frmPlasiyerDefteri"];
            if (p != null) p.Cek();
            Doldur();
            return true;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited into satirlar before Kaydet reads it.
            gridView1.CloseEditor();
            if (Kaydet()) Msj.BilgiGoster("Güzergah kaydedildi.");
        }
    }
}
