using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Bunifu.Framework.UI;

namespace DalvoLin
{
    partial class frmAyarlar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabAyarlar = new TabControl();
            this.pnlAlt = new Panel();
            this.btnKaydet = new Button();
            this.btnVazgec = new Button();
            this.SuspendLayout();
            // 
            // Genel
            // 
            var genel = Sayfa("Genel");
            txtFirmaAdi = Metin(genel, "Firma adı", 250);
            txtAdres1 = Metin(genel, "Adres 1", 250);
            txtAdres2 = Metin(genel, "Adres 2", 250);
            txtTelefon = Metin(genel, "Telefon", 250);
            cbbSube = Secim(genel, "Şube");
            cbbSube.DropDownStyle = ComboBoxStyle.DropDownList;
            chbOzelAcilisSaatiKullan = Anahtar(genel, "Özel açılış saati kullan");
            teZaman = new DevExpress.XtraEditors.DateEdit { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Value = new System.DateTime(1900, 1, 1) };
            Satir(genel, "Açılış saati", teZaman, 90);
            chbOtomatikYedek = Anahtar(genel, "Otomatik yedek");
            chbCokluFirma = Anahtar(genel, "Çoklu firma");
            chbDokunmatik = Anahtar(genel, "Dokunmatik ekran");
            chbKlavyesiz = Anahtar(genel, "Klavyesiz");
            chbRaporSifreSor = Anahtar(genel, "Raporlarda şifre sor");
            chbRaporV2 = Anahtar(genel, "Rapor V2");
            nmRaporYuzde = Sayi(genel, "Rapor yüzdesi");
            chbZRaporundaTarihSor = Anahtar(genel, "Z raporunda tarih sor");
            chbCariTriggerKullanma = Anahtar(genel, "Cari trigger kullanma");
            txtCekSenetTipi = Metin(genel, "Çek/senet tipi", 250);
            nmVadeHatirlatGunSayisi = Sayi(genel, "Vade hatırlatma (gün)");
            nmIskontoLimiti = Sayi(genel, "İskonto limiti");
            txtSertifikaMetni = Metin(genel, "Sertifika metni", 250);
            nmMenuFirmaId = Sayi(genel, "QR menü firma no");
            nmQrUyariMilisaniye = Sayi(genel, "QR uyarı süresi (ms)");
            nmQrUyariSayisi = Sayi(genel, "QR uyarı sayısı");
            nmQrUyariAralikSaniye = Sayi(genel, "QR uyarı aralığı (sn)");
            // 
            // Satış ekranı
            // 
            var satis = Sayfa("Satış Ekranı");
            chbMasadaGecenSureGoster = Anahtar(satis, "Masada geçen süreyi göster");
            chbMasadaTutarGoster = Anahtar(satis, "Masada tutarı göster");
            chbMasadaGarsonGoster = Anahtar(satis, "Masada garsonu göster");
            chbUrundeFiyatGoster = Anahtar(satis, "Üründe fiyat göster");
            chbMasaMesgulUyarisi = Anahtar(satis, "Masa meşgul uyarısı");
            nmMasaMesgulDk = Sayi(satis, "Meşgul uyarısı (dk)");
            cbbGarsonIptalEdebilsin = Anahtar(satis, "Garson iptal edebilsin");
            chbKisiSayisiSor = Anahtar(satis, "Kişi sayısı sor");
            chbTezgahFiyatKullan = Anahtar(satis, "Tezgah fiyatı kullan");
            chbGarsonSor = Anahtar(satis, "Garson sor");
            chbSatistaMusteriSec = Anahtar(satis, "Satışta müşteri seç");
            chbBekletButonuGorunur = Anahtar(satis, "Beklet butonu görünsün");
            chbBeklettePlasiyerSec = Anahtar(satis, "Beklette plasiyer seç");
            chbSatistaUretimEkrani = Anahtar(satis, "Satışta üretim ekranı");
            chbPerakendeSatisaIzinVerme = Anahtar(satis, "Perakende satışa izin verme");
            chbTransferdeOnay = Anahtar(satis, "Transferde onay al");
            chbPaketlerListeSeklinde = Anahtar(satis, "Paketler liste şeklinde");
            chbSatisEkranindaSaat = Anahtar(satis, "Satış ekranında saat");
            chbMasadaUstuneEkleme = Anahtar(satis, "Masada üstüne ekleme");
            chbOdemeTipindeOnayAl = Anahtar(satis, "Ödeme tipinde onay al");
            chbAlmanModu = Anahtar(satis, "Alman modu");
            chbMasaNot = Anahtar(satis, "Masa notu");
            chbMasaKapanistaTezgah = Anahtar(satis, "Masa kapanışta tezgah");
            chbYonTuslariYerineIskontoVeKK = Anahtar(satis, "Yön tuşları yerine iskonto ve KK");
            chbKategoriOtomatikSecilmesin = Anahtar(satis, "Kategori otomatik seçilmesin");
            chbIptaldeAciklamaSor = Anahtar(satis, "İptalde açıklama sor");
            chbParaUstu = Anahtar(satis, "Para üstü");
            chbTepsiKoliMiktar = Anahtar(satis, "Tepsi/koli miktarını göster");
            chbUrunResimli = Anahtar(satis, "Ürünler resimli");
            cbbUrunButonRenk = Secim(satis, "Ürün buton rengi", "Yeşil", "Beyaz");
            nmUrunButonGenislik = Sayi(satis, "Ürün buton genişliği");
            nmUrunButonYukseklik = Sayi(satis, "Ürün buton yüksekliği");
            nmOdemeTipiYukseklik = Sayi(satis, "Ödeme tipi yüksekliği");
            nmKategoriYukseklik = Sayi(satis, "Kategori yüksekliği");
            // 
            // Mutfak ve adisyon
            // 
            var mutfak = Sayfa("Mutfak / Adisyon");
            chbSadeMutfakFisi = Anahtar(mutfak, "Sade mutfak fişi");
            chbCiftMutfakFisi = Anahtar(mutfak, "Çift mutfak fişi");
            chbMutfakFisindeLokasyon = Anahtar(mutfak, "Mutfak fişinde lokasyon");
            chbUrunBazliMutfakFisi = Anahtar(mutfak, "Ürün bazlı mutfak fişi");
            chbMutfakFisindeUrunGruplama = Anahtar(mutfak, "Mutfak fişinde ürün gruplama");
            chbMutfakFisiBasma = Anahtar(mutfak, "Mutfak fişi basma");
            cbbSadeAdisyon = Anahtar(mutfak, "Sade adisyon");
            chbAdisyondaMiktarGrupla = Anahtar(mutfak, "Adisyonda miktar grupla");
            chbAdisyondaKdvGrubu = Anahtar(mutfak, "Adisyonda KDV grubu");
            chbAdisyonOnizleme = Anahtar(mutfak, "Adisyon önizleme");
            chbSatisOtomatikYazdir = Anahtar(mutfak, "Satışta otomatik yazdır");
            chbBekletOtomatikYazdir = Anahtar(mutfak, "Beklette otomatik yazdır");
            chbYazdirmaServisi = Anahtar(mutfak, "Yazdırma servisi");
            chbTransferFisiOtomatik = Anahtar(mutfak, "Transfer fişi otomatik");
            chbTransferFisiCiftYazdir = Anahtar(mutfak, "Transfer fişi çift yazdır");
            nmPaketFisGenislik = Sayi(mutfak, "Paket fişi genişliği");
            nmPaketFisYukseklik = Sayi(mutfak, "Paket fişi yüksekliği");
            nmPaketSalonFisYukseklik = Sayi(mutfak, "Paket salon fişi yüksekliği");
            // 
            // Cihazlar
            // 
            var cihaz = Sayfa("Cihazlar");
            var portlar = new[] { "YOK" }.Concat(SerialPort.GetPortNames()).ToArray();
            cbbTeraziPort = Secim(cihaz, "Terazi portu", portlar);
            cbbTeraziModel = Secim(cihaz, "Terazi modeli", "TEM EGE NT", "SELES", "TEM TNT015", "WINTEC", "CAS ER JR", "CAS ER JR ESKİ");
            chbOtomatikDara = Anahtar(cihaz, "Otomatik dara");
            chbTeraziEksiyeDusmesin = Anahtar(cihaz, "Terazi eksiye düşmesin");
            chbTartimTutarPenceresi = Anahtar(cihaz, "Tartım tutar penceresi");
            chbKgTeraziSatislariGrupla = Anahtar(cihaz, "Kg terazi satışlarını grupla");
            cbbSatirLedPort = Secim(cihaz, "8 satır LED portu", portlar);
            cbbCekmecePort = Secim(cihaz, "Çekmece portu", new[] { "YZC" }.Concat(portlar).ToArray());
            chbOtoCekmece = Anahtar(cihaz, "Otomatik çekmece");
            chbCallerId = Anahtar(cihaz, "Caller ID");
            chbHugin = Anahtar(cihaz, "Hugin");
            txtHuginIpNumarasi = Metin(cihaz, "Hugin IP numarası");
            txtHuginSeriNo = Metin(cihaz, "Hugin seri no");
            txtHuginTcpPort = Metin(cihaz, "Hugin TCP portu");
            chbPavo = Anahtar(cihaz, "Pavo");
            chbPavoKapaliBasla = Anahtar(cihaz, "Pavo kapalı başla");
            txtPavoIpNumarasi = Metin(cihaz, "Pavo IP numarası");
            txtPavoSeriNo = Metin(cihaz, "Pavo seri no");
            nmPavoFaturaLimit = Sayi(cihaz, "Pavo fatura limiti");
            chbMaxijett = Anahtar(cihaz, "Maxijett");
            chbMaxijettTest = Anahtar(cihaz, "Maxijett test");
            txtMaxijettKullaniciAdi = Metin(cihaz, "Maxijett kullanıcı adı");
            txtMaxijettParola = Metin(cihaz, "Maxijett parola");
            txtMaxijettStoreId = Metin(cihaz, "Maxijett mağaza no");
            // 
            // Müşteri ekranı ve görünüm
            // 
            var ekran = Sayfa("Müşteri Ekranı / Görünüm");
            chbMusteriEkraniAktif = Anahtar(ekran, "Müşteri ekranı aktif");
            chbMusteriEkraniSlayt = Anahtar(ekran, "Müşteri ekranı slayt");
            nmSlaytSn = Sayi(ekran, "Slayt süresi (sn)");
            txtMusteriEkranResim = Metin(ekran, "Müşteri ekranı resmi", 250);
            txtGirisArkaplan = Metin(ekran, "Giriş arka planı", 250);
            txtLoginLogo = Metin(ekran, "Giriş logosu", 250);
            cbbLoginKonum = Secim(ekran, "Giriş konumu", "SOL", "ORTA", "SAĞ");
            cbbLoginSeffaflik = Secim(ekran, "Giriş şeffaflığı", "100", "90", "80", "70", "60", "50");
            txtRaporLogo = Metin(ekran, "Rapor logosu", 250);
            // 
            // Stok ve barkod
            // 
            var stok = Sayfa("Stok / Barkod");
            chbFaturadaVarsayilanKdvDahil = Anahtar(stok, "Faturada varsayılan KDV dahil");
            chbAlisFiyatiKdvli = Anahtar(stok, "Alış fiyatı KDV'li");
            chbKritikSeviyeUyarisi = Anahtar(stok, "Kritik seviye uyarısı");
            chbUrunKoduZorunlu = Anahtar(stok, "Ürün kodu zorunlu");
            chbStokDegeriSatisFiyatindan = Anahtar(stok, "Stok değeri satış fiyatından");
            chbMaliyetHesapla = Anahtar(stok, "Maliyet hesapla");
            chbStokSayimdaDevir = Anahtar(stok, "Stok sayımda devir");
            chbTepsiKoli = Anahtar(stok, "Tepsi/koli");
            chbAlsGramUyari = Anahtar(stok, "Alış gram uyarısı");
            chbBarkodBulunamadigindaKayit = Anahtar(stok, "Barkod bulunamadığında kayıt");
            chbOzelBarkodKullanimi = Anahtar(stok, "Özel barkod kullanımı");
            txtOzelBarkodBaslangic = Metin(stok, "Özel barkod başlangıcı");
            cbbBarkodTipi = Secim(stok, "Barkod tipi", "Standart", "Mini", "8x5", "Özel", "Üretim");
            // 
            // SMS
            // 
            var sms = Sayfa("SMS");
            chbSmsVatan = Anahtar(sms, "Vatan SMS");
            chbSmsVatanMobil = Anahtar(sms, "Vatan SMS mobil");
            txtSmsVatanKullaniciAdi = Metin(sms, "Vatan kullanıcı adı");
            txtSmsVatanMusteriNo = Metin(sms, "Vatan müşteri no");
            txtSmsVatanOrjinator = Metin(sms, "Vatan başlık");
            txtSmsVatanSifre = Metin(sms, "Vatan şifre");
            txtNetGsmBaslik = Metin(sms, "NetGsm başlık");
            txtNetGsmKullanici = Metin(sms, "NetGsm kullanıcı");
            txtNetGsmParola = Metin(sms, "NetGsm parola");
            txtNetGsmTelefonlar = Metin(sms, "NetGsm telefonlar", 250);
            txtSmsKasaSablon = Metin(sms, "Kasa şablonu", 600);
            txtSmsBilgilendirmeSablon = Metin(sms, "Bilgilendirme şablonu", 600);
            txtSmsYasalUyari = Metin(sms, "Yasal uyarı", 600);
            txtSmsFaturaSablon = Metin(sms, "Fatura şablonu", 600);
            txtSmsFaturaSablonIskontolu = Metin(sms, "İskontolu fatura şablonu", 600);
            // 
            // e-Belge
            // 
            var ebelge = Sayfa("e-Belge");
            chbEFaturaTicari1 = Anahtar(ebelge, "e-Fatura (Ticari1)");
            txtTicari1ApiKey = Metin(ebelge, "Ticari1 API anahtarı", 250);
            txtTicari1SecretKey = Metin(ebelge, "Ticari1 gizli anahtar", 250);
            txtTicari1MusteriNo = Metin(ebelge, "Ticari1 müşteri no");
            txtTicari1OkcNo = Metin(ebelge, "Ticari1 ÖKC no");
            // 
            // Modüller
            // 
            var modul = Sayfa("Modüller");
            chbPaket = Anahtar(modul, "Paket");
            chbCokluDepo = Anahtar(modul, "Çoklu depo");
            chbSevkiyat = Anahtar(modul, "Sevkiyat");
            chbUretim = Anahtar(modul, "Üretim");
            chbRezervasyon = Anahtar(modul, "Rezervasyon");
            chbEDonusum = Anahtar(modul, "e-Dönüşüm");
            chbIhracat = Anahtar(modul, "İhracat");
            chbSube = Anahtar(modul, "Şube");
            chbCekSenet = Anahtar(modul, "Çek/senet");
            chbSms = Anahtar(modul, "SMS");
            // 
            // tabAyarlar
            // 
            this.tabAyarlar.Dock = DockStyle.Fill;
            this.tabAyarlar.Name = "tabAyarlar";
            // 
            // pnlAlt
            // 
            this.pnlAlt.Controls.Add(this.btnKaydet);
            this.pnlAlt.Controls.Add(this.btnVazgec);
            this.pnlAlt.Dock = DockStyle.Bottom;
            this.pnlAlt.Height = 50;
            this.pnlAlt.Name = "pnlAlt";
            // 
            // btnKaydet
            // 
            this.btnKaydet.Location = new Point(740, 8);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new Size(120, 34);
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // btnVazgec
            // 
            this.btnVazgec.DialogResult = DialogResult.Cancel;
            this.btnVazgec.Location = new Point(870, 8);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new Size(120, 34);
            this.btnVazgec.Text = "Vazgeç";
            // 
            // frmAyarlar
            // 
            this.CancelButton = this.btnVazgec;
            this.ClientSize = new Size(1000, 640);
            this.Controls.Add(this.tabAyarlar);
            this.Controls.Add(this.pnlAlt);
            this.Font = new Font("Tahoma", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAyarlar";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ayarlar";
            this.Load += new System.EventHandler(this.frmAyarlar_Load);
            this.ResumeLayout(false);
        }

