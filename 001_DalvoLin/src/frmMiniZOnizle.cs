/*
 * Lets the user pick a start and an end moment, down to the minute, and opens frmZ for that range
 * with the cashier flag given at construction. Load and the two shortcut buttons all go through
 * Gun, which sets both pickers from a single day.
 */
using DevExpress.XtraEditors;
using Lib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Period picker of the Z report (ZRaporundaTarihSor): start and end with their times, today or
    /// yesterday at a touch; the chosen period opens frmZ.
    /// </summary>
    public class frmMiniZOnizle : Form
    {
        bool kasiyer;

        public frmMiniZOnizle(bool _kasiyer)
        {
            InitializeComponent();
            kasiyer = _kasiyer;
        }

        private void frmMiniZOnizle_Load(object sender, EventArgs e)
        {
            Gun(DateTime.Today);
        }

        void Gun(DateTime gun)
        {
            dtBas.Value = Tarih.GunBasi(gun);
            dtBit.Value = Tarih.GunSonu(gun);
        }

        private void btnBugun_Click(object sender, EventArgs e)
        {
            Gun(DateTime.Today);
        }

        private void btnDun_Click(object sender, EventArgs e)
        {
            Gun(DateTime.Today.AddDays(-1));
        }

        private void btnGoster_Click(object sender, EventArgs e)
        {
            // Both values carry their time, so a range on the same day with an earlier end hour is
            // also refused. Equal values pass.
            if (dtBit.Value < dtBas.Value)
            {
                Msj.UyariGoster("Bitiş başlangıçtan önce olamaz!");
                return;
            }
            // This is modal, so the picker comes back after frmZ closes and another range can be
            // shown.
            new frmZ(dtBas.Value, dtBit.Value, kasiyer).ShowDialog();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Label label1, label2;
        private DateTimePicker dtBas, dtBit;
        private SimpleButton btnBugun, btnDun, btnGoster, btnKapat;

        private void InitializeComponent()
        {
            var yazi = new Font("Calibri", 16F);
            label1 = new Label { Location = new Point(12, 18), Size = new Size(110, 30), Font = yazi, Text = "Başlangıç" };
            dtBas = new DateTimePicker { Location = new Point(130, 14), Size = new Size(250, 34), Font = yazi, Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm" };
            label2 = new Label { Location = new Point(12, 62), Size = new Size(110, 30), Font = yazi, Text = "Bitiş" };
            dtBit = new DateTimePicker { Location = new Point(130, 58), Size = new Size(250, 34), Font = yazi, Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm" };
            btnBugun = new SimpleButton { Location = new Point(130, 104), Size = new Size(120, 50), Text = "BUGÜN" };
            btnBugun.Click += btnBugun_Click;
            btnDun = new SimpleButton { Location = new Point(260, 104), Size = new Size(120, 50), Text = "DÜN" };
            btnDun.Click += btnDun_Click;
            btnGoster = new SimpleButton { Location = new Point(130, 164), Size = new Size(120, 56), Text = "GÖSTER" };
            btnGoster.Click += btnGoster_Click;
            btnKapat = new SimpleButton { Location = new Point(260, 164), Size = new Size(120, 56), Text = "KAPAT" };
            btnKapat.Click += btnKapat_Click;
            Controls.AddRange(new Control[] { label1, dtBas, label2, dtBit, btnBugun, btnDun, btnGoster, btnKapat });
            Name = "frmMiniZOnizle";
            Text = "Z Raporu Tarihi";
            ClientSize = new Size(396, 234);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Load += frmMiniZOnizle_Load;
        }
        #endregion
    }
}
