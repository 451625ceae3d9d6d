/*
 * Edits the dispatch-note series and next number, and lists the notes printed on a chosen day.
 * Load fills both boxes from Ayar and sets the date, which lists that day's notes. Kaydet checks
 * the two values, writes them through Genel.EvrakGuncelle, mirrors them into Ayar and asks an open
 * route book to reload them.
 */
using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The dispatch notes: the series and next number Yazdir.Irsaliye prints with (parameters
    /// IrsaliyeSeri / IrsaliyeSira), and the notes printed on a day.
    /// </summary>
    public partial class frmIrsaliye : Form
    {
        dbHelper db = new dbHelper();

        /// <summary>
        /// One grid row per dispatch note; FaturaNo is the invoice series and number joined by a
        /// space.
        /// </summary>
        public class IrsaliyeSatir
        {
            public string Seri { get; set; }
            public string Sira { get; set; }
            public string Cari { get; set; }
            public int Kalem { get; set; }
            public decimal Tutar { get; set; }
            public string FaturaNo { get; set; }
        }

        public frmIrsaliye()
        {
            InitializeComponent();
        }

        private void frmIrsaliye_Load(object sender, EventArgs e)
        {
            txtSeri.Text = Ayar.IrsaliyeSeri;
            txtSira.Text = Ayar.IrsaliyeSira.ToString();
            // Setting the date lists its notes.
            dtpTarih.EditValue = DateTime.Today;
        }

        public bool Listele()
        {
            try
            {
                // One note per series and number; its lines are the day's route-book lines that carry it.
                var satirlar = VT.SevkDetayHesapla(db.con(), VT.ListSevkiyat(db.con(), Tarih.GunBasi(Convert.ToDateTime(dtpTarih.EditValue)), 0, 0, false, Ayar.SubeId))
                    .Where(u => u.IrsaliyeSira != "").ToList();
                // Cari and the invoice number come from the note's first line, Kalem counts its
                // lines and Tutar sums their sale amounts. Numbers sort as integers through
                // Cevir.StringToInt, so 9 comes before 10.
                gridControl1.DataSource = satirlar.GroupBy(u => new { u.IrsaliyeSeri, u.IrsaliyeSira })
                    .Select(g => new IrsaliyeSatir
                    {
                        Seri = g.Key.IrsaliyeSeri,
                        Sira = g.Key.IrsaliyeSira,
                        Cari = g.First().Cari,
                        Kalem = g.Count(),
                        Tutar = g.Sum(u => u.SatisTutari),
                        FaturaNo = (g.First().FaturaSeri + " " + g.First().FaturaSira).Trim()
                    })
                    .OrderBy(u => u.Seri).ThenBy(u => Cevir.StringToInt(u.Sira)).ToList();
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and false returned; the grid keeps its former rows.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void dtpTarih_EditValueChanged(object sender, EventArgs e)
        {
            Listele();
        }

        /// <summary>
        /// The series is at most 2 characters (the route book refuses longer ones) and the number
        /// positive.
        /// </summary>
        public bool Kaydet()
        {
            // For example, " ab " becomes "AB"; an empty series or one of 3 or more characters is
            // refused before anything is saved.
            string seri = txtSeri.Text.Trim().ToUpper();
            int sira = Cevir.StringToInt(txtSira.Text);
            if (seri == "" || seri.Length > 2) { Msj.UyariGoster("Seri 1 ya da 2 karakter olmalıdır!"); return false; }
            if (sira <= 0) { Msj.UyariGoster("Sıra numarası giriniz..."); return false; }
            // Both the stored values and Ayar are updated, and the open route book then reloads
            // them through IrsCek.
            Genel.EvrakGuncelle(db.con(), seri, sira, true);
            Ayar.IrsaliyeSeri = seri;
            Ayar.IrsaliyeSira = sira;
            frmPlasiyerDefteri p = (frmPlasiyerDefteri)Application.OpenForms["frmPlasiyerDefteri"];
            if (p != null) p.IrsCek();
            return true;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Closes only when Kaydet accepted the values.
            if (Kaydet()) Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
