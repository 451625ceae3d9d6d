using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// A salesman's service book for a day (the route book opens it for the next day): the
    /// quantity of each product for each account on the route, and what to load in total. The
    /// quantities are saved into the day's route-book lines.
    /// </summary>
    public partial class frmServisDefteri : Form
    {
        dbHelper db = new dbHelper();
        DateTime trh;
        int plasiyerId;
        List<frSevkiyat> liste = new List<frSevkiyat>();

        public class UrunToplam
        {
            public string Urun { get; set; }
            public string Birim { get; set; }
            public decimal Miktar { get; set; }
        }

        public frmServisDefteri(DateTime _trh, int _plasiyerId)
        {
            InitializeComponent();
            trh = Tarih.GunBasi(_trh);
            plasiyerId = _plasiyerId;
        }

        private void frmServisDefteri_Load(object sender, EventArgs e)
        {
            Text = "Servis Defteri - " + trh.ToString("dd.MM.yyyy");
            Doldur();
        }

        public bool Doldur()
        {
            try
            {
                // The route's lines of the day; missing ones are made with quantity 0.
                liste = VT.ListSevkiyat(db.con(), trh, plasiyerId, 0, true, Ayar.SubeId);
                gridControl1.DataSource = liste;
                Toplamlar();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        void Toplamlar()
        {
            gridControl2.DataSource = liste.GroupBy(u => u.UrunId).OrderBy(g => g.First().UrunSiraNo)
                .Select(g => new UrunToplam { Urun = g.First().Urun, Birim = g.First().Birim, Miktar = g.Sum(u => u.Miktar) }).ToList();
        }

        /// <summary>
        /// Saves a line's quantity. As in the route book, a line that has a dispatch note or an
        /// invoice number keeps its quantity, and a negative one is refused.
        /// </summary>
        public static bool MiktarYaz(frSevkiyat s, decimal miktar)
        {
            dbHelper db = new dbHelper();
            if (miktar < 0) return false;
            var sev = VT.SevkiyatBilgi(db.con(), s.Id);
            if (sev == null) return false;
            if (sev.IrsaliyeSeri != "" || sev.IrsaliyeSira != "" || sev.FaturaSeri != "" || sev.FaturaSira != "")
            {
                Msj.UyariGoster("Evrak numarası olan hareket değiştirilemez!");
                return false;
            }
            sev.Miktar = miktar;
            if (DB.EkleSevkiyat(db.con(), sev) <= 0) return false;
            s.Miktar = miktar;
            return true;
        }

        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.RowHandle < 0 || e.RowHandle >= liste.Count) return;
            var s = liste[e.RowHandle];
            decimal eski = VT.SevkiyatBilgi(db.con(), s.Id)?.Miktar ?? 0;
            // A refused value goes back to the stored one.
            if (!MiktarYaz(s, Convert.ToDecimal(e.Value ?? 0)))
            {
                s.Miktar = eski;
                gridControl1.Refresh();
            }
            Toplamlar();
        }
    }
}
