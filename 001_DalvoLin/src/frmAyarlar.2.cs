/*
 * Settings screen. On load, AyarSor fills the controls; if it fails, saving is turned off. Kaydet
 * runs AyarKaydet, which writes flags and texts as database parameters through VT.ParamYaz and the
 * remaining values through Reg. It then reloads them with AY.TopluOku and closes with
 * DialogResult.OK. Flags reach the database as "1" or "0" through Param, and numeric boxes become
 * whole-number text through Sayi. Only the database writes decide whether the save counts as done;
 * a failure keeps the form open with an error.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    public partial class frmAyarlar : Form
    {
        /// <summary>
        /// One helper serves every parameter write and the error log; each of those calls asks it
        /// for a connection through con().
        /// </summary>
        dbHelper db = new dbHelper();

        /// <summary>
        /// The sales screen opens it with false; nothing on the screen depends on the flag.
        /// </summary>
        public frmAyarlar(bool _ilkAcilis)
        {
            // The flag is not stored; only the designer's controls are built here.
            InitializeComponent();
        }

        private void frmAyarlar_Load(object sender, EventArgs e)
        {
            // A partial load would save designer values over the stored ones, so saving is
            // blocked when AyarSor fails.
            if (!AyarSor())
            {
                btnKaydet.Enabled = false;
                Msj.UyariGoster("Ayarlar okunamadı!");
            }
            // Loader.Kapat is called on both paths, after the warning when reading failed.
            Loader.Kapat();
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // On failure the form stays open, nothing is reloaded and DialogResult is left unset,
            // so the values can be changed and saved again.
            if (!AyarKaydet())
            {
                Msj.HataGoster("Ayarlar kaydedilemedi!");
                return;
            }
            // The program keeps its settings in Ayar, read at start; read them again.
            AY.TopluOku();
            // The confirmation appears after the reload and before the form closes.
            Msj.BilgiGoster("Ayarlar kaydedildi.");
            // OK tells a caller of ShowDialog that the settings changed; Close also ends the form
            // when it was shown without ShowDialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes back what AyarSor reads, to the same parameters and registry values: flags as
        /// "1"/"0", so both the "1" and the "0" comparisons read them back as shown.
        /// </summary>
        private bool AyarKaydet()
        {
            try
            {
                // On bools the single & is a logical and that evaluates both sides, so every write
                // is attempted even after one returns false, and ok ends false if any of them
                // failed. With && the first failure would skip every later parameter. For example,
                // a failed Firma write leaves ok false, while MasaMesgulUyarisi, the Ticari1 and
                // SMS values and SmsVatan are still written.
                bool ok = Param("MasadaGecenSureGoster", chbMasadaGecenSureGoster.Value)
                    & Param("MasadaTutarGoster", chbMasadaTutarGoster.Value)
                    & Param("OzelAcilisSaatiKullan", chbOzelAcilisSaatiKullan.Value)
                    & Param("UrundeFiyatGoster", chbUrundeFiyatGoster.Value)
                    & VT.ParamYaz(db.con(), "Firma", txtFirmaAdi.Text)
                    // The busy warning is off as "0", otherwise its minutes.
                    & VT.ParamYaz(db.con(), "MasaMesgulUyarisi", chbMasaMesgulUyarisi.Value ? Sayi(nmMasaMesgulDk) : "0")
                    & Param("GarsonIptalEdebilsin", cbbGarsonIptalEdebilsin.Value)
                    & Param("MasadaGarsonGoster", chbMasadaGarsonGoster.Value)
                    & Param("SadeMutfakFisi", chbSadeMutfakFisi.Value)
                    & Param("SadeAdisyon", cbbSadeAdisyon.Value)
                    & Param("CiftMutfakFisi", chbCiftMutfakFisi.Value)
                    & Param("MutfakFisindeLokasyon", chbMutfakFisindeLokasyon.Value)
                    & Param("UrunBazliMutfakFisi", chbUrunBazliMutfakFisi.Value)
                    & Param("KisiSayisiSor", chbKisiSayisiSor.Value)
                    & Param("TezgahFiyatKullan", chbTezgahFiyatKullan.Value)
                    & Param("AdisyondaMiktarGrupla", chbAdisyondaMiktarGrupla.Value)
                    & Param("AdisyondaKdvGrubu", chbAdisyondaKdvGrubu.Value)
                    & Param("eFaturaTicari1", chbEFaturaTicari1.Value)
                    & VT.ParamYaz(db.con(), "Ticari1ApiKey", txtTicari1ApiKey.Text)
                    & VT.ParamYaz(db.con(), "Ticari1SecretKey", txtTicari1SecretKey.Text)
                    & VT.ParamYaz(db.con(), "Ticari1MusteriId", txtTicari1MusteriNo.Text)
                    & VT.ParamYaz(db.con(), "Ticari1OkcNo", txtTicari1OkcNo.Text)
                    & VT.ParamYaz(db.con(), "smsKasaSablon", txtSmsKasaSablon.Text)
                    & VT.ParamYaz(db.con(), "smsBilgilendirmeSablon", txtSmsBilgilendirmeSablon.Text)
                    & VT.ParamYaz(db.con(), "smsYasalUyari", txtSmsYasalUyari.Text)
                    & Param("smsVatanMobil", chbSmsVatanMobil.Value)
                    & VT.ParamYaz(db.con(), "SmsVatanKullaniciAdi", txtSmsVatanKullaniciAdi.Text)
                    & VT.ParamYaz(db.con(), "SmsVatanMusteriNo", txtSmsVatanMusteriNo.Text)
                    & VT.ParamYaz(db.con(), "SmsVatanOrjinator", txtSmsVatanOrjinator.Text)
                    & VT.ParamYaz(db.con(), "SmsVatanSifre", txtSmsVatanSifre.Text)
                    & VT.ParamYaz(db.con(), "SmsNetGsmBaslik", txtNetGsmBaslik.Text)
                    & VT.ParamYaz(db.con(), "SmsNetGsmKullanici", txtNetGsmKullanici.Text)
                    & VT.ParamYaz(db.con(), "SmsNetGsmParola", txtNetGsmParola.Text)
                    & VT.ParamYaz(db.con(), "SmsNetGsmTelefonlar", txtNetGsmTelefonlar.Text)
                    & Param("SmsVatan", chbSmsVatan.Value);
                // AyarSor reads the opening time only while the custom time is on.
                if (chbOzelAcilisSaatiKullan.Value)
                    ok &= VT.ParamYaz(db.con(), "AcilisSaati", teZaman.Value.ToString("HH:mm"));

                // The registry writes come after the database ones, and their results never reach
                // ok. Only an exception from them shows, through the catch, by which time the
                // database values are already written.
                Reg.KaydetAyar("SatistaMusteriSec", chbSatistaMusteriSec.Value);
                Reg.KaydetAyar("CokluFirma", chbCokluFirma.Value);
                Reg.KaydetAyar("BekletOtomatikYazdir", chbBekletOtomatikYazdir.Value);
                Reg.KaydetAyar("Dokunmatik", chbDokunmatik.Value);
                Reg.KaydetAyar("Klavyesiz", chbKlavyesiz.Value);
                Reg.KaydetAyar("OtomatikYedek", chbOtomatikYedek.Value);
                Reg.KaydetAyar("Hugin", chbHugin.Value);
                Reg.KaydetAyar("Pavo", chbPavo.Value);
                Reg.KaydetAyar("PavoKapaliBasla", chbPavoKapaliBasla.Value);
                Reg.KaydetAyar("Maxijett", chbMaxijett.Value);
                Reg.KaydetAyar("MaxijettTest", chbMaxijettTest.Value);
                Reg.KaydetAyar("OtoCekmece", chbOtoCekmece.Value);
                Reg.KaydetAyar("ParaUstu", chbParaUstu.Value);
                Reg.KaydetAyar("ZRaporundaTarihSor", chbZRaporundaTarihSor.Value);
                Reg.KaydetAyar("IptaldeAciklamaSor", chbIptaldeAciklamaSor.Value);
                Reg.KaydetAyar("BekletButonuGorunur", chbBekletButonuGorunur.Value);
                Reg.KaydetAyar("SatisOtomatikYazdir", chbSatisOtomatikYazdir.Value);
                Reg.KaydetAyar("TepsiKoliGoster", chbTepsiKoliMiktar.Value);
                Reg.KaydetAyar("SatistaUretimEkrani", chbSatistaUretimEkrani.Value);
                Reg.KaydetAyar("AdisyonOnizleme", chbAdisyonOnizleme.Value);
                Reg.KaydetAyar("PerakendeSatisaIzinVerme", chbPerakendeSatisaIzinVerme.Value);
                Reg.KaydetAyar("TransferdeOnay", chbTransferdeOnay.Value);
                Reg.KaydetAyar("PaketlerListeSeklinde", chbPaketlerListeSeklinde.Value);
                Reg.KaydetAyar("TransferFisiOtomatik", chbTransferFisiOtomatik.Value);
                Reg.KaydetAyar("TransferFisiCiftYazdir", chbTransferFisiCiftYazdir.Value);
                Reg.KaydetAyar("FaturadaVarsayilanKdvDahil", chbFaturadaVarsayilanKdvDahil.Value);
                Reg.KaydetAyar("KritikSeviyeUyarisi", chbKritikSeviyeUyarisi.Value);
                Reg.KaydetAyar("MutfakFisiBasma", chbMutfakFisiBasma.Value);
                Reg.KaydetAyar("SatisEkranindaSaat", chbSatisEkranindaSaat.Value);
                Reg.KaydetAyar("RaporSifreSor", chbRaporSifreSor.Value);
                Reg.KaydetAyar("RaporV2", chbRaporV2.Value);
                Reg.KaydetAyar("CariTriggerKullanma", chbCariTriggerKullanma.Value);
                Reg.KaydetAyar("AlisFiyatiKdvli", chbAlisFiyatiKdvli.Value);
                Reg.KaydetAyar("UrunKoduZorunlu", chbUrunKoduZorunlu.Value);
                Reg.KaydetAyar("Paket", chbPaket.Value);
                Reg.KaydetAyar("CokluDepo", chbCokluDepo.Value);
                Reg.KaydetAyar("Sevkiyat", chbSevkiyat.Value);
                Reg.KaydetAyar("Uretim", chbUretim.Value);
                Reg.KaydetAyar("Rezervasyon", chbRezervasyon.Value);
                Reg.KaydetAyar("EDonusum", chbEDonusum.Value);
                Reg.KaydetAyar("Ihracat", chbIhracat.Value);
                Reg.KaydetAyar("Sube", chbSube.Value);
                Reg.KaydetAyar("CekSenet", chbCekSenet.Value);
                Reg.KaydetAyar("Sms", chbSms.Value);
                Reg.KaydetAyar("MasadaUstuneEkleme", chbMasadaUstuneEkleme.Value);
                Reg.KaydetAyar("OdemeTipindeOnayAl", chbOdemeTipindeOnayAl.Value);
                Reg.KaydetAyar("AlmanModu", chbAlmanModu.Value);
                Reg.KaydetAyar("YazdirmaServisi", chbYazdirmaServisi.Value);
                Reg.KaydetAyar("MasaNot", chbMasaNot.Value);
                Reg.KaydetAyar("MutfakFisindeUrunGruplama", chbMutfakFisindeUrunGruplama.Value);
                Reg.KaydetAyar("YonTuslariYerineIskontoVeKK", chbYonTuslariYerineIskontoVeKK.Value);
                Reg.KaydetAyar("KategoriOtomatikSecilmesin", chbKategoriOtomatikSecilmesin.Value);
                Reg.KaydetAyar("BeklettePlasiyerSec", chbBeklettePlasiyerSec.Value);
                Reg.KaydetAyar("StokDegeriSatisFiyatindan", chbStokDegeriSatisFiyatindan.Value);
                Reg.KaydetAyar("BarkodBulunamadigindaKayit", chbBarkodBulunamadigindaKayit.Value);
                Reg.KaydetAyar("UrunResimli", chbUrunResimli.Value);
                Reg.KaydetAyar("TepsiKoli", chbTepsiKoli.Value);
                Reg.KaydetAyar("StokSayimdaDevir", chbStokSayimdaDevir.Value);
                Reg.KaydetAyar("AlsGramUyari", chbAlsGramUyari.Value);
                Reg.KaydetAyar("KgTeraziSatislariGrupla", chbKgTeraziSatislariGrupla.Value);
                Reg.KaydetAyar("OzelBarkodKullanimi", chbOzelBarkodKullanimi.Value);
                Reg.KaydetAyar("OtomatikDara", chbOtomatikDara.Value);
                Reg.KaydetAyar("TeraziEksiyeDusmesin", chbTeraziEksiyeDusmesin.Value);
                // Text boxes are passed as typed, an empty box included.
                Reg.Kaydet("GirisArkaplan", txtGirisArkaplan.Text);
                Reg.Kaydet("MusteriEkraniResim", txtMusteriEkranResim.Text);
                Reg.KaydetAyar("MusteriEkraniSlayt", chbMusteriEkraniSlayt.Value);
                Reg.KaydetAyar("MusteriEkraniAktif", chbMusteriEkraniAktif.Value);
                Reg.KaydetAyar("CallerId", chbCallerId.Value);
                Reg.KaydetAyar("MaliyetHesapla", chbMaliyetHesapla.Value);
                Reg.KaydetAyar("TartimTutarPenceresi", chbTartimTutarPenceresi.Value);
                Reg.KaydetAyar("GarsonSor", chbGarsonSor.Value);
                Reg.Kaydet("RaporLogo", txtRaporLogo.Text);
                Reg.Kaydet("LoginLogo", txtLoginLogo.Text);
                // These combos pass their Text property, so whatever the box shows is what gets
                // stored.
                Reg.Kaydet("TeraziPort", cbbTeraziPort.Text);
                Reg.Kaydet("TeraziModel", cbbTeraziModel.Text);
                Reg.Kaydet("8SatirLedPort", cbbSatirLedPort.Text);
                Reg.Kaydet("CekmecePort", cbbCekmecePort.Text);
                Reg.Kaydet("UrunButtonRenk", cbbUrunButonRenk.Text);
                Reg.Kaydet("LoginKonum", cbbLoginKonum.Text);
                Reg.Kaydet("LoginSeffaflik", cbbLoginSeffaflik.Text);
                Reg.Kaydet("BarkodTipi", cbbBarkodTipi.Text);
                // With no branch listed the stored branch stays as it is.
                if (cbbSube.SelectedValue != null)
                    Reg.Kaydet("SubeId", cbbSube.SelectedValue.ToString());
                Reg.Kaydet("OzelBarkodBaslangic", txtOzelBarkodBaslangic.Text);
                Reg.KaydetAyar("MasaKapanistaTezgah", chbMasaKapanistaTezgah.Value);
                Reg.Kaydet("SmsFaturaSablon", txtSmsFaturaSablon.Text);
                Reg.Kaydet("SmsFaturaSablonIskontolu", txtSmsFaturaSablonIskontolu.Text);
                Reg.Kaydet("SertifikaMetni", txtSertifikaMetni.Text);
                Reg.Kaydet("Adres1", txtAdres1.Text);
                Reg.Kaydet("Adres2", txtAdres2.Text);
                Reg.Kaydet("Telefon", txtTelefon.Text);
                Reg.Kaydet("CekSenetTipi", txtCekSenetTipi.Text);
                Reg.Kaydet("HuginIpNumarasi", txtHuginIpNumarasi.Text);
                Reg.Kaydet("HuginSeriNo", txtHuginSeriNo.Text);
                Reg.Kaydet("HuginTcpPort", txtHuginTcpPort.Text);
                Reg.Kaydet("PavoIpNumarasi", txtPavoIpNumarasi.Text);
                Reg.Kaydet("PavoSeriNo", txtPavoSeriNo.Text);
                Reg.Kaydet("MaxijettKullaniciAdi", txtMaxijettKullaniciAdi.Text);
                Reg.Kaydet("MaxijettParola", txtMaxijettParola.Text);
                Reg.Kaydet("MaxijettStoreId", txtMaxijettStoreId.Text);
                // Every numeric box from here on goes through Sayi, so each is written as
                // whole-number text with any fraction dropped.
                Reg.Kaydet("QrUyariMilisaniye", Sayi(nmQrUyariMilisaniye));
                Reg.Kaydet("QrUyariSayisi", Sayi(nmQrUyariSayisi));
                Reg.Kaydet("MenuFirmaId", Sayi(nmMenuFirmaId));
                Reg.Kaydet("QrUyariAralikSaniye", Sayi(nmQrUyariAralikSaniye));
                Reg.Kaydet("PaketFisGenislik", Sayi(nmPaketFisGenislik));
                Reg.Kaydet("PaketFisYukseklik", Sayi(nmPaketFisYukseklik));
                Reg.Kaydet("PaketSalonFisYukseklik", Sayi(nmPaketSalonFisYukseklik));
                Reg.Kaydet("UrunButonGenislik", Sayi(nmUrunButonGenislik));
                Reg.Kaydet("UrunButonYukseklik", Sayi(nmUrunButonYukseklik));
                Reg.Kaydet("OdemeTipiYukseklik", Sayi(nmOdemeTipiYukseklik));
                Reg.Kaydet("KategoriYukseklik", Sayi(nmKategoriYukseklik));
                Reg.Kaydet("RaporYuzde", Sayi(nmRaporYuzde));
                Reg.Kaydet("SlaytSn", Sayi(nmSlaytSn));
                Reg.Kaydet("VadeHatirlatGunSayisi", Sayi(nmVadeHatirlatGunSayisi));
                Reg.Kaydet("PavoFaturaLimit", Sayi(nmPavoFaturaLimit));
                Reg.Kaydet("IskontoLimiti", Sayi(nmIskontoLimiti));
                // Returns only the database result; every registry line has already run by this
                // point.
                return ok;
            }
            catch (Exception ex)
            {
                // A throw anywhere above, from a parameter or a registry write, is logged and
                // reported as failure. The writes made before it stay in place.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Every flag parameter goes through here, so a checked box is always stored as "1" and an
        /// unchecked one as "0", through the same writer as the text parameters.
        /// </summary>
        bool Param(string ayarAdi, bool deger) => VT.ParamYaz(db.con(), ayarAdi, deger ? "1" : "0");

        /// <summary>
        /// The decimal Value is cast to int, which drops the fraction toward zero: 15.9 gives "15"
        /// and -2.5 gives "-2".
        /// </summary>
        static string Sayi(NumericUpDown nm) => ((int)nm.Value).ToString();
    }
}
