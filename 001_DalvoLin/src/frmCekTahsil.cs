/*
 * Collects one portfolio cheque. The form offers the cash desk plus every active bank account, and
 * Tahsil writes the incoming movement, then saves the cheque with its new status and refreshes an
 * open cheque list. The amount comes from the caller and is only shown, read-only. The cheque
 * record is read again at save time to check its status. Tahsil returns true once the movement
 * insert gave a positive id and nothing threw, and the save button closes the form only on true.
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
    /// Collects a cheque from the portfolio into the cash desk or a bank account. The cheque goes
    /// to status 4 (Tahsil); the money comes in as a general cash movement (FisTipiId 6) or a bank
    /// movement with no source, so the account's balance, already credited by the cheque, stays
    /// as it is.
    /// </summary>
    public partial class frmCekTahsil : Form
    {
        dbHelper db = new dbHelper();
        /// <summary>
        /// The amount passed in by the caller; this is what gets booked, not a value read from the
        /// cheque.
        /// </summary>
        decimal tutar = 0;
        int cekId = 0;

        public frmCekTahsil(decimal _tutar, int _cekId)
        {
            InitializeComponent();
            tutar = _tutar;
            cekId = _cekId;
        }

        private void frmCekTahsil_Load(object sender, EventArgs e)
        {
            // 0 is the cash desk; the others are the bank accounts (Tip 5).
            var hesaplar = new List<frCari> { new frCari { Id = 0, Ad = Dil.Nakit } };
            // Only active bank-type accounts are added after the cash entry.
            hesaplar.AddRange(VT.ListCari(db.con()).Where(u => u.Aktif && u.Tip == (int)CariTipi.Banka));
            cbbHesap.Properties.DisplayMember = "Ad";
            cbbHesap.Properties.ValueMember = "Id";
            cbbHesap.Properties.DataSource = hesaplar;
            // Preselects the cash desk entry.
            cbbHesap.EditValue = 0;
            dtpTarih.EditValue = DateTime.Today;
            txtTutar.Text = tutar.ToString("n2");
        }

        public bool Tahsil()
        {
            try
            {
                frCek c = VT.CekBilgi(db.con(), cekId);
                // A missing cheque, or any status other than 1, stops the collection before
                // anything is written.
                if (c == null || c.DurumId != 1)
                {
                    Msj.UyariGoster("Sadece portföydeki çek tahsil edilebilir!");
                    return false;
                }
                // A cleared lookup gives null, which is read as 0 and books the collection to the
                // cash desk.
                int hesapId = Convert.ToInt32(cbbHesap.EditValue ?? 0);
                DateTime trh = Tarih.Simdi(Convert.ToDateTime(dtpTarih.EditValue));
                string aciklama = c.Numara + " numaralı çek tahsilatı";
                int hareketId;
                // Id 0 selects a cash movement. Any other id is a bank account, which becomes the
                // target of a bank movement.
                if (hesapId == 0)
                {
                    hareketId = DB.EkleKasaHareket(db.con(), new frKasaHareket
                    {
                        Tarih = trh,
                        KullaniciId = Login.KullaniciId,
                        Tutar = tutar,
                        Aciklama = aciklama,
                        OdemeTipiId = 0,
                        IsGiris = true,
                        FisTipiId = 6,
                        KaynakId = 0,
                        SubeId = Ayar.SubeId
                    });
                }
                else
                {
                    hareketId = DB.EkleBankaHareket(db.con(), new frBankaHareket
                    {
                        Tarih = trh,
                        KullaniciId = Login.KullaniciId,
                        Tutar = tutar,
                        Aciklama = aciklama,
                        KaynakId = 0,
                        HedefId = hesapId,
                        SubeId = Ayar.SubeId,
                        Masraf = false
                    });
                    // Only a bank collection records the bank on the cheque; a cash collection
                    // leaves BankaId as it was.
                    c.BankaId = hesapId;
                }
                // When the movement was not stored, the cheque keeps its portfolio status and the
                // form stays open.
                if (hareketId <= 0) return false;
                c.DurumId = 4;
                DB.EkleCek(db.con(), c);
                frmListCek l = (frmListCek)Application.OpenForms["frmListCek"];
                if (l != null) l.Listele();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (Tahsil()) Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
