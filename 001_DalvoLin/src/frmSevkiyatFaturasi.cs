/*
 * Lists the per-account invoice models for a date range and branch, and prints invoices for the
 * focused account or for every listed one. The range runs from the start of dtBas's day to the end
 * of dtBit's day. Faturala reads the pickers again rather than the range the list was built from,
 * so Listele has to be run after the dates change. The VAT-included checkbox starts from the
 * branch setting and is passed to each invoice.
 */
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The dispatches of a period not yet invoiced, by account (sp_CariFaturaModel); the focused
    /// account, or every listed one, is invoiced on the invoice printer through Yazdir.CariFatura.
    /// </summary>
    public class frmSevkiyatFaturasi : Form
    {
        dbHelper db = new dbHelper();
        /// <summary>
        /// Replaced on each Listele; "Tümünü Faturala" takes its account ids from it.
        /// </summary>
        public List<CariFaturaModel> Liste { get; private set; } = new List<CariFaturaModel>();

        public frmSevkiyatFaturasi()
        {
            InitializeComponent();
        }

        private void frmSevkiyatFaturasi_Load(object sender, EventArgs e)
        {
            // The default range runs from the first of the current month to today.
            dtBas.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtBit.Value = DateTime.Today;
            chbKdvDahil.Checked = Ayar.FaturadaVarsayilanKdvDahil;
            Listele();
        }

        public void Listele()
        {
            Liste = VT.ListCariFaturaModel(db.con(), Tarih.GunBasi(dtBas.Value), Tarih.GunSonu(dtBit.Value), 0, Ayar.SubeId);
            gridControl1.DataSource = Liste;
        }

        int Faturala(IEnumerable<int> cariler)
        {
            int basilan = 0;
            // Each account is printed once. For example, ids 4, 4, 9 give two calls, and the
            // counts those calls return are added together.
            foreach (int cariId in cariler.Distinct().ToList())
                basilan += Yazdir.CariFatura(DateTime.Now, cariId, Tarih.GunBasi(dtBas.Value), Tarih.GunSonu(dtBit.Value), Ayar.SubeId, chbKdvDahil.Checked);
            return basilan;
        }

        private void btnFaturala_Click(object sender, EventArgs e)
        {
            // With no rows there is no focused row to read CariId from.
            if (gridView1.RowCount == 0) return;
            // The printed count is discarded here, so no message follows a single invoice.
            Faturala(new[] { Convert.ToInt32(gridView1.GetFocusedRowCellValue("CariId")) });
        }

        private void btnTumunuFaturala_Click(object sender, EventArgs e)
        {
            // Nothing is printed for an empty list or when the question is declined.
            if (Liste.Count == 0 || !Msj.Soru("Listedeki tüm cariler faturalansın mı?")) return;
            Msj.BilgiGoster(Faturala(Liste.Select(u => u.CariId)) + " fatura yazdırıldı.");
        }

        #region Tasarım
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView gridView1;
        private DateTimePicker dtBas, dtBit;
        private CheckBox chbKdvDahil;

        /// <summary>
        /// Makes a 150×40 button with the given handler attached.
        /// </summary>
        static DevExpress.XtraEditors.SimpleButton Dugme(string metin, EventHandler olay)
        {
            var b = new DevExpress.XtraEditors.SimpleButton { Text = metin, Size = new Size(150, 40) };
            b.Click += olay;
            return b;
        }

        private void InitializeComponent()
        {
            Font = new Font("Calibri", 11F);
            gridControl1 = BackElement.Izgara(out gridView1, "CariAd:Cari", "UrunAdi:Ürün", "Birim", "Miktar", "SatisFiyat:Fiyat", "Tutar");
            dtBas = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            dtBit = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            chbKdvDahil = new CheckBox { Text = "Kdv Dahil", AutoSize = true, Margin = new Padding(3, 14, 3, 3) };
            var pnlUst = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 52, Padding = new Padding(5) };
            pnlUst.Controls.AddRange(new Control[] { dtBas, dtBit, Dugme("Listele", (s, e) => Listele()), chbKdvDahil,
                Dugme("Faturala", btnFaturala_Click), Dugme("Tümünü Faturala", btnTumunuFaturala_Click) });
            Controls.Add(gridControl1);
            Controls.Add(pnlUst);
            Name = "frmSevkiyatFaturasi";
            Text = "Sevkiyat Faturası";
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmSevkiyatFaturasi_Load;
        }
        #endregion
    }
}
