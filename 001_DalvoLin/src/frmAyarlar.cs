/*
 * Fills the settings form's controls from two stores and reports whether that worked. AyarSor
 * first loads the branch combo. It then reads shared parameters through VT.ParamCek into
 * checkboxes, text boxes, an opening-time editor and a table-busy minute count, and finally reads
 * the remaining options through Reg.Oku and Reg.OkuAyar. Defaults are written inline: boolean
 * flags differ in whether an empty value means off or on, and numeric settings use their default
 * only when the stored text is empty. One try block covers the whole load, so the first exception
 * stops it, is logged with the class and method name, and makes the method return false.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    public partial class frmAyarlar : Form
    {
        /// <summary>
        /// Returns true once every control has been filled; false means an exception occurred
        /// partway, so every control after the failing step still holds what it had before the
        /// call.
        /// </summary>
        private bool AyarSor()
        {
            try
            {
                // The branch list is loaded first because the SubeId selection near the end of
                // this method picks one of these items.
                Devex.Combo(cbbSube, DoldurTipi.TumSubeler);
                cbbSube.Enabled = Yetki.SubeDegistirme;
                // Flags compared with "1" are off unless the stored text is exactly "1"; an empty
                // parameter, "true" or "01" all leave the box unchecked.
                chbMasadaGecenSureGoster.Value = VT.ParamCek(db.con(), "MasadaGecenSureGoster") == "1" ? true : false;
                chbMasadaTutarGoster.Value = VT.ParamCek(db.con(), "MasadaTutarGoster") == "1" ? true : false;
                chbOzelAcilisSaatiKullan.Value = VT.ParamCek(db.con(), "OzelAcilisSaatiKullan") == "1" ? true : false;
                chbUrundeFiyatGoster.Value = VT.ParamCek(db.con(), "UrundeFiyatGoster") == "1" ? true : false;
                txtFirmaAdi.Text = VT.ParamCek(db.con(), "Firma");
                // Flags compared with "0" have the opposite default: anything except exactly "0"
                // turns them on, so an empty parameter shows as checked. MasaMesgulUyarisi is read
                // again below as a minute count.
                chbMasaMesgulUyarisi.Value = VT.ParamCek(db.con(), "MasaMesgulUyarisi") == "0" ? false : true;
                cbbGarsonIptalEdebilsin.Value = VT.ParamCek(db.con(), "GarsonIptalEdebilsin") == "0" ? false : true;
                chbMasadaGarsonGoster.Value = VT.ParamCek(db.con(), "MasadaGarsonGoster") == "0" ? false : true;
                chbSadeMutfakFisi.Value = VT.ParamCek(db.con(), "SadeMutfakFisi") == "1" ? true : false;
                cbbSadeAdisyon.Value = VT.ParamCek(db.con(), "SadeAdisyon") == "1" ? true : false;
                chbCiftMutfakFisi.Value = VT.ParamCek(db.con(), "CiftMutfakFisi") == "1" ? true : false;
                chbMutfakFisindeLokasyon.Value = VT.ParamCek(db.con(), "MutfakFisindeLokasyon") == "1" ? true : false;
                chbUrunBazliMutfakFisi.Value = VT.ParamCek(db.con(), "UrunBazliMutfakFisi") == "1" ? true : false;
                chbKisiSayisiSor.Value = VT.ParamCek(db.con(), "KisiSayisiSor") == "1" ? true : false;
                chbTezgahFiyatKullan.Value = VT.ParamCek(db.con(), "TezgahFiyatKullan") == "0" ? false : true;
                chbAdisyondaMiktarGrupla.Value = VT.ParamCek(db.con(), "AdisyondaMiktarGrupla") == "0" ? false : true;
                chbAdisyondaKdvGrubu.Value = VT.ParamCek(db.con(), "AdisyondaKdvGrubu") == "0" ? false : true;
                chbEFaturaTicari1.Value = VT.ParamCek(db.con(), "eFaturaTicari1") == "0" ? false : true;
                // Credential, identifier and SMS template parameters go into text boxes exactly as
                // stored, with no default when empty.
                txtTicari1ApiKey.Text = VT.ParamCek(db.con(), "Ticari1ApiKey");
                txtTicari1SecretKey.Text = VT.ParamCek(db.con(), "Ticari1SecretKey");
                txtTicari1MusteriNo.Text = VT.ParamCek(db.con(), "Ticari1MusteriId");
                txtTicari1OkcNo.Text = VT.ParamCek(db.con(), "Ticari1OkcNo");
                txtSmsKasaSablon.Text = VT.ParamCek(db.con(), "smsKasaSablon");
                txtSmsBilgilendirmeSablon.Text = VT.ParamCek(db.con(), "smsBilgilendirmeSablon");
                txtSmsYasalUyari.Text = VT.ParamCek(db.con(), "smsYasalUyari");
                // smsVatanMobil defaults to on when empty, while SmsVatan further down defaults to
                // off, because the two use opposite comparisons.
                chbSmsVatanMobil.Value = VT.ParamCek(db.con(), "smsVatanMobil") == "0" ? false : true;
                txtSmsVatanKullaniciAdi.Text = VT.ParamCek(db.con(), "SmsVatanKullaniciAdi");
                txtSmsVatanMusteriNo.Text = VT.ParamCek(db.con(), "SmsVatanMusteriNo");
                txtSmsVatanOrjinator.Text = VT.ParamCek(db.con(), "SmsVatanOrjinator");
                txtSmsVatanSifre.Text = VT.ParamCek(db.con(), "SmsVatanSifre");
                txtNetGsmBaslik.Text = VT.ParamCek(db.con(), "SmsNetGsmBaslik");
                txtNetGsmKullanici.Text = VT.ParamCek(db.con(), "SmsNetGsmKullanici");
                txtNetGsmParola.Text = VT.ParamCek(db.con(), "SmsNetGsmParola");
                txtNetGsmTelefonlar.Text = VT.ParamCek(db.con(), "SmsNetGsmTelefonlar");
                chbSmsVatan.Value = VT.ParamCek(db.con(), "SmsVatan") == "1" ? true : false;

                // The stored opening time is only read when the custom opening-time flag came out
                // true; otherwise the time editor keeps its current value.
                if (chbOzelAcilisSaatiKullan.Value)
                {
                    var ozelAcilisSaati = VT.ParamCek(db.con(), "AcilisSaati");
                    // Hours come from characters 0-1 and minutes from 3-4, and index 2 is skipped
                    // as a separator. For example, "07:30" gives 7 and 30 and a time of 07:30 on 1
                    // January 1900, where the date part carries no meaning. A value shorter than
                    // five characters or holding non-digits throws, and the outer catch then
                    // returns false and abandons the rest of the load.
                    var h = ozelAcilisSaati.Substring(0, 2);
                    var i = ozelAcilisSaati.Substring(3, 2);
                    var newAcilisSaati = new DateTime(1900, 1, 1, Convert.ToInt32(h), Convert.ToInt32(i), 0);
                    teZaman.EditValue = newAcilisSaati;
                }

                if (chbMasaMesgulUyarisi.Value)
                {
                    // The same parameter is both the on/off flag and the minute count: "15" checks
                    // the box and puts 15 in the spinner, while an empty value checks the box and
                    // then fails to convert.
                    var masaMesgulDk = VT.ParamCek(db.con(), "MasaMesgulUyarisi");
                    var dk = 0;
                    // A conversion failure is caught here rather than by the outer catch, so a bad
                    // minute value shows 0 instead of ending the whole load.
                    try
                    {
                        dk = Convert.ToInt32(masaMesgulDk);
                    }
                    catch (Exception)
                    {
                        dk = 0;
                    }

                    nmMasaMesgulDk.Value = dk;
                }



                // subeId is used only when no SubeId is stored: it is the first listed branch's Id
                // if any branch exists, otherwise 1.
                var subeler = VT.ListSube(db.con());
                var subeId = 1;
                if (subeler.Count > 0)
                {
                    // The list was just checked as non-empty, so FirstOrDefault returns an element
                    // here.
                    subeId = subeler.FirstOrDefault().Id;
                }

                // From here on, options come through Reg instead of the database parameter table.
                // OkuAyar results go straight into checkboxes with no default handling in this
                // method.
                chbSatistaMusteriSec.Value = Reg.OkuAyar("SatistaMusteriSec");
                chbCokluFirma.Value = Reg.OkuAyar("CokluFirma");
                chbBekletOtomatikYazdir.Value = Reg.OkuAyar("BekletOtomatikYazdir");
                chbDokunmatik.Value = Reg.OkuAyar("Dokunmatik");
                chbKlavyesiz.Value = Reg.OkuAyar("Klavyesiz");
                chbOtomatikYedek.Value = Reg.OkuAyar("OtomatikYedek");
                chbHugin.Value = Reg.OkuAyar("Hugin");
                chbPavo.Value = Reg.OkuAyar("Pavo");
                chbPavoKapaliBasla.Value = Reg.OkuAyar("PavoKapaliBasla");
                chbMaxijett.Value = Reg.OkuAyar("Maxijett");
                chbMaxijettTest.Value = Reg.OkuAyar("MaxijettTest");
                chbOtoCekmece.Value = Reg.OkuAyar("OtoCekmece");
                chbParaUstu.Value = Reg.OkuAyar("ParaUstu");
                chbZRaporundaTarihSor.Value = Reg.OkuAyar("ZRaporundaTarihSor");
                chbIptaldeAciklamaSor.Value = Reg.OkuAyar("IptaldeAciklamaSor");
                chbBekletButonuGorunur.Value = Reg.OkuAyar("BekletButonuGorunur");
                chbSatisOtomatikYazdir.Value = Reg.OkuAyar("SatisOtomatikYazdir");
                chbTepsiKoliMiktar.Value = Reg.OkuAyar("TepsiKoliGoster");
                chbSatistaUretimEkrani.Value = Reg.OkuAyar("SatistaUretimEkrani");
                chbAdisyonOnizleme.Value = Reg.OkuAyar("AdisyonOnizleme");
                chbPerakendeSatisaIzinVerme.Value = Reg.OkuAyar("PerakendeSatisaIzinVerme");
                chbTransferdeOnay.Value = Reg.OkuAyar("TransferdeOnay");
                chbPaketlerListeSeklinde.Value = Reg.OkuAyar("PaketlerListeSeklinde");
                chbTransferFisiOtomatik.Value = Reg.OkuAyar("TransferFisiOtomatik");
                chbTransferFisiCiftYazdir.Value = Reg.OkuAyar("TransferFisiCiftYazdir");
                chbFaturadaVarsayilanKdvDahil.Value = Reg.OkuAyar("FaturadaVarsayilanKdvDahil");
                chbKritikSeviyeUyarisi.Value = Reg.OkuAyar("KritikSeviyeUyarisi");
                chbMutfakFisiBasma.Value = Reg.OkuAyar("MutfakFisiBasma");
                chbSatisEkranindaSaat.Value = Reg.OkuAyar("SatisEkranindaSaat");
                chbRaporSifreSor.Value = Reg.OkuAyar("RaporSifreSor");
                chbRaporV2.Value = Reg.OkuAyar("RaporV2");
                chbCariTriggerKullanma.Value = Reg.OkuAyar("CariTriggerKullanma");
                chbAlisFiyatiKdvli.Value = Reg.OkuAyar("AlisFiyatiKdvli");
                chbUrunKoduZorunlu.Value = Reg.OkuAyar("UrunKoduZorunlu");
                chbPaket.Value = Reg.OkuAyar("Paket");
                chbCokluDepo.Value = Reg.OkuAyar("CokluDepo");
                chbSevkiyat.Value = Reg.OkuAyar("Sevkiyat");
                chbUretim.Value = Reg.OkuAyar("Uretim");
                chbRezervasyon.Value = Reg.OkuAyar("Rezervasyon");
                chbEDonusum.Value = Reg.OkuAyar("EDonusum");
                chbIhracat.Value = Reg.OkuAyar("Ihracat");
                chbSube.Value = Reg.OkuAyar("Sube");
                chbCekSenet.Value = Reg.OkuAyar("CekSenet");
                chbSms.Value = Reg.OkuAyar("Sms");
                chbMasadaUstuneEkleme.Value = Reg.OkuAyar("MasadaUstuneEkleme");
                chbOdemeTipindeOnayAl.Value = Reg.OkuAyar("OdemeTipindeOnayAl");
                chbAlmanModu.Value = Reg.OkuAyar("AlmanModu");
                chbYazdirmaServisi.Value = Reg.OkuAyar("YazdirmaServisi");
                chbMasaNot.Value = Reg.OkuAyar("MasaNot");
                chbMutfakFisindeUrunGruplama.Value = Reg.OkuAyar("MutfakFisindeUrunGruplama");
                chbYonTuslariYerineIskontoVeKK.Value = Reg.OkuAyar("YonTuslariYerineIskontoVeKK");
                chbKategoriOtomatikSecilmesin.Value = Reg.OkuAyar("KategoriOtomatikSecilmesin");
                chbBeklettePlasiyerSec.Value = Reg.OkuAyar("BeklettePlasiyerSec");
                chbStokDegeriSatisFiyatindan.Value = Reg.OkuAyar("StokDegeriSatisFiyatindan");
                chbBarkodBulunamadigindaKayit.Value = Reg.OkuAyar("BarkodBulunamadigindaKayit");
                chbUrunResimli.Value = Reg.OkuAyar("UrunResimli");
                chbTepsiKoli.Value = Reg.OkuAyar("TepsiKoli");
                chbStokSayimdaDevir.Value = Reg.OkuAyar("StokSayimdaDevir");
                chbAlsGramUyari.Value = Reg.OkuAyar("AlsGramUyari");
                chbKgTeraziSatislariGrupla.Value = Reg.OkuAyar("KgTeraziSatislariGrupla");
                chbOzelBarkodKullanimi.Value = Reg.OkuAyar("OzelBarkodKullanimi");
                chbOtomatikDara.Value = Reg.OkuAyar("OtomatikDara");
                chbTeraziEksiyeDusmesin.Value = Reg.OkuAyar("TeraziEksiyeDusmesin");
                // Image and logo paths are shown as stored; an empty text stays empty.
                txtGirisArkaplan.Text = Reg.Oku("GirisArkaplan");
                txtMusteriEkranResim.Text = Reg.Oku("MusteriEkraniResim");
                chbMusteriEkraniSlayt.Value = Reg.OkuAyar("MusteriEkraniSlayt");
                chbMusteriEkraniAktif.Value = Reg.OkuAyar("MusteriEkraniAktif");
                chbCallerId.Value = Reg.OkuAyar("CallerId");
                chbMaliyetHesapla.Value = Reg.OkuAyar("MaliyetHesapla");
                chbTartimTutarPenceresi.Value = Reg.OkuAyar("TartimTutarPenceresi");
                chbGarsonSor.Value = Reg.OkuAyar("GarsonSor");
                txtRaporLogo.Text = Reg.Oku("RaporLogo");
                txtLoginLogo.Text = Reg.Oku("LoginLogo");
                // Each combo shows a fixed default when the stored text is empty, e.g. no scale
                // port stored gives "YOK". Otherwise the stored text is read a second time and
                // shown as it is, whether or not it matches one of the combo's items.
                cbbTeraziPort.Text = Reg.Oku("TeraziPort") == "" ? "YOK" : Reg.Oku("TeraziPort");
                cbbTeraziModel.Text = Reg.Oku("TeraziModel") == "" ? "TEM EGE NT" : Reg.Oku("TeraziModel");
                cbbSatirLedPort.Text = Reg.Oku("8SatirLedPort") == "" ? "YOK" : Reg.Oku("8SatirLedPort");
                cbbCekmecePort.Text = Reg.Oku("CekmecePort") == "" ? "YOK" : Reg.Oku("CekmecePort");
                cbbUrunButonRenk.Text = Reg.Oku("UrunButtonRenk") == "" ? "Yeşil" : Reg.Oku("UrunButtonRenk");
                cbbLoginKonum.Text = Reg.Oku("LoginKonum") == "" ? "SOL" : Reg.Oku("LoginKonum");
                cbbLoginSeffaflik.Text = Reg.Oku("LoginSeffaflik") == "" ? "100" : Reg.Oku("LoginSeffaflik");
                cbbBarkodTipi.Text = Reg.Oku("BarkodTipi") == "" ? "Standart" : Reg.Oku("BarkodTipi");
                // A stored SubeId that is not a valid integer makes Convert.ToInt32 throw, which
                // ends the load through the outer catch. An empty one falls back to subeId from
                // above.
                cbbSube.SelectedValue = Reg.Oku("SubeId") == "" ? subeId : Convert.ToInt32(Reg.Oku("SubeId"));
                var aa = Reg.Oku("OzelBarkodBaslangic");
                // Only an empty value is replaced by "88"; any other stored prefix, however short,
                // is shown unchanged.
                if (aa == "") aa = "88";
                txtOzelBarkodBaslangic.Text = aa;
                chbMasaKapanistaTezgah.Value = Reg.OkuAyar("MasaKapanistaTezgah");
                txtSmsFaturaSablon.Text = Reg.Oku("SmsFaturaSablon");
                // The default templates contain #...# placeholders such as #Cari# and #sonbakiye#.
                // They appear only when nothing is stored, so a template left empty in storage
                // comes back as the default each time this runs.
                if (txtSmsFaturaSablon.Text == "")
                {
                    txtSmsFaturaSablon.Text = "Sayın #Cari#, #detay# hesabınıza işlenmiştir. Eski bakiyeniz : #eskibakiye#, Son Bakiyeniz #sonbakiye#.";
                }

                // Same rule for the discounted variant, whose default also uses #toplam# and
                // #iskonto#.
                txtSmsFaturaSablonIskontolu.Text = Reg.Oku("SmsFaturaSablonIskontolu");
                if (txtSmsFaturaSablonIskontolu.Text == "")
                {
                    txtSmsFaturaSablonIskontolu.Text = "Sayın #Cari#, #detay# hesabınıza işlenmiştir. #toplam# dan #iskonto# komisyonu düşülmüştür. Eski bakiyeniz : #eskibakiye#, Son Bakiyeniz #sonbakiye#";
                }

                // Address, phone and device connection fields are copied as stored, with no
                // defaults.
                txtSertifikaMetni.Text = Reg.Oku("SertifikaMetni");
                txtAdres1.Text = Reg.Oku("Adres1");
                txtAdres2.Text = Reg.Oku("Adres2");
                txtTelefon.Text = Reg.Oku("Telefon");
                txtCekSenetTipi.Text = Reg.Oku("CekSenetTipi");
                txtHuginIpNumarasi.Text = Reg.Oku("HuginIpNumarasi");
                txtHuginSeriNo.Text = Reg.Oku("HuginSeriNo");
                txtHuginTcpPort.Text = Reg.Oku("HuginTcpPort");
                txtPavoIpNumarasi.Text = Reg.Oku("PavoIpNumarasi");
                txtPavoSeriNo.Text = Reg.Oku("PavoSeriNo");
                txtMaxijettKullaniciAdi.Text = Reg.Oku("MaxijettKullaniciAdi");
                txtMaxijettParola.Text = Reg.Oku("MaxijettParola");
                txtMaxijettStoreId.Text = Reg.Oku("MaxijettStoreId");
                // Numeric settings share one pattern: empty text gives the default, and anything
                // else goes through TryParse. TryParse sets its out argument to 0 when parsing
                // fails, so the 500 set on the variable never survives. "750" shows 750, "abc"
                // shows 0, and only an empty string yields 500.
                var a = Reg.Oku("QrUyariMilisaniye");
                if (a == "")
                {
                    nmQrUyariMilisaniye.Value = 500;
                }
                else
                {
                    int d = 500;
                    var c = Int32.TryParse(a, out d);
                    nmQrUyariMilisaniye.Value = d;
                }

                // QrUyariSayisi defaults to 1 when empty; unparseable text shows 0 by the same
                // TryParse rule.
                var b = Reg.Oku("QrUyariSayisi");
                if (b == "")
                {
                    nmQrUyariSayisi.Value = 1;
                }
                else
                {
                    int c = 1;
                    var d = Int32.TryParse(b, out c);
                    nmQrUyariSayisi.Value = c;
                }

                // MenuFirmaId shows 0 both when empty and when unparseable, so the two cases look
                // the same.
                var e = Reg.Oku("MenuFirmaId");
                if (e == "")
                {
                    nmMenuFirmaId.Value = 0;
                }
                else
                {
                    int f = 0;
                    var g = int.TryParse(e, out f);
                    nmMenuFirmaId.Value = f;
                }

                // QrUyariAralikSaniye defaults to 2 when empty.
                var c1 = Reg.Oku("QrUyariAralikSaniye");
                if (c1 == "")
                {
                    nmQrUyariAralikSaniye.Value = 2;
                }
                else
                {
                    int c2 = 2;
                    var d2 = Int32.TryParse(c1, out c2);
                    nmQrUyariAralikSaniye.Value = c2;
                }

                // The package receipt defaults to 130 wide and 80 high, and the hall variant below
                // to 40 high. A stored value like "12.5" fails to parse as an integer and shows 0,
                // not the default.
                var d1 = Reg.Oku("PaketFisGenislik");
                if (d1 == "")
                {
                    nmPaketFisGenislik.Value = 130;
                }
                else
                {
                    int c2 = 130;
                    var d2 = Int32.TryParse(d1, out c2);
                    nmPaketFisGenislik.Value = c2;
                }

                var d2a = Reg.Oku("PaketFisYukseklik");
                if (d2a == "")
                {
                    nmPaketFisYukseklik.Value = 80;
                }
                else
                {
                    int d = 80;
                    var d3 = Int32.TryParse(d2a, out d);
                    nmPaketFisYukseklik.Value = d;
                }

                var d4 = Reg.Oku("PaketSalonFisYukseklik");
                if (d4 == "")
                {
                    nmPaketSalonFisYukseklik.Value = 40;
                }
                else
                {
                    int d = 40;
                    var d3 = Int32.TryParse(d4, out d);
                    nmPaketSalonFisYukseklik.Value = d;
                }

                // Product button defaults are 100 by 100, applied only when the stored text is
                // empty.
                var e1 = Reg.Oku("UrunButonGenislik");
                if (e1 == "")
                {
                    nmUrunButonGenislik.Value = 100;
                }
                else
                {
                    int c2 = 100;
                    var d2 = Int32.TryParse(e1, out c2);
                    nmUrunButonGenislik.Value = c2;
                }

                var e2 = Reg.Oku("UrunButonYukseklik");
                if (e2 == "")
                {
                    nmUrunButonYukseklik.Value = 100;
                }
                else
                {
                    int e3 = 100;
                    var e4 = Int32.TryParse(e2, out e3);
                    nmUrunButonYukseklik.Value = e3;
                }

                // OdemeTipiYukseklik defaults to 70 when empty.
                var f1 = Reg.Oku("OdemeTipiYukseklik");
                if (f1 == "")
                {
                    nmOdemeTipiYukseklik.Value = 70;
                }
                else
                {
                    int c2 = 70;
                    var d2 = Int32.TryParse(f1, out c2);
                    nmOdemeTipiYukseklik.Value = c2;
                    // Payment-type and category heights get an extra check: a result of 0, whether
                    // parsed or from a failed parse, is replaced by 70. So "abc" gives 0 and then
                    // 70, and "0" gives 70, while the other numeric settings keep 0.
                    if (nmOdemeTipiYukseklik.Value == 0)
                    {
                        nmOdemeTipiYukseklik.Value = 70;
                    }
                }

                var f2 = Reg.Oku("KategoriYukseklik");
                if (f2 == "")
                {
                    nmKategoriYukseklik.Value = 70;
                }
                else
                {
                    int f3 = 70;
                    var f4 = Int32.TryParse(f2, out f3);
                    nmKategoriYukseklik.Value = f3;
                    if (nmKategoriYukseklik.Value == 0)
                    {
                        nmKategoriYukseklik.Value = 70;
                    }
                }


                // RaporYuzde defaults to 30 and SlaytSn to 6, and here a stored or failed-parse 0
                // is kept.
                var g1 = Reg.Oku("RaporYuzde");
                if (g1 == "")
                {
                    nmRaporYuzde.Value = 30;
                }
                else
                {
                    int g2 = 30;
                    var g3 = Int32.TryParse(g1, out g2);
                    nmRaporYuzde.Value = g2;
                }

                var g4 = Reg.Oku("SlaytSn");
                if (g4 == "")
                {
                    nmSlaytSn.Value = 6;
                }
                else
                {
                    int g5 = 6;
                    var g6 = Int32.TryParse(g4, out g5);
                    nmSlaytSn.Value = g5;
                }

                // VadeHatirlatGunSayisi defaults to 10 when empty.
                var h1 = Reg.Oku("VadeHatirlatGunSayisi");
                if (h1 == "")
                {
                    nmVadeHatirlatGunSayisi.Value = 10;
                }
                else
                {
                    int h2 = 10;
                    var h3 = Int32.TryParse(h1, out h2);
                    nmVadeHatirlatGunSayisi.Value = h2;
                }

                // PavoFaturaLimit and IskontoLimiti default to 0, so for them an empty value, an
                // unparseable one and a stored "0" all show the same.
                var i1 = Reg.Oku("PavoFaturaLimit");
                if (i1 == "")
                {
                    nmPavoFaturaLimit.Value = 0;
                }
                else
                {
                    int i2 = 0;
                    var i3 = Int32.TryParse(i1, out i2);
                    nmPavoFaturaLimit.Value = i2;
                }

                var j1 = Reg.Oku("IskontoLimiti");
                if (j1 == "")
                {
                    nmIskontoLimiti.Value = 0;
                }
                else
                {
                    int j2 = 0;
                    var j3 = Int32.TryParse(j1, out j2);
                    nmIskontoLimiti.Value = j2;
                }

                // Reached only if no step above threw.
                return true;
            }
            catch (Exception ex)
            {
                // The class and method names come from reflection on the running method, so the
                // log entry names frmAyarlar and AyarSor. The exception is not rethrown, and the
                // caller sees only the false result.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