        // One tab page whose rows flow down in columns.
        FlowLayoutPanel Sayfa(string baslik)
        {
            var akis = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, Padding = new Padding(8) };
            var sayfa = new TabPage(baslik);
            sayfa.Controls.Add(akis);
            tabAyarlar.TabPages.Add(sayfa);
            return akis;
        }

        // A row: the caption on the left, the control on the right.
        void Satir(FlowLayoutPanel akis, string baslik, Control c, int genislik)
        {
            var satir = new Panel { Size = new Size(200 + genislik, 30), Margin = new Padding(0, 0, 24, 2) };
            satir.Controls.Add(new Label { Text = baslik, Location = new Point(0, 6), Size = new Size(190, 20), AutoEllipsis = true });
            c.Location = new Point(195, 3);
            c.Width = genislik;
            satir.Controls.Add(c);
            akis.Controls.Add(satir);
        }

        BunifuiOSSwitch Anahtar(FlowLayoutPanel akis, string baslik)
        {
            var c = new BunifuiOSSwitch();
            Satir(akis, baslik, c, c.Width);
            return c;
        }

        TextBox Metin(FlowLayoutPanel akis, string baslik, int genislik = 160)
        {
            var c = new TextBox();
            Satir(akis, baslik, c, genislik);
            return c;
        }

        NumericUpDown Sayi(FlowLayoutPanel akis, string baslik)
        {
            var c = new NumericUpDown { Maximum = 1000000 };
            Satir(akis, baslik, c, 90);
            return c;
        }

        ComboBox Secim(FlowLayoutPanel akis, string baslik, params string[] ogeler)
        {
            var c = new ComboBox();
            c.Items.AddRange(ogeler);
            Satir(akis, baslik, c, 160);
            return c;
        }

        private TabControl tabAyarlar;
        private Panel pnlAlt;
        private Button btnKaydet;
        private Button btnVazgec;
        private DevExpress.XtraEditors.DateEdit teZaman;
        private ComboBox cbbSube, cbbUrunButonRenk, cbbTeraziPort, cbbTeraziModel, cbbSatirLedPort, cbbCekmecePort, cbbLoginKonum, cbbLoginSeffaflik, cbbBarkodTipi;
        private NumericUpDown nmRaporYuzde, nmVadeHatirlatGunSayisi, nmIskontoLimiti, nmMenuFirmaId, nmQrUyariMilisaniye, nmQrUyariSayisi, nmQrUyariAralikSaniye,
            nmMasaMesgulDk, nmUrunButonGenislik, nmUrunButonYukseklik, nmOdemeTipiYukseklik, nmKategoriYukseklik,
            nmPaketFisGenislik, nmPaketFisYukseklik, nmPaketSalonFisYukseklik, nmPavoFaturaLimit, nmSlaytSn;
        private TextBox txtFirmaAdi, txtAdres1, txtAdres2, txtTelefon, txtCekSenetTipi, txtSertifikaMetni,
            txtHuginIpNumarasi, txtHuginSeriNo, txtHuginTcpPort, txtPavoIpNumarasi, txtPavoSeriNo, txtMaxijettKullaniciAdi, txtMaxijettParola, txtMaxijettStoreId,
            txtMusteriEkranResim, txtGirisArkaplan, txtLoginLogo, txtRaporLogo, txtOzelBarkodBaslangic,
            txtSmsVatanKullaniciAdi, txtSmsVatanMusteriNo, txtSmsVatanOrjinator, txtSmsVatanSifre, txtNetGsmBaslik, txtNetGsmKullanici, txtNetGsmParola, txtNetGsmTelefonlar,
            txtSmsKasaSablon, txtSmsBilgilendirmeSablon, txtSmsYasalUyari, txtSmsFaturaSablon, txtSmsFaturaSablonIskontolu,
            txtTicari1ApiKey, txtTicari1SecretKey, txtTicari1MusteriNo, txtTicari1OkcNo;
        private BunifuiOSSwitch chbOzelAcilisSaatiKullan, chbOtomatikYedek, chbCokluFirma, chbDokunmatik, chbKlavyesiz, chbRaporSifreSor, chbRaporV2, chbZRaporundaTarihSor, chbCariTriggerKullanma,
            chbMasadaGecenSureGoster, chbMasadaTutarGoster, chbMasadaGarsonGoster, chbUrundeFiyatGoster, chbMasaMesgulUyarisi, cbbGarsonIptalEdebilsin, chbKisiSayisiSor, chbTezgahFiyatKullan,
            chbGarsonSor, chbSatistaMusteriSec, chbBekletButonuGorunur, chbBeklettePlasiyerSec, chbSatistaUretimEkrani, chbPerakendeSatisaIzinVerme, chbTransferdeOnay,
            chbPaketlerListeSeklinde, chbSatisEkranindaSaat, chbMasadaUstuneEkleme, chbOdemeTipindeOnayAl, chbAlmanModu, chbMasaNot, chbMasaKapanistaTezgah,
            chbYonTuslariYerineIskontoVeKK, chbKategoriOtomatikSecilmesin, chbIptaldeAciklamaSor, chbParaUstu, chbTepsiKoliMiktar, chbUrunResimli,
            chbSadeMutfakFisi, chbCiftMutfakFisi, chbMutfakFisindeLokasyon, chbUrunBazliMutfakFisi, chbMutfakFisindeUrunGruplama, chbMutfakFisiBasma, cbbSadeAdisyon,
            chbAdisyondaMiktarGrupla, chbAdisyondaKdvGrubu, chbAdisyonOnizleme, chbSatisOtomatikYazdir, chbBekletOtomatikYazdir, chbYazdirmaServisi, chbTransferFisiOtomatik, chbTransferFisiCiftYazdir,
            chbOtomatikDara, chbTeraziEksiyeDusmesin, chbTartimTutarPenceresi, chbKgTeraziSatislariGrupla, chbOtoCekmece, chbCallerId, chbHugin, chbPavo, chbPavoKapaliBasla, chbMaxijett, chbMaxijettTest,
            chbMusteriEkraniAktif, chbMusteriEkraniSlayt,
            chbFaturadaVarsayilanKdvDahil, chbAlisFiyatiKdvli, chbKritikSeviyeUyarisi, chbUrunKoduZorunlu, chbStokDegeriSatisFiyatindan, chbMaliyetHesapla, chbStokSayimdaDevir, chbTepsiKoli,
            chbAlsGramUyari, chbBarkodBulunamadigindaKayit, chbOzelBarkodKullanimi,
            chbSmsVatan, chbSmsVatanMobil, chbEFaturaTicari1,
            chbPaket, chbCokluDepo, chbSevkiyat, chbUretim, chbRezervasyon, chbEDonusum, chbIhracat, chbSube, chbCekSenet, chbSms;
    }
}
