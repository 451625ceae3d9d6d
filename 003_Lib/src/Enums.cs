namespace Lib
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class Enums
    { 
    }

    public enum FontTipi { Digital, Roboto, HollanSerif }

    /// <summary>
    /// Written to frKullaniciLog by name (ToString), so only the names matter.
    /// </summary>
    public enum Islem { Ekle, Sil, Silme, Guncelle, Güncelle, Duzenleme, GuncellemeIlkDeger }

    /// <summary>
    /// Cash is OdemeTipiId 0; any other payment type counts as card.
    /// </summary>
    public enum SatisOdemeTuru { Nakit = 0, KrediKarti = 1 }

    /// <summary>
    /// Where a sale was made, as the hall type (frSalon.Tip) of its table; a counter sale has none.
    /// </summary>
    public enum SatisOdemeYeri { Tezgah = 0, Masa = 1, Paket = 2 }

    /// <summary>
    /// frKasaHareket.FisTipiId 1 is an expense; transfers are built in memory with a type that no
    /// stored movement uses.
    /// </summary>
    public enum KasaHareketTipi { Masraf = 1, VirmanHareket = 12 }

    /// <summary>
    /// frCari.Tip: 5 is a bank or payment account, 7 a branch.
    /// </summary>
    public enum CariTipi { Banka = 5, Sube = 7, Personel = 8 }

    public enum CekEkstreTip { AlinanPortfoy, AlinanCiro, AlinanCiroEdilen, AlinanCiroEdilenForAlinan, VerilenCiroEdilen, VerilenOdenenCekForBanka }

    /// <summary>
    /// Printer roles; the name is the registry value under Yazici that holds the printer.
    /// </summary>
    public enum Yazici { Pos, PosFisi, Fatura, AFFatura, Barkod }
}

namespace Lib
{
    // The sales screen's callers and the switches that receive their values use different member
    // names for the same job; each such pair is one value, so every caller reaches its handler.

    /// <summary>What frmNumerik was opened for; it decides where the entered number goes.</summary>
    public enum Numerik
    {
        Miktar, KuyrukMiktar, aUrunSepetMiktar, TepsiMiktar, Tartim, IskontoTutar, IskontoYuzde, AllowanceMiktar, Fiyat, Bozum,
        iKioskFiyat, iKioskMasaFiyat, iKioskUrunKodu, iKioskAlisFiyat, Tutar, Hesap, Barkod, Kuver, GarsonParola, xZ, SatisFisSifre,
        KolileBarkod, KasiyerKasa,
        Genel = aUrunSepetMiktar, MiktarDegistir = Miktar, FarkIkram = AllowanceMiktar, Alinan = Bozum, KasiyerSifreZRaporu = xZ,
        SatisFisRaporu = SatisFisSifre, YuzdeIskonto = IskontoYuzde, TutarIskonto = IskontoTutar, UrunFiyat = iKioskFiyat,
        MasaFiyat = iKioskMasaFiyat, AlisFiyat = iKioskAlisFiyat, UrunKodu = iKioskUrunKodu, FiyatDegistir = Fiyat
    }

    /// <summary>What a number from frmNumerik does to the sales screen's ticket (frmSatis.NumerikTetikle).</summary>
    public enum NumerikTetik
    {
        Fiyat, MiktarDegistir, Kalan, AlinanPara, IskontoTutar, IskontoYuzde, FarkIkram,
        Miktar = MiktarDegistir, Bozum = AlinanPara, Allowance = FarkIkram,
        // A discount at the user's limit is a percentage; rounding gives the amount left to pay.
        IskontoSatis = IskontoYuzde, YuvarlaIskonto = IskontoTutar
    }

    /// <summary>What is done to the sales screen's focused line (frmSatis.GridTetikle).</summary>
    public enum GridIslemTipi
    {
        Yukari, Asagi, Arttir, AzaltYazdirilmis, Azalt, Stok, Miktar, Fiyat, Temizle, VersoEkle, FarkIkram,
        UrunAciklama, Mesaj, KapatmaSecimi, OdemeYap,
        FocusYukari = Yukari, FocusAsagi = Asagi, MiktarArttir = Arttir, MiktarAzalt = Azalt, YazdirilanSil = AzaltYazdirilmis,
        Sil = Temizle, MiktarDegistir = Miktar, Ilave = VersoEkle, Ikram = FarkIkram
    }

    /// <summary>What frmKlavye was opened for; it decides where the typed text goes.</summary>
    public enum Klavye
    {
        UrunAdi, PaketFisAdres, KioskUrun, HighPrecision, Kargo, CariAra, PaketOrder, Analizlist, IslemAciklamaInput, GarsonAdi,
        Langate, OdenmeyenHesap, Ikram, Notulet, OdemeAciklama, Not, Urun,
        FisMetin = Not, Hesapla = OdemeAciklama, IptalSebebi = OdemeAciklama, Urunadi = KioskUrun
    }

    public enum DovizTipi { TL, USD, EURO, GBP, SAR }

    public enum SmsTipi { Fatura, Tahsilat, BankaTediye, Cek, Mesaj, FatSms = Fatura }

    /// <summary>What the product card's quick-add form (frmEkstraEkle) adds.</summary>
    public enum EkstraEkle { Birim, Kategori, AltKategori, Kdv, Yazici, Barkod, Baski }

    /// <summary>Which list Devex.Combo fills a combo with.</summary>
    public enum DoldurTipi { Kategori, AltKategori, Birim, Birimler, Kdv, Yazici, Urunler, CariAd, CariId, Depolar, HizliMenu, Odeme, Plasiyer, Servis, TumSubeler }

    /// <summary>The label a product's label print makes.</summary>
    public enum BarkodTipi { Tepsi, Mini, SekizXBes, Ozel, Uretim }

    /// <summary>The back office's menu buttons (MenuElement).</summary>
    public enum MenuTipi { Urunler, Kullanicilar, Stok, Sabitler, Cariler, Raporlar, Stoklar }

    /// <summary>The back office's sub-buttons (MenuElement.AltMenuButtonlar).</summary>
    public enum AltMenuTipi
    {
        UrunYeni, UrunList, UrunBilesenler, KullaniciYeni, KullaniciList, YaziciAyarlari, Parametreler, MusteriEkrani,
        DovizKurlari, Gruplar, Birimler, OdemeYontemleri, CariEkle, CariTedarikci, CariMusteri, CariBayi, StokList, Sayim
    }

    /// <summary>frKasaHareket.FisTipiId of a cashier's cash movement: 9, the type VT.KasaHareketleri
    /// lists as "Kasiyer Kasası" (5 is the counter carry-over it brings into the next day).</summary>
    public enum FisTipiId { SiparisPeşin = 9 }
}
