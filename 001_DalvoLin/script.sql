CREATE DATABASE [CPS]
GO
USE [CPS]
GO
CREATE TABLE [dbo].[frAcilisBakiye](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SubeId] int NULL,
	[CariId] int NULL,
	[AcilisBorc] decimal(18, 4) NULL,
	[AcilisAlacak] decimal(18, 4) NULL
)
GO
CREATE TABLE [dbo].[frAltKategori](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AltKategori] nvarchar(250) NULL,
	[KategoriId] int NULL,
	[SiraNo] int NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frAracSatis](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisNo] int NULL,
	[Tarih] datetime NULL,
	[UrunId] int NULL,
	[Miktar] int NULL,
	[Fiyat] decimal(18, 4) NULL
)
GO
CREATE TABLE [dbo].[frAyar](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AyarAdi] nvarchar(250) NULL,
	[Cevap] nvarchar(MAX) NULL
)
GO
CREATE TABLE [dbo].[frBankaHareket](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tutar] decimal(18, 4) NULL,
	[KullaniciId] int NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[KaynakId] int NULL,
	[HedefId] int NULL,
	[Tarih] datetime NULL,
	[Masraf] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frBarkod](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[Barkod] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frBarkodBas](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunAdi] nvarchar(250) NULL,
	[Fiyat] nvarchar(250) NULL,
	[Barkod] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frBesinOgeTablosu](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[Cinsi] nvarchar(250) NULL,
	[Per100g] nvarchar(250) NULL,
	[Yuzde] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frBirim](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Birim] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frBirimCevirme](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[Birim1] int NULL,
	[Birim2] int NULL,
	[Katsayi] decimal(18, 4) NULL
)
GO
CREATE TABLE [dbo].[frBktsGelenBildirim](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BaslikId] nvarchar(250) NULL,
	[IslemiYapanGln] nvarchar(250) NULL,
	[AliciGln] nvarchar(250) NULL,
	[DokumanNo] nvarchar(250) NULL,
	[Tarih] datetime NULL,
	[BaslikDurumu] nvarchar(250) NULL,
	[IslemTuru] nvarchar(250) NULL,
	[UrunSayisi] int NULL,
	[GonderenFirma] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frBktsGelenBildirimDetay](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GelenBildirimId] int NULL,
	[DetayId] nvarchar(250) NULL,
	[UrunKarekod] nvarchar(250) NULL,
	[UrunGtin] nvarchar(250) NULL,
	[PartiNo] nvarchar(250) NULL,
	[SeriNo] nvarchar(250) NULL,
	[UretimTarihi] datetime NULL,
	[SKT] datetime NULL,
	[SonIslemTuru] nvarchar(250) NULL,
	[PaletNo] nvarchar(250) NULL,
	[KoliNo] nvarchar(250) NULL,
	[Durum] nvarchar(250) NULL,
	[UrunId] int NULL
)
GO
CREATE TABLE [dbo].[frCallerLog](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[Telefon] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frCari](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Ad] nvarchar(250) NULL,
	[Kod] nvarchar(250) NULL,
	[Unvan] nvarchar(250) NULL,
	[VD] nvarchar(250) NULL,
	[VN] nvarchar(250) NULL,
	[FaturaAdresi] nvarchar(MAX) NULL,
	[IrsaliyeAdresi] nvarchar(MAX) NULL,
	[Il] nvarchar(250) NULL,
	[Ilce] nvarchar(250) NULL,
	[Gsm1] nvarchar(250) NULL,
	[Gsm2] nvarchar(250) NULL,
	[Gsm3] nvarchar(250) NULL,
	[Tel1] nvarchar(250) NULL,
	[Tel2] nvarchar(250) NULL,
	[Tel3] nvarchar(250) NULL,
	[Mail1] nvarchar(250) NULL,
	[Mail2] nvarchar(250) NULL,
	[Mail3] nvarchar(250) NULL,
	[Web] nvarchar(250) NULL,
	[Iban] nvarchar(250) NULL,
	[SubeKodu] nvarchar(250) NULL,
	[SubeAdi] nvarchar(250) NULL,
	[HesapNo] nvarchar(250) NULL,
	[Yetkili] nvarchar(250) NULL,
	[KullaniciAdi] nvarchar(250) NULL,
	[Parola] nvarchar(250) NULL,
	[Tip] int NULL,
	[Aktif] bit NULL DEFAULT 0,
	[Adres] nvarchar(MAX) NULL,
	[SiraNo] int NULL,
	[UstCari] int NULL,
	[PosOdemeTipi] bit NULL DEFAULT 0,
	[EkFiyatTipi] int NULL,
	[TicaretSicilNo] nvarchar(250) NULL,
	[MersisNo] nvarchar(250) NULL,
	[VergiTipi] int NULL,
	[Maas] decimal(18, 4) NULL,
	[MaasHesabi] bit NULL DEFAULT 0,
	[Plaka] nvarchar(250) NULL,
	[RiskLimiti] decimal(18, 4) NULL,
	[SubeId] int NULL,
	[WebSifre] nvarchar(250) NULL,
	[YazarkasayaGonderme] bit NULL DEFAULT 0,
	[MasterSube] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frCariEkstre](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[Borc] decimal(18, 4) NULL,
	[Alacak] decimal(18, 4) NULL,
	[Bakiye] decimal(18, 4) NULL,
	[SeriNo] nvarchar(250) NULL,
	[SiraNo] nvarchar(250) NULL,
	[CariId] int NULL,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frCariFaturaliEkstre](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[SatisTutari] decimal(18, 4) NULL,
	[AlisTutari] decimal(18, 4) NULL,
	[Tahsilat] decimal(18, 4) NULL,
	[Odeme] decimal(18, 4) NULL,
	[Bakiye] decimal(18, 4) NULL,
	[CariId] int NULL,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frCariFiyat](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CariId] int NULL,
	[UrunId] int NULL,
	[Fiyat] decimal(18, 4) NULL,
	[KdvDahil] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frCek](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DurumId] int NULL,
	[TipId] int NULL,
	[CariId] int NULL,
	[BankaId] int NULL,
	[VadeTarih] datetime NULL,
	[CiroTarih] datetime NULL,
	[Tutar] decimal(18, 4) NULL,
	[Keside] nvarchar(250) NULL,
	[Numara] int NULL,
	[AlinanBanka] nvarchar(250) NULL,
	[AlinanSube] nvarchar(250) NULL,
	[CiroCariId] int NULL,
	[AlinanTarih] datetime NULL,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frCekOdeme](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CekId] int NULL,
	[Tutar] decimal(18, 4) NULL,
	[Tarih] datetime NULL,
	[Taksit] int NULL
)
GO
CREATE TABLE [dbo].[frDara](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Dara] nvarchar(250) NULL,
	[Miktar] decimal(18, 4) NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frDepo](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DepoAdi] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0,
	[Tip] int NULL
)
GO
CREATE TABLE [dbo].[frDepoTransfer](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[KaynakId] int NULL,
	[HedefId] int NULL,
	[UrunId] int NULL,
	[Miktar] decimal(18, 4) NULL,
	[Maliyet] decimal(18, 4) NULL,
	[Donusum] bit NULL DEFAULT 0,
	[OrjUrunId] int NULL,
	[Tarih] datetime NULL
)
GO
CREATE TABLE [dbo].[frDil](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Dil] nvarchar(250) NULL,
	[CultureCode] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frDoviz](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tipi] nvarchar(250) NULL,
	[Kur] decimal(18, 4) NULL,
	[Icon] varbinary(MAX) NULL,
	[Aktif] bit NULL DEFAULT 0,
	[SiraNo] int NULL,
	[VarsayilanKur] bit NULL DEFAULT 0,
	[Simge] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frFatura](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CariId] int NULL,
	[Tip] int NULL,
	[ToplamTutar] decimal(18, 4) NULL,
	[Tarih] datetime NULL,
	[SeriNo] nvarchar(250) NULL,
	[SiraNo] nvarchar(250) NULL,
	[VadeTarihi] datetime NULL,
	[KdvDahil] bit NULL DEFAULT 0,
	[GecikmeIslet] bit NULL DEFAULT 0,
	[OlusturanId] int NULL,
	[Iade] bit NULL DEFAULT 0,
	[EvrakTipi] int NULL,
	[Sevk] bit NULL DEFAULT 0,
	[DipIsk] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[FaturaText] nvarchar(MAX) NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[Elektronik] bit NULL DEFAULT 0,
	[GuidNo] nvarchar(250) NULL,
	[Zarf] nvarchar(MAX) NULL,
	[XmlYol] nvarchar(MAX) NULL,
	[PdfYol] nvarchar(MAX) NULL
)
GO
CREATE TABLE [dbo].[frFaturaDetay](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FaturaId] int NULL,
	[UrunId] int NULL,
	[Fiyat] decimal(18, 4) NULL,
	[BirimId] int NULL,
	[Miktar] decimal(18, 4) NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[DepoId] int NULL,
	[RafId] int NULL,
	[Isk1] decimal(18, 4) NULL,
	[Isk2] decimal(18, 4) NULL,
	[Isk3] decimal(18, 4) NULL,
	[TepsiBarkod] nvarchar(250) NULL,
	[KoliBarkod] nvarchar(250) NULL,
	[Parca] int NULL,
	[AlisFatId] int NULL,
	[KdvOran] int NULL
)
GO
CREATE TABLE [dbo].[frFis](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[SatisFiyat] decimal(18, 4) NULL,
	[FisNo] int NULL,
	[Miktar] decimal(18, 4) NULL,
	[MasaId] int NULL,
	[Tarih] datetime NULL,
	[GarsonId] int NULL,
	[KasiyerId] int NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[Kuver] int NULL,
	[Alindi] bit NULL DEFAULT 0,
	[Ikram] bit NULL DEFAULT 0,
	[Iptal] bit NULL DEFAULT 0,
	[Yazdirildi] bit NULL DEFAULT 0,
	[CariId] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[Seri] nvarchar(250) NULL DEFAULT '',
	[Sira] nvarchar(250) NULL DEFAULT '',
	[KdvDahil] bit NULL DEFAULT 0,
	[DepoId] int NULL,
	[OdemeId] int NULL DEFAULT 0,
	[Resmi] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frFisAdisyon](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisNo] int NULL,
	[Tarih] datetime NULL,
	[KullaniciId] int NULL
)
GO
CREATE TABLE [dbo].[frFisIlave](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisId] int NULL,
	[FisNo] int NULL,
	[UrunId] int NULL,
	[Fiyat] decimal(18, 4) NULL,
	[IlaveId] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[IlaveUrunId] int NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frFisIskonto](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisNo] int NULL,
	[Yuzde] bit NULL DEFAULT 0,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[Tutar] decimal(18, 4) NULL
)
GO
CREATE TABLE [dbo].[frFisTemp](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[frFisTemps](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisId] int NULL,
	[FisNo] int NULL,
	[Fiyat] decimal(18, 4) NULL,
	[UrunAdi] nvarchar(250) NULL,
	[Birim] nvarchar(250) NULL,
	[Miktar] decimal(18, 4) NULL,
	[SalonMasa] nvarchar(250) NULL,
	[SiparisTarihi] datetime NULL,
	[SilinmeTarihi] datetime NULL,
	[GarsonAdi] nvarchar(250) NULL,
	[SilenKasiyer] nvarchar(250) NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[Ikram] bit NULL DEFAULT 0,
	[Iptal] bit NULL DEFAULT 0,
	[Yazdirildi] bit NULL DEFAULT 0,
	[CariAdi] nvarchar(250) NULL,
	[Tipi] nvarchar(250) NULL,
	[PcAdi] nvarchar(250) NULL,
	[LocalIp] nvarchar(250) NULL,
	[PcKullanici] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frGelenEfat](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GuidNo] nvarchar(250) NULL,
	[FatNo] nvarchar(250) NULL,
	[DurumAciklama] nvarchar(250) NULL,
	[DurumKodu] nvarchar(250) NULL,
	[Tarih] datetime NULL,
	[Cari] nvarchar(250) NULL,
	[Tutar] decimal(18, 4) NULL,
	[Pk] nvarchar(250) NULL,
	[KaynakVN] nvarchar(250) NULL,
	[HedefVN] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frGonderimSaat](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GonderimSaat] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frHesapBagla](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[Teslimat] decimal(18, 4) NULL,
	[Acik] decimal(18, 4) NULL
)
GO
CREATE TABLE [dbo].[frHizliMenu](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[HizliMenu] nvarchar(250) NULL,
	[SiraNo] int NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frIkramSebep](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Aktif] bit NULL DEFAULT 0,
	[Ad] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frIlave](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[IlaveAdi] nvarchar(250) NULL,
	[Fiyat] decimal(18, 4) NULL,
	[Sabit] bit NULL DEFAULT 0,
	[Arti] bit NULL DEFAULT 0,
	[Eksi] bit NULL DEFAULT 0,
	[YaziciId] int NULL,
	[IlaveUrunId] int NULL
)
GO
CREATE TABLE [dbo].[frIptalSebep](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Aktif] bit NULL DEFAULT 0,
	[Ad] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frKasaDevir](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[NakitGelir] decimal(18, 4) NULL,
	[NakitGider] decimal(18, 4) NULL,
	[BankaGelir] decimal(18, 4) NULL,
	[BankaGider] decimal(18, 4) NULL,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frKasaHareket](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[KullaniciId] int NULL,
	[Tutar] decimal(18, 4) NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[OdemeTipiId] int NULL,
	[IsGiris] bit NULL DEFAULT 0,
	[FisTipiId] int NULL,
	[KaynakId] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frKategori](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Kategori] nvarchar(250) NULL,
	[SiraNo] int NULL,
	[Aktif] bit NULL DEFAULT 0,
	[ResimId] int NULL DEFAULT 0,
	[VergiKateg] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frKategoriResim](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[KategoriId] int NULL,
	[Resim] varbinary(MAX) NULL
)
GO
CREATE TABLE [dbo].[frKdv](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Oran] int NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frKoli](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Barkod] nvarchar(250) NULL,
	[DepoId] int NULL,
	[SubeId] int NULL,
	[Tarih] datetime NULL
)
GO
CREATE TABLE [dbo].[frKoliDetay](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[KoliId] int NULL,
	[TepsiId] int NULL
)
GO
CREATE TABLE [dbo].[frKullanici](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Ad] nvarchar(250) NULL,
	[Parola] nvarchar(250) NULL,
	[YetkiTipi] int NULL,
	[Aktif] bit NULL DEFAULT 0,
	[AcilisForm] int NULL,
	[DilTercih] int NULL,
	[SubeId] int NULL,
	[KasaId] int NULL DEFAULT 0,
	[KartNo] nvarchar(250) NULL,
	[IptalSuresi] int NULL,
	[HesapAlabilir] bit NULL DEFAULT 0,
	[Maas] decimal(18, 4) NULL,
	[MaasTipi] int NULL,
	[Gorevi] nvarchar(250) NULL,
	[GirisTarihi] datetime NULL,
	[CikisTarihi] datetime NULL,
	[IzinGunu] int NULL,
	[Telefon] nvarchar(250) NULL,
	[Gsm] nvarchar(250) NULL,
	[Mail] nvarchar(250) NULL,
	[Adres] nvarchar(MAX) NULL,
	[TcNo] nvarchar(250) NULL,
	[SigortaNo] nvarchar(250) NULL,
	[BedenOlcusu] nvarchar(250) NULL,
	[AyakOlcusu] nvarchar(250) NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[IskontoLimiti] int NULL,
	[IptalEdemez] bit NULL DEFAULT 0,
	[Resim] varbinary(MAX) NULL
)
GO
CREATE TABLE [dbo].[frKullaniciLog](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[KullaniciId] int NULL,
	[Tablo] nvarchar(250) NULL,
	[Islem] nvarchar(MAX) NULL,
	[Tarih] datetime NULL,
	[LocalIp] nvarchar(250) NULL,
	[TabloId] int NULL,
	[PcAdi] nvarchar(250) NULL,
	[PcKullanici] nvarchar(250) NULL,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frKullaniciYetki](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[YetkiAdi] nvarchar(250) NULL,
	[KullaniciId] int NULL,
	[Okuma] bit NULL DEFAULT 0,
	[Yazma] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frListCari](
	[CariId] int NOT NULL,
	[SubeId] int NOT NULL,
	[Bakiye] decimal(18, 4) NULL DEFAULT 0,
	[BorcBakiye] decimal(18, 4) NULL DEFAULT 0,
	[AlacakBakiye] decimal(18, 4) NULL DEFAULT 0,
	PRIMARY KEY ([CariId], [SubeId])
)
GO
CREATE TABLE [dbo].[frLog](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Detay] nvarchar(MAX) NULL,
	[Form] nvarchar(250) NULL,
	[Tarih] datetime NULL,
	[Kullanici] int NULL,
	[Islem] nvarchar(MAX) NULL,
	[Exc] nvarchar(MAX) NULL,
	[FirmaAdi] nvarchar(250) NULL,
	[LocalIp] nvarchar(250) NULL,
	[SubeId] int NULL,
	[SubeAdi] nvarchar(250) NULL,
	[Gon] bit NULL DEFAULT 0,
	[FirmaId] int NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frMasa](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Masa] nvarchar(250) NULL,
	[SalonId] int NULL,
	[Genislik] int NULL,
	[Yukseklik] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[Aktif] bit NULL DEFAULT 0,
	[GeciciAd] nvarchar(250) NULL,
	[Kilitli] bit NULL DEFAULT 0,
	[DurumId] int NULL,
	[YaziciId] int NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frMasrafTipi](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MasrafTipi] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frMenu](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Menu] nvarchar(250) NULL,
	[UserId] int NULL,
	[Durum] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frOdeme](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OdemeTipiId] int NULL,
	[Tutar] decimal(18, 4) NULL,
	[Tarih] datetime NULL,
	[FisNo] int NULL,
	[DovizTipiId] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[CariId] int NULL,
	[Resmi] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frOpsiyon](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[OpsiyonAdi] nvarchar(250) NULL,
	[Fiyat] decimal(18, 4) NULL,
	[SiraNo] int NULL
)
GO
CREATE TABLE [dbo].[frPaketFis](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisNo] int NULL,
	[SiparisNot] nvarchar(MAX) NULL,
	[CariId] int NULL,
	[OdemeTipiId] int NULL,
	[PaketciId] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0,
	[GonderimSaatId] int NULL,
	[GonderimTarihi] datetime NULL,
	[GelAl] bit NULL DEFAULT 0,
	[Gonderildi] bit NULL DEFAULT 0,
	[Yazdirildi] bit NULL DEFAULT 0,
	[MaxijettId] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frPavo](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IpNo] nvarchar(250) NULL,
	[SeriNo] nvarchar(250) NULL,
	[TakmaAd] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frPersonelHakedis](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[AyId] int NULL,
	[CariId] int NULL,
	[Tahakkuk] decimal(18, 4) NULL,
	[Odeme] decimal(18, 4) NULL,
	[BankaId] int NULL,
	[BankaOdeme] decimal(18, 4) NULL
)
GO
CREATE TABLE [dbo].[frPlasiyerServis](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Servis] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frPlasiyerSira](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PlasiyerId] int NULL,
	[CariId] int NULL,
	[SiraNo] int NULL
)
GO
CREATE TABLE [dbo].[frQrSiparis](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MasaId] int NULL,
	[UrunId] int NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[Miktar] int NULL,
	[Onaylandi] bit NULL DEFAULT 0,
	[Vazgecildi] bit NULL DEFAULT 0,
	[Tarih] datetime NULL,
	[OnayTarih] datetime NULL
)
GO
CREATE TABLE [dbo].[frRaf](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RafAdi] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frReceteDetay](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrjUrunId] int NULL,
	[OrjBirimId] int NULL,
	[OrjMiktar] decimal(18, 4) NULL,
	[KullanilanUrunId] int NULL,
	[KullanilanBirimId] int NULL,
	[KullanilanMiktar] decimal(18, 4) NULL
)
GO
CREATE TABLE [dbo].[frRezervasyon](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MasaId] int NULL,
	[Tarih] datetime NULL,
	[AdSoyad] nvarchar(250) NULL,
	[Telefon] nvarchar(250) NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[KullaniciId] int NULL,
	[OlusturmaTarihi] datetime NULL,
	[Aktif] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frSalon](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Salon] nvarchar(250) NULL,
	[Tip] int NULL,
	[SiraNo] int NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frSayim](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[EskiMiktar] decimal(18, 4) NULL,
	[YeniMiktar] decimal(18, 4) NULL,
	[Tarih] datetime NULL,
	[SubeId] int NULL,
	[DepoId] int NULL,
	[Gon] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frSevkiyat](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[CariId] int NULL,
	[PlasiyerId] int NULL,
	[ServisId] int NULL,
	[UrunId] int NULL,
	[KdvDurumu] bit NULL DEFAULT 0,
	[Fiyat] decimal(18, 4) NULL,
	[Miktar] decimal(18, 4) NULL,
	[Iade] decimal(18, 4) NULL,
	[Tahsilat] decimal(18, 4) NULL,
	[IrsaliyeSeri] nvarchar(250) NULL,
	[IrsaliyeSira] nvarchar(250) NULL,
	[FaturaSeri] nvarchar(250) NULL,
	[FaturaSira] nvarchar(250) NULL,
	[CekTahsilat] decimal(18, 4) NULL,
	[BankaTahsilat] decimal(18, 4) NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frSmsLog](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[CariId] int NULL,
	[Telefon] nvarchar(250) NULL,
	[Mesaj] nvarchar(MAX) NULL,
	[Iletildi] bit NULL DEFAULT 0,
	[KullaniciId] int NULL,
	[SmsKimlik] nvarchar(250) NULL,
	[Tipi] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frSubeFiyat](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[TezgahFiyat] decimal(18, 4) NULL,
	[MasaFiyat] decimal(18, 4) NULL,
	[PaketFiyat] decimal(18, 4) NULL,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frSubeKodsuzList](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[Tip] nvarchar(250) NULL,
	[TipDetay] nvarchar(250) NULL,
	[Kod] nvarchar(250) NULL,
	[Ad] nvarchar(250) NULL,
	[SubeId] int NULL
)
GO
CREATE TABLE [dbo].[frTabletAdisyon](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisNo] int NULL,
	[Yazdirildi] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frTabletMutfak](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisId] int NULL,
	[Miktar] decimal(18, 4) NULL,
	[Aciklama] nvarchar(MAX) NULL,
	[Masa] nvarchar(250) NULL,
	[Salon] nvarchar(250) NULL,
	[SalonMasa] nvarchar(250) NULL,
	[Birim] nvarchar(250) NULL,
	[UrunAdi] nvarchar(250) NULL,
	[Garson] nvarchar(250) NULL,
	[FisNo] int NULL,
	[Iptal] bit NULL DEFAULT 0,
	[Yazici] nvarchar(250) NULL,
	[YaziciId] int NULL,
	[Yazdirildi] bit NULL DEFAULT 0,
	[Onaylandi] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frTepsi](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[BirimId] int NULL,
	[Miktar] decimal(18, 4) NULL,
	[Barkod] nvarchar(250) NULL,
	[SKT] datetime NULL,
	[DepoId] int NULL,
	[SubeId] int NULL,
	[Tarih] datetime NULL,
	[FisId] int NULL,
	[FisNo] int NULL,
	[Ihracat] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frTyz](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MrkAd] nvarchar(250) NULL,
	[MrkKod] nvarchar(250) NULL,
	[MrkTip] nvarchar(250) NULL,
	[AlsAd] nvarchar(250) NULL,
	[AlsKod] nvarchar(250) NULL,
	[HtyAd] nvarchar(250) NULL,
	[HtyKod] nvarchar(250) NULL,
	[BstAd] nvarchar(250) NULL,
	[BstKod] nvarchar(250) NULL,
	[GzeAd] nvarchar(250) NULL,
	[GzeKod] nvarchar(250) NULL,
	[AtaAd] nvarchar(250) NULL,
	[AtaKod] nvarchar(250) NULL,
	[AdlAd] nvarchar(250) NULL,
	[AdlKod] nvarchar(250) NULL,
	[KsyAd] nvarchar(250) NULL,
	[KsyKod] nvarchar(250) NULL,
	[BarAd] nvarchar(250) NULL,
	[BarKod] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frUretim](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tarih] datetime NULL,
	[UrunId] int NULL,
	[Miktar] decimal(18, 4) NULL,
	[Fire] decimal(18, 4) NULL,
	[OlusturanId] int NULL,
	[Personel] decimal(18, 4) NULL,
	[Kalan] decimal(18, 4) NULL,
	[SubeId] int NULL,
	[Gon] bit NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frUrun](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunAdi] nvarchar(250) NULL,
	[TezgahFiyat] decimal(18, 4) NULL,
	[MasaFiyat] decimal(18, 4) NULL,
	[PaketFiyat] decimal(18, 4) NULL,
	[OzelFiyat1] decimal(18, 4) NULL,
	[OzelFiyat2] decimal(18, 4) NULL,
	[OzelFiyat3] decimal(18, 4) NULL,
	[KategoriId] int NULL,
	[AltKategoriId] int NULL,
	[BirimId] int NULL,
	[Aktif] bit NULL DEFAULT 0,
	[Pos] bit NULL DEFAULT 0,
	[YaziciId] int NULL,
	[KdvId] int NULL,
	[Tipi] int NULL,
	[UrunKodu] nvarchar(250) NULL,
	[SiraNo] int NULL,
	[MinSeviye] decimal(18, 4) NULL,
	[MaxSeviye] decimal(18, 4) NULL,
	[TeraziGrup] int NULL,
	[Tartim] bit NULL DEFAULT 0,
	[PluNo] int NULL,
	[Sevkiyat] bit NULL DEFAULT 0,
	[SevkiyatFiyati] decimal(18, 4) NULL,
	[Uretim] bit NULL DEFAULT 0,
	[HizliMenuId] int NULL,
	[RafOmru] int NULL,
	[KatSayi] decimal(18, 4) NULL,
	[PisirmeFiresi] decimal(18, 4) NULL,
	[EkFiyat1] decimal(18, 4) NULL,
	[EkFiyat2] decimal(18, 4) NULL,
	[EkFiyat3] decimal(18, 4) NULL,
	[EkFiyat4] decimal(18, 4) NULL,
	[EkFiyat5] decimal(18, 4) NULL,
	[EkFiyat6] decimal(18, 4) NULL,
	[SatistaMiktarSor] bit NULL DEFAULT 0,
	[AramadaGizle] bit NULL DEFAULT 0,
	[SaklamaDerecesi] int NULL,
	[PisirmeFiresiSube] decimal(18, 4) NULL,
	[SatistanUretim] bit NULL DEFAULT 0,
	[UrunAdiEng] nvarchar(250) NULL,
	[BarkoddaGizle] bit NULL DEFAULT 0,
	[Gs1] nvarchar(250) NULL,
	[Icindekiler] nvarchar(MAX) NULL,
	[AlerjiUyarisi] nvarchar(MAX) NULL,
	[DepolamaKosullari] nvarchar(MAX) NULL,
	[TuketimOnerisi] nvarchar(MAX) NULL,
	[Per] nvarchar(MAX) NULL,
	[GDAPer] nvarchar(MAX) NULL,
	[BesinOgeBaslik] nvarchar(MAX) NULL,
	[Tarif] nvarchar(MAX) NULL,
	[IlaveZorunlu] bit NULL DEFAULT 0,
	[Kisim] int NULL,
	[QRAciklama] nvarchar(MAX) NULL,
	[QRGorunmesin] bit NULL DEFAULT 0,
	[SatisDepoId] int NULL,
	[Renk] nvarchar(250) NULL,
	[BardakBarkod] bit NULL DEFAULT 0,
	[ResimId] int NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[frUrunResim](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UrunId] int NULL,
	[Resim] varbinary(MAX) NULL
)
GO
CREATE TABLE [dbo].[frYazici](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[YaziciAdi] nvarchar(250) NULL,
	[Aktif] bit NULL DEFAULT 0,
	[YaziciYolu] nvarchar(250) NULL
)
GO
CREATE TABLE [dbo].[frYeniIskonto](
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FisNo] int NULL,
	[KullaniciId] int NULL,
	[Tarih] datetime NULL,
	[Tutar] decimal(18, 4) NULL,
	[Oran] int NULL,
	[SubeId] int NULL
)
GO
CREATE FUNCTION [dbo].[getCariBakiye](@CariId int, @Bas datetime, @Bit datetime, @SubeId int, @SubeKod nvarchar(250), @Tip int)
RETURNS decimal(18, 4)
AS
BEGIN
	-- Balance (debit minus credit, positive: the account owes) of one account in one branch from its
	-- movements dated between @Bas and @Bit, opening balances always included. An empty @SubeKod is
	-- taken from the branch account (frCari.Id = @SubeId). @Tip: the callers pass 1.
	DECLARE @Borc decimal(18, 4)
	DECLARE @Alacak decimal(18, 4)
	DECLARE @CariTip int
	DECLARE @CariSubeKodu nvarchar(250)
	SELECT @CariTip = Tip, @CariSubeKodu = SubeKodu FROM frCari WHERE Id = @CariId
	IF @SubeKod IS NULL OR @SubeKod = ''
		SELECT @SubeKod = Kod FROM frCari WHERE Id = @SubeId

	SET @Borc = isnull((SELECT sum(AcilisBorc) FROM frAcilisBakiye WHERE CariId = @CariId AND SubeId = @SubeId), 0)
	SET @Alacak = isnull((SELECT sum(AcilisAlacak) FROM frAcilisBakiye WHERE CariId = @CariId AND SubeId = @SubeId), 0)

	-- sales receipts on account (not turned into an invoice) and their receipt discounts
	SET @Borc = @Borc + isnull((SELECT sum(SatisFiyat * Miktar) FROM frFis
		WHERE CariId = @CariId AND SubeId = @SubeId AND Iptal = 0 AND Miktar > 0 AND SatisFiyat > 0
		AND isnull(Seri, '') = '' AND isnull(Sira, '') = '' AND Tarih BETWEEN @Bas AND @Bit), 0)
	SET @Alacak = @Alacak + isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE SubeId = @SubeId AND FisNo IN
		(SELECT FisNo FROM frFis WHERE CariId = @CariId AND SubeId = @SubeId AND Iptal = 0 AND KasiyerId IS NOT NULL
		AND Tarih BETWEEN @Bas AND @Bit)), 0)

	-- invoices: line amount after the three discounts, VAT added when prices exclude it; Tip 1 purchase
	SET @Borc = @Borc + isnull((SELECT sum(fd.Miktar * fd.Fiyat * (1 - isnull(fd.Isk1, 0) / 100) * (1 - isnull(fd.Isk2, 0) / 100)
		* (1 - isnull(fd.Isk3, 0) / 100) * (CASE WHEN f.KdvDahil = 1 THEN 1 ELSE 1 + isnull(fd.KdvOran, 0) / 100.0 END))
		FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId
		WHERE f.CariId = @CariId AND f.SubeId = @SubeId AND f.Sevk = 0 AND f.Tip <> 1 AND f.Tarih BETWEEN @Bas AND @Bit), 0)
	SET @Alacak = @Alacak + isnull((SELECT sum(fd.Miktar * fd.Fiyat * (1 - isnull(fd.Isk1, 0) / 100) * (1 - isnull(fd.Isk2, 0) / 100)
		* (1 - isnull(fd.Isk3, 0) / 100) * (CASE WHEN f.KdvDahil = 1 THEN 1 ELSE 1 + isnull(fd.KdvOran, 0) / 100.0 END))
		FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId
		WHERE f.CariId = @CariId AND f.SubeId = @SubeId AND f.Sevk = 0 AND f.Tip = 1 AND f.Tarih BETWEEN @Bas AND @Bit), 0)

	-- cash desk: payment to the account is debit, collection from it credit
	SET @Borc = @Borc + isnull((SELECT sum(Tutar) FROM frKasaHareket WHERE KaynakId = @CariId AND SubeId = @SubeId
		AND FisTipiId IN (2, 3, 8) AND IsGiris = 0 AND Tarih BETWEEN @Bas AND @Bit), 0)
	SET @Alacak = @Alacak + isnull((SELECT sum(Tutar) FROM frKasaHareket WHERE KaynakId = @CariId AND SubeId = @SubeId
		AND FisTipiId IN (2, 3, 8) AND IsGiris = 1 AND Tarih BETWEEN @Bas AND @Bit), 0)

	-- bank transfers: target is debit, source credit; bank charges are credit of the source
	SET @Borc = @Borc + isnull((SELECT sum(Tutar) FROM frBankaHareket WHERE HedefId = @CariId AND SubeId = @SubeId
		AND Masraf = 0 AND Tarih BETWEEN @Bas AND @Bit), 0)
	SET @Alacak = @Alacak + isnull((SELECT sum(Tutar) FROM frBankaHareket WHERE KaynakId = @CariId AND SubeId = @SubeId
		AND Tarih BETWEEN @Bas AND @Bit), 0)

	-- a payment-type account (Tip 5) of this branch is debited with the receipt payments taken through it
	IF @CariTip = 5 AND isnull(@CariSubeKodu, '') <> '' AND @CariSubeKodu = @SubeKod
		SET @Borc = @Borc + isnull((SELECT sum(Tutar) FROM frOdeme WHERE OdemeTipiId = @CariId AND SubeId = @SubeId
			AND Tutar > 0 AND Tarih BETWEEN @Bas AND @Bit), 0)

	RETURN @Borc - @Alacak
END
GO
CREATE FUNCTION [dbo].[getMaliyet](@OrjUrunId int, @SubeId int, @KullanilanUrunId int, @Tarih datetime)
RETURNS decimal(18, 4)
AS
BEGIN
	-- Cost that one unit of @OrjUrunId takes from its recipe ingredient @KullanilanUrunId: the
	-- ingredient's last purchase price in the branch up to @Tarih times KullanilanMiktar / OrjMiktar.
	-- 0 when the ingredient has no purchase (the caller then costs the ingredient's own recipe).
	DECLARE @OrjMiktar decimal(18, 4)
	DECLARE @KullanilanMiktar decimal(18, 4)
	DECLARE @SonAlis decimal(18, 4)
	SELECT TOP(1) @OrjMiktar = OrjMiktar, @KullanilanMiktar = KullanilanMiktar FROM frReceteDetay
		WHERE OrjUrunId = @OrjUrunId AND KullanilanUrunId = @KullanilanUrunId ORDER BY Id
	IF isnull(@OrjMiktar, 0) = 0
		RETURN 0
	SET @SonAlis = isnull((SELECT TOP(1) fd.Fiyat FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId
		WHERE fd.UrunId = @KullanilanUrunId AND f.Tip = 1 AND f.SubeId = @SubeId AND f.Tarih <= @Tarih
		AND fd.Fiyat > 0 AND fd.Miktar > 0 ORDER BY f.Tarih DESC, fd.Id DESC), 0)
	RETURN @SonAlis * isnull(@KullanilanMiktar, 0) / @OrjMiktar
END
GO
CREATE FUNCTION [dbo].[getKullanilan](@Bas datetime, @Bit datetime, @SubeId int, @UrunId int, @Tip int)
RETURNS decimal(18, 4)
AS
BEGIN
	-- Quantity of the ingredient @UrunId used between @Bas and @Bit in the branch by the production
	-- (frUretim) and trays (frTepsi) of the products whose recipe holds it. @Tip: the code passes 1.
	DECLARE @Miktar decimal(18, 4)
	SELECT @Miktar = sum(T.Uretilen * T.KullanilanMiktar / T.OrjMiktar) FROM (
		SELECT rd.KullanilanMiktar, rd.OrjMiktar,
			isnull((SELECT sum(Miktar) FROM frUretim WHERE UrunId = rd.OrjUrunId AND SubeId = @SubeId AND Tarih BETWEEN @Bas AND @Bit), 0)
			+ isnull((SELECT sum(Miktar) FROM frTepsi WHERE UrunId = rd.OrjUrunId AND SubeId = @SubeId AND Tarih BETWEEN @Bas AND @Bit), 0) AS Uretilen
		FROM frReceteDetay rd WHERE rd.KullanilanUrunId = @UrunId AND rd.OrjMiktar > 0) AS T
	RETURN isnull(@Miktar, 0)
END
GO
INSERT INTO [dbo].[frCari] ([Ad], [Kod], [Unvan], [VD], [VN], [FaturaAdresi], [IrsaliyeAdresi], [Il], [Ilce], [Gsm1], [Gsm2], [Gsm3], [Tel1], [Tel2], [Tel3], [Mail1], [Mail2], [Mail3], [Web], [Iban], [SubeKodu], [SubeAdi], [HesapNo], [Yetkili], [KullaniciAdi], [Parola], [Tip], [Aktif], [Adres], [SiraNo], [UstCari], [PosOdemeTipi], [EkFiyatTipi], [TicaretSicilNo], [MersisNo], [VergiTipi], [Maas], [MaasHesabi], [Plaka], [RiskLimiti], [SubeId], [WebSifre], [YazarkasayaGonderme], [MasterSube])
	VALUES (N'MERKEZ', N'MERKEZ', N'MERKEZ', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'MERKEZ', N'', N'', N'', N'', N'', 7, 1, N'', 1, 0, 0, 0, N'', N'', 0, 0, 0, N'', 0, 1, N'', 0, 1)
INSERT INTO [dbo].[frCari] ([Ad], [Kod], [Unvan], [VD], [VN], [FaturaAdresi], [IrsaliyeAdresi], [Il], [Ilce], [Gsm1], [Gsm2], [Gsm3], [Tel1], [Tel2], [Tel3], [Mail1], [Mail2], [Mail3], [Web], [Iban], [SubeKodu], [SubeAdi], [HesapNo], [Yetkili], [KullaniciAdi], [Parola], [Tip], [Aktif], [Adres], [SiraNo], [UstCari], [PosOdemeTipi], [EkFiyatTipi], [TicaretSicilNo], [MersisNo], [VergiTipi], [Maas], [MaasHesabi], [Plaka], [RiskLimiti], [SubeId], [WebSifre], [YazarkasayaGonderme], [MasterSube])
	VALUES (N'KREDİ KARTI', N'KK', N'KREDİ KARTI', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'MERKEZ', N'', N'', N'', N'', N'', 5, 1, N'', 1, 0, 1, 0, N'', N'', 0, 0, 0, N'', 0, 1, N'', 0, 0)
INSERT INTO [dbo].[frKullanici] ([Ad], [Parola], [YetkiTipi], [Aktif], [AcilisForm], [DilTercih], [SubeId], [KasaId], [KartNo], [IptalSuresi], [HesapAlabilir], [Maas], [MaasTipi], [Gorevi], [IzinGunu], [Telefon], [Gsm], [Mail], [Adres], [TcNo], [SigortaNo], [BedenOlcusu], [AyakOlcusu], [Aciklama], [IskontoLimiti], [IptalEdemez])
	VALUES (N'ADMIN', N'1234', 3, 1, 0, 1, 1, 0, N'', 0, 1, 0, 0, N'', 0, N'', N'', N'', N'', N'', N'', N'', N'', N'', 0, 0)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Masa Taşıma', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Yazdırılan Ürünü Silme', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Ayarlara Giriş', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Fiyat Değiştirme', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Z Raporu', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Satış Fişi', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Kalıcı Fiyat Değiştirme', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Şube Değiştirme', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Kullanıcı Yönetimi', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Satış Ekranında Ürün Düzenle', 1, 1, 1)
INSERT INTO [dbo].[frKullaniciYetki] ([YetkiAdi], [KullaniciId], [Okuma], [Yazma]) VALUES (N'Satış Ekranında Ürün Sil', 1, 1, 1)
INSERT INTO [dbo].[frDil] ([Dil], [CultureCode]) VALUES (N'Türkçe', N'tr-TR')
INSERT INTO [dbo].[frDoviz] ([Tipi], [Kur], [Aktif], [SiraNo], [VarsayilanKur], [Simge]) VALUES (N'TL', 1, 1, 1, 1, N'₺')
INSERT INTO [dbo].[frDepo] ([DepoAdi], [Aktif], [Tip]) VALUES (N'ANA DEPO', 1, 0)
INSERT INTO [dbo].[frBirim] ([Birim], [Aktif]) VALUES (N'Adet', 1)
INSERT INTO [dbo].[frBirim] ([Birim], [Aktif]) VALUES (N'Kg', 1)
INSERT INTO [dbo].[frKdv] ([Oran], [Aktif]) VALUES (0, 1)
INSERT INTO [dbo].[frKdv] ([Oran], [Aktif]) VALUES (1, 1)
INSERT INTO [dbo].[frKdv] ([Oran], [Aktif]) VALUES (10, 1)
INSERT INTO [dbo].[frKdv] ([Oran], [Aktif]) VALUES (20, 1)
INSERT INTO [dbo].[frSalon] ([Salon], [Tip], [SiraNo], [SubeId], [Gon]) VALUES (N'SALON', 1, 1, 1, 0)
INSERT INTO [dbo].[frSalon] ([Salon], [Tip], [SiraNo], [SubeId], [Gon]) VALUES (N'PAKET', 2, 2, 1, 0)
INSERT INTO [dbo].[frSalon] ([Salon], [Tip], [SiraNo], [SubeId], [Gon]) VALUES (N'BEKLET', 3, 3, 1, 0)
INSERT INTO [dbo].[frIptalSebep] ([Aktif], [Ad]) VALUES (1, N'MÜŞTERİ VAZGEÇTİ')
INSERT INTO [dbo].[frIptalSebep] ([Aktif], [Ad]) VALUES (1, N'YANLIŞ SİPARİŞ')
INSERT INTO [dbo].[frIkramSebep] ([Aktif], [Ad]) VALUES (1, N'MÜESSESE İKRAMI')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'PavoIslemNo', N'1')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'Firma', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'IkramAciklamaSor', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'OzelAcilisSaatiKullan', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'AcilisSaati', N'00:00')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'UrundeFiyatGoster', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'MasadaGarsonGoster', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'MasadaTutarGoster', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'MasadaGecenSureGoster', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'Doviz', N'1')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SonFisNo', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'MasaMesgulUyarisi', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'GarsonIptalEdebilsin', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SadeMutfakFisi', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SadeAdisyon', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'CiftMutfakFisi', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'MutfakFisindeLokasyon', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'UrunBazliMutfakFisi', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'KisiSayisiSor', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'IrsaliyeSeri', N'A')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'IrsaliyeSira', N'1')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'FaturaSeri', N'A')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'FaturaSira', N'1')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'TezgahFiyatKullan', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'AdisyondaMiktarGrupla', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'AdisyondaKdvGrubu', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'MutfakServisFisi', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'eFaturaTicari1', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'Ticari1ApiKey', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'Ticari1SecretKey', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'Ticari1MusteriId', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'Ticari1OkcNo', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'eFatura', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'eMustahsil', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EFTest', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EMTest', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EFSeri', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EMSeri', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EFPK', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EMPK', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EFSira', N'1')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'EMSira', N'1')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'eFaturaFirmaKodu', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'eFaturaKullaniciAdi', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'eFaturaParola', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'AcDelay', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsVatan', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsVatanKullaniciAdi', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsVatanMusteriNo', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsVatanOrjinator', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsVatanSifre', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'smsKasaSablon', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'smsBilgilendirmeSablon', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'smsYasalUyari', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'smsNetGsmFisSilSonrasi', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'smsNetGsmSatisSonrasi', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'smsNetGsm', N'0')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsNetGsmBaslik', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsNetGsmKullanici', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsNetGsmParola', N'')
INSERT INTO [dbo].[frAyar] ([AyarAdi], [Cevap]) VALUES (N'SmsNetGsmTelefonlar', N'')
GO
CREATE PROCEDURE [dbo].[SP_KategDoldur]
AS
BEGIN
	SET NOCOUNT ON
	-- Active categories that hold at least one active product shown on the sales screen.
	SELECT k.Id, k.Kategori, k.SiraNo, k.Aktif, k.VergiKateg, r.Resim FROM frKategori k
	LEFT JOIN frKategoriResim r ON r.Id = k.ResimId
	WHERE k.Aktif = 1 AND EXISTS (SELECT 1 FROM frUrun u WHERE u.KategoriId = k.Id AND u.Aktif = 1 AND u.Pos = 1)
	ORDER BY k.SiraNo
END
GO
CREATE PROCEDURE [dbo].[SP_AltKategDoldur] @kategId int
AS
BEGIN
	SET NOCOUNT ON
	SELECT * FROM frAltKategori WHERE KategoriId = @kategId AND Aktif = 1 ORDER BY SiraNo
END
GO
CREATE PROCEDURE [dbo].[SP_KategUrunDoldur] @ktgId int
AS
BEGIN
	SET NOCOUNT ON
	SELECT u.*, r.Resim FROM frUrun u LEFT JOIN frUrunResim r ON r.Id = u.ResimId
	WHERE u.KategoriId = @ktgId AND u.Aktif = 1 AND u.Pos = 1 ORDER BY u.SiraNo
END
GO
CREATE PROCEDURE [dbo].[SP_AltKategUrunDoldur] @altKategId int
AS
BEGIN
	SET NOCOUNT ON
	SELECT u.*, r.Resim FROM frUrun u LEFT JOIN frUrunResim r ON r.Id = u.ResimId
	WHERE u.AltKategoriId = @altKategId AND u.Aktif = 1 AND u.Pos = 1 ORDER BY u.SiraNo
END
GO
CREATE PROCEDURE [dbo].[sp_UrunBilgi] @UrunId int
AS
BEGIN
	SET NOCOUNT ON
	SELECT u.*, b.Birim, k.Kategori, a.AltKategori, kd.Oran AS KdvOran, y.YaziciAdi AS Yazici, r.Resim FROM frUrun u
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	LEFT JOIN frAltKategori a ON a.Id = u.AltKategoriId
	LEFT JOIN frKdv kd ON kd.Id = u.KdvId
	LEFT JOIN frYazici y ON y.Id = u.YaziciId
	LEFT JOIN frUrunResim r ON r.Id = u.ResimId
	WHERE u.Id = @UrunId
END
GO
CREATE PROCEDURE [dbo].[SP_UrunBul] @keyword nvarchar(250)
AS
BEGIN
	SET NOCOUNT ON
	-- Active products found by name, code or barcode; products hidden from search are left out.
	SELECT u.*, b.Birim, k.Kategori FROM frUrun u
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	WHERE u.Aktif = 1 AND isnull(u.AramadaGizle, 0) = 0
	AND (u.UrunAdi LIKE '%' + @keyword + '%' OR u.UrunKodu = @keyword OR EXISTS (SELECT 1 FROM frBarkod br WHERE br.UrunId = u.Id AND br.Barkod = @keyword))
	ORDER BY u.UrunAdi
END
GO
CREATE PROCEDURE [dbo].[SP_ListeleUrun]
AS
BEGIN
	SET NOCOUNT ON
	-- Stock: purchase invoice lines in, sales invoice lines and receipt lines out.
	SELECT u.Id, u.UrunAdi, b.Birim, u.TezgahFiyat AS Fiyat, k.Kategori, a.AltKategori,
		isnull((SELECT sum(CASE WHEN f.Tip = 1 THEN fd.Miktar ELSE -fd.Miktar END) FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId WHERE fd.UrunId = u.Id), 0)
		- isnull((SELECT sum(s.Miktar) FROM frFis s WHERE s.UrunId = u.Id AND s.Iptal = 0), 0) AS Stok
	FROM frUrun u
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	LEFT JOIN frAltKategori a ON a.Id = u.AltKategoriId
	ORDER BY u.UrunAdi
END
GO
CREATE PROCEDURE [dbo].[SP_YeniFis]
AS
BEGIN
	SET NOCOUNT ON
	-- The next receipt number: one past the SonFisNo setting, and past every receipt already written.
	DECLARE @No int
	SELECT @No = CAST(Cevap AS int) FROM frAyar WHERE AyarAdi = 'SonFisNo'
	SET @No = isnull(@No, 0) + 1
	IF @No <= (SELECT isnull(max(FisNo), 0) FROM frFis)
		SET @No = (SELECT max(FisNo) FROM frFis) + 1
	UPDATE frAyar SET Cevap = CAST(@No AS nvarchar(50)) WHERE AyarAdi = 'SonFisNo'
	SELECT @No
END
GO
CREATE PROCEDURE [dbo].[SP_FisEkle] @UrunId int, @FisNo int, @MasaId int = 0, @KullaniciId int = 0, @Miktar decimal(18, 4) = 1, @SubeId int,
	@UrunFiyat decimal(18, 4) = NULL, @Fiyat decimal(18, 4) = NULL, @UstuneEkle bit = 0, @Tkbarkod nvarchar(250) = '',
	@Ikram bit = 0, @Ozel bit = 0, @Aciklama nvarchar(MAX) = ''
AS
BEGIN
	SET NOCOUNT ON
	-- A sale line of the receipt; with @UstuneEkle the quantity goes onto an open, unprinted line of
	-- the same product and price. Returns the line's Id.
	DECLARE @Id int
	DECLARE @SatisFiyat decimal(18, 4)
	SET @SatisFiyat = isnull(@UrunFiyat, isnull(@Fiyat, 0))
	IF @Ikram = 1 SET @SatisFiyat = 0
	IF @UstuneEkle = 1
		SELECT TOP 1 @Id = Id FROM frFis WHERE FisNo = @FisNo AND SubeId = @SubeId AND UrunId = @UrunId AND SatisFiyat = @SatisFiyat
			AND Iptal = 0 AND Alindi = 0 AND Yazdirildi = 0 AND Ikram = 0 ORDER BY Id
	IF @Id IS NOT NULL
		UPDATE frFis SET Miktar = Miktar + @Miktar WHERE Id = @Id
	ELSE
	BEGIN
		INSERT INTO frFis (UrunId, SatisFiyat, FisNo, Miktar, MasaId, Tarih, GarsonId, Aciklama, Kuver, Alindi, Ikram, Iptal, Yazdirildi, CariId, SubeId, Gon, Seri, Sira, OdemeId)
		VALUES (@UrunId, @SatisFiyat, @FisNo, @Miktar, @MasaId, getdate(), @KullaniciId, CASE WHEN @Tkbarkod LIKE '66%' OR @Tkbarkod LIKE '77%' THEN @Tkbarkod ELSE @Aciklama END,
			0, 0, @Ikram, 0, 0, 0, @SubeId, 0, '', '', 0)
		SET @Id = SCOPE_IDENTITY()
	END
	SELECT @Id
END
GO
CREATE PROCEDURE [dbo].[SP_FisEkleWithTarih] @UrunId int, @Fiyat decimal(18, 4), @FisNo int, @MasaId int = 0, @KullaniciId int = 0, @Ikram bit = 0,
	@Miktar decimal(18, 4), @Aciklama nvarchar(MAX) = '', @SubeId int, @Tarih datetime
AS
BEGIN
	SET NOCOUNT ON
	-- A sale line dated @Tarih (imported sales). Returns the line's Id.
	INSERT INTO frFis (UrunId, SatisFiyat, FisNo, Miktar, MasaId, Tarih, GarsonId, Aciklama, Kuver, Alindi, Ikram, Iptal, Yazdirildi, CariId, SubeId, Gon, Seri, Sira, OdemeId)
	VALUES (@UrunId, CASE WHEN @Ikram = 1 THEN 0 ELSE @Fiyat END, @FisNo, @Miktar, @MasaId, @Tarih, @KullaniciId, @Aciklama, 0, 0, @Ikram, 0, 0, 0, @SubeId, 0, '', '', 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
CREATE PROCEDURE [dbo].[SP_SatisBilgi] @fisNo int, @subeId int, @cariId int = 0, @tepsi int = 0, @cariTrigger int = 0
AS
BEGIN
	SET NOCOUNT ON
	-- The open lines of a receipt go to the customer chosen for it; then every line that is not
	-- cancelled, with its product, unit, waiter and table.
	IF @cariId > 0
		UPDATE frFis SET CariId = @cariId WHERE FisNo = @fisNo AND SubeId = @subeId AND Alindi = 0 AND isnull(CariId, 0) <> @cariId
	SELECT f.*, u.UrunAdi, b.Birim, f.SatisFiyat * f.Miktar AS Tutar, f.SatisFiyat AS SatisFiyatIndirimli, f.SatisFiyat * f.Miktar AS TutarIndirimli,
		u.Tartim, u.BirimId, kd.Oran AS KdvOran, u.KategoriId, k.Kategori, g.Ad AS Garson, m.Masa, s.Tip AS MasaTip,
		u.EkFiyat1, u.EkFiyat2, u.EkFiyat3, u.EkFiyat4, u.EkFiyat5, u.EkFiyat6,
		CASE WHEN f.Alindi = 1 THEN f.SatisFiyat * f.Miktar ELSE 0 END AS Odenen,
		CASE WHEN @tepsi = 1 THEN (SELECT count(*) FROM frTepsi t WHERE t.FisId = f.Id) ELSE 0 END AS TepsiSay
	FROM frFis f
	LEFT JOIN frUrun u ON u.Id = f.UrunId
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKdv kd ON kd.Id = u.KdvId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	LEFT JOIN frKullanici g ON g.Id = f.GarsonId
	LEFT JOIN frMasa m ON m.Id = f.MasaId
	LEFT JOIN frSalon s ON s.Id = m.SalonId
	WHERE f.FisNo = @fisNo AND f.SubeId = @subeId AND f.Iptal = 0
	ORDER BY f.Id
END
GO
CREATE PROCEDURE [dbo].[SP_FisMiktar] @fisid int, @tip nvarchar(50), @gelenMiktar decimal(18, 4), @subeId int
AS
BEGIN
	SET NOCOUNT ON
	-- Arttir / Azalt / Degistir change one line (@fisid is its Id); Temizle clears a whole receipt
	-- (@fisid is its number). What the kitchen already has (printed) stays as a cancelled line.
	IF @tip = 'Arttir'
		UPDATE frFis SET Miktar = Miktar + @gelenMiktar WHERE Id = @fisid AND SubeId = @subeId
	IF @tip = 'Degistir'
		UPDATE frFis SET Miktar = @gelenMiktar WHERE Id = @fisid AND SubeId = @subeId
	IF @tip = 'Azalt'
	BEGIN
		IF EXISTS (SELECT 1 FROM frFis WHERE Id = @fisid AND Yazdirildi = 1)
			INSERT INTO frFis (UrunId, SatisFiyat, FisNo, Miktar, MasaId, Tarih, GarsonId, KasiyerId, Aciklama, Kuver, Alindi, Ikram, Iptal, Yazdirildi, CariId, SubeId, Gon, Seri, Sira, OdemeId)
			SELECT UrunId, SatisFiyat, FisNo, CASE WHEN Miktar < @gelenMiktar THEN Miktar ELSE @gelenMiktar END, MasaId, getdate(), GarsonId, KasiyerId, Aciklama, Kuver, 0, Ikram, 1, 1, CariId, SubeId, 0, Seri, Sira, 0
			FROM frFis WHERE Id = @fisid
		UPDATE frFis SET Miktar = Miktar - @gelenMiktar WHERE Id = @fisid AND SubeId = @subeId
		DELETE FROM frFis WHERE Id = @fisid AND SubeId = @subeId AND Miktar <= 0
	END
	IF @tip = 'Temizle'
	BEGIN
		UPDATE frFis SET Iptal = 1 WHERE FisNo = @fisid AND SubeId = @subeId AND Alindi = 0 AND Yazdirildi = 1
		DELETE FROM frFis WHERE FisNo = @fisid AND SubeId = @subeId AND Alindi = 0 AND Yazdirildi = 0
	END
END
GO
CREATE PROCEDURE [dbo].[sp_FisEklenenModel] @SatisId int, @InGiris bit = 0
AS
BEGIN
	SET NOCOUNT ON
	-- A receipt line as its kitchen slip shows it: product, unit, table and hall, waiter, printer.
	SELECT f.Id AS FisId, f.FisNo, f.UrunId, f.Miktar, f.Aciklama, f.Iptal, f.Yazdirildi, u.UrunAdi, b.Birim, m.Masa, s.Salon,
		isnull(s.Salon, '') + ' ' + isnull(m.Masa, '') AS SalonMasa, g.Ad AS Garson, u.YaziciId, y.YaziciAdi AS Yazici,
		isnull(m.YaziciId, 0) AS MasaYaziciId, my.YaziciAdi AS MasaYaziciAdi, getdate() AS TarihSimdi
	FROM frFis f
	LEFT JOIN frUrun u ON u.Id = f.UrunId
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frMasa m ON m.Id = f.MasaId
	LEFT JOIN frSalon s ON s.Id = m.SalonId
	LEFT JOIN frKullanici g ON g.Id = f.GarsonId
	LEFT JOIN frYazici y ON y.Id = u.YaziciId
	LEFT JOIN frYazici my ON my.Id = m.YaziciId
	WHERE f.Id = @SatisId
END
GO
CREATE PROCEDURE [dbo].[sp_ListStokSay]
	@Tarih datetime, @UrunMiktarTip int, @SubeId int, @UrunId int, @MinSeviye int, @DepoId int
AS
BEGIN
	-- Stock of the branch's products at the end of @Tarih's day: the last count up to then
	-- (frSayim.YeniMiktar) plus what came in after it (purchases, production, trays, transfers in)
	-- minus what went out (receipts, sale invoices, waste, staff use, ingredients used, transfers out).
	-- @UrunId 0 lists the active products of type @UrunMiktarTip (0: every type); @MinSeviye is
	-- applied by the caller. SayimMiktari is what was counted on @Tarih's day.
	DECLARE @Gun datetime
	DECLARE @Bit datetime
	SET @Gun = CAST(CAST(@Tarih AS date) AS datetime)
	SET @Bit = DATEADD(day, 1, @Gun)
	SELECT K.*, K.SonSayim + K.Giris - K.Cikis AS EskiMiktar FROM (
		SELECT H.*, H.SatinAlma + H.Uretim + H.TepsiUretim + H.Depodan AS Giris,
			H.PosSatis + H.Satis + H.Fire + H.Personel + H.Kullanilan + H.Depoya AS Cikis FROM (
			SELECT U.*,
				isnull((SELECT sum(f.Miktar) FROM frFis f WHERE f.UrunId = U.UrunId AND f.SubeId = @SubeId AND f.Iptal = 0
					AND f.Tarih > U.SonSayimTarihi AND f.Tarih < @Bit), 0) AS PosSatis,
				isnull((SELECT sum(CASE WHEN fa.Iade = 1 THEN -fd.Miktar ELSE fd.Miktar END) FROM frFaturaDetay fd
					INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fd.UrunId = U.UrunId AND fa.SubeId = @SubeId AND fa.Tip = 1
					AND fa.Tarih > U.SonSayimTarihi AND fa.Tarih < @Bit), 0) AS SatinAlma,
				isnull((SELECT sum(CASE WHEN fa.Iade = 1 THEN -fd.Miktar ELSE fd.Miktar END) FROM frFaturaDetay fd
					INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fd.UrunId = U.UrunId AND fa.SubeId = @SubeId AND fa.Tip <> 1
					AND fa.Tarih > U.SonSayimTarihi AND fa.Tarih < @Bit), 0) AS Satis,
				isnull((SELECT sum(Miktar) FROM frUretim WHERE UrunId = U.UrunId AND SubeId = @SubeId
					AND Tarih > U.SonSayimTarihi AND Tarih < @Bit), 0) AS Uretim,
				isnull((SELECT sum(Fire) FROM frUretim WHERE UrunId = U.UrunId AND SubeId = @SubeId
					AND Tarih > U.SonSayimTarihi AND Tarih < @Bit), 0) AS Fire,
				isnull((SELECT sum(Personel) FROM frUretim WHERE UrunId = U.UrunId AND SubeId = @SubeId
					AND Tarih > U.SonSayimTarihi AND Tarih < @Bit), 0) AS Personel,
				isnull((SELECT sum(Miktar) FROM frTepsi WHERE UrunId = U.UrunId AND SubeId = @SubeId
					AND Tarih > U.SonSayimTarihi AND Tarih < @Bit), 0) AS TepsiUretim,
				dbo.getKullanilan(DATEADD(second, 1, U.SonSayimTarihi), @Bit, @SubeId, U.UrunId, 1) AS Kullanilan,
				isnull((SELECT sum(Miktar) FROM frDepoTransfer WHERE UrunId = U.UrunId AND HedefId = @DepoId
					AND Tarih > U.SonSayimTarihi AND Tarih < @Bit), 0) AS Depodan,
				isnull((SELECT sum(Miktar) FROM frDepoTransfer WHERE UrunId = U.UrunId AND KaynakId = @DepoId
					AND Tarih > U.SonSayimTarihi AND Tarih < @Bit), 0) AS Depoya,
				isnull((SELECT sum(YeniMiktar) FROM frSayim WHERE UrunId = U.UrunId AND SubeId = @SubeId
					AND Tarih >= @Gun AND Tarih < @Bit), 0) AS SayimMiktari
			FROM (
				SELECT u.Id AS UrunId, u.UrunAdi, u.UrunKodu, b.Birim, k.Kategori, ak.AltKategori,
					isnull(u.TezgahFiyat, 0) AS TezgahFiyat, isnull(u.OzelFiyat1, 0) AS OzelFiyat1,
					CAST(isnull(u.MinSeviye, 0) AS int) AS MinSeviye, CAST(isnull(u.MaxSeviye, 0) AS int) AS MaxSeviye,
					isnull(u.SiraNo, 0) AS SiraNo, isnull(u.Tipi, 0) AS Tipi,
					isnull((SELECT TOP(1) Barkod FROM frBarkod WHERE UrunId = u.Id ORDER BY Id), '') AS Barkod,
					isnull((SELECT max(Tarih) FROM frSayim WHERE UrunId = u.Id AND SubeId = @SubeId AND Tarih < @Bit),
						CAST('19000101' AS datetime)) AS SonSayimTarihi,
					isnull((SELECT TOP(1) YeniMiktar FROM frSayim WHERE UrunId = u.Id AND SubeId = @SubeId AND Tarih < @Bit
						ORDER BY Tarih DESC, Id DESC), 0) AS SonSayim
				FROM frUrun u
				LEFT JOIN frBirim b ON b.Id = u.BirimId
				LEFT JOIN frKategori k ON k.Id = u.KategoriId
				LEFT JOIN frAltKategori ak ON ak.Id = u.AltKategoriId
				WHERE u.Id = @UrunId OR (@UrunId = 0 AND u.Aktif = 1 AND (@UrunMiktarTip = 0 OR isnull(u.Tipi, 0) = @UrunMiktarTip))
			) AS U
		) AS H
	) AS K
	ORDER BY K.SiraNo, K.UrunAdi
END
GO
CREATE PROCEDURE [dbo].[sp_KoliIcerikSatildiMiList]
	@SubeId int, @KoliBarkod nvarchar(250)
AS
BEGIN
	-- The trays of a box with the receipt that sold each (FisNo 0: not sold), sold ones first;
	-- Tarih is the sale's date, or the box's for a tray not sold.
	SELECT k.Id, k.Barkod, k.DepoId, k.SubeId, isnull(t.FisNo, 0) AS FisNo,
		isnull((SELECT TOP(1) Tarih FROM frFis WHERE Id = t.FisId), k.Tarih) AS Tarih
	FROM frKoli k
	INNER JOIN frKoliDetay kd ON kd.KoliId = k.Id
	INNER JOIN frTepsi t ON t.Id = kd.TepsiId
	WHERE k.Barkod = @KoliBarkod AND k.SubeId = @SubeId
	ORDER BY isnull(t.FisNo, 0) DESC, t.Id
END
GO
CREATE PROCEDURE [dbo].[sp_ListKoliDetay]
	@KoliBarkod nvarchar(250)
AS
BEGIN
	-- The trays packed in a box, with their product's name and counter price.
	SELECT t.*, u.UrunAdi, isnull(u.TezgahFiyat, 0) AS TezgahFiyat, d.DepoAdi, k.Barkod AS Koli
	FROM frKoli k
	INNER JOIN frKoliDetay kd ON kd.KoliId = k.Id
	INNER JOIN frTepsi t ON t.Id = kd.TepsiId
	LEFT JOIN frUrun u ON u.Id = t.UrunId
	LEFT JOIN frDepo d ON d.Id = t.DepoId
	WHERE k.Barkod = @KoliBarkod
	ORDER BY t.Id
END
GO
CREATE PROCEDURE [dbo].[sp_ListKoli]
	@BAS datetime, @BIT datetime, @SubeId int
AS
BEGIN
	-- The trays of the branch's boxes made between @BAS and @BIT, each with its box's barcode (Koli).
	SELECT t.*, u.UrunAdi, isnull(u.TezgahFiyat, 0) AS TezgahFiyat, d.DepoAdi, k.Barkod AS Koli
	FROM frKoli k
	INNER JOIN frKoliDetay kd ON kd.KoliId = k.Id
	INNER JOIN frTepsi t ON t.Id = kd.TepsiId
	LEFT JOIN frUrun u ON u.Id = t.UrunId
	LEFT JOIN frDepo d ON d.Id = t.DepoId
	WHERE k.SubeId = @SubeId AND k.Tarih BETWEEN @BAS AND @BIT
	ORDER BY k.Id DESC, t.Id
END
GO
CREATE PROCEDURE [dbo].[iu_frSevkiyat]
	@Id int, @Tarih datetime, @CariId int, @PlasiyerId int, @ServisId int, @UrunId int, @KdvDurumu bit,
	@Fiyat decimal(18, 4), @Miktar decimal(18, 4), @Iade decimal(18, 4), @Tahsilat decimal(18, 4),
	@IrsaliyeSeri nvarchar(250), @IrsaliyeSira nvarchar(250), @FaturaSeri nvarchar(250), @FaturaSira nvarchar(250),
	@CekTahsilat decimal(18, 4), @BankaTahsilat decimal(18, 4), @SubeId int
AS
BEGIN
	-- Saves a route-book line: a new one when @Id is 0, else the stored one. Returns its Id.
	-- Empty document numbers are stored as '' (the callers test for '').
	IF @Id > 0
	BEGIN
		UPDATE frSevkiyat SET Tarih = @Tarih, CariId = @CariId, PlasiyerId = @PlasiyerId, ServisId = @ServisId,
			UrunId = @UrunId, KdvDurumu = @KdvDurumu, Fiyat = @Fiyat, Miktar = @Miktar, Iade = @Iade,
			Tahsilat = @Tahsilat, IrsaliyeSeri = isnull(@IrsaliyeSeri, ''), IrsaliyeSira = isnull(@IrsaliyeSira, ''),
			FaturaSeri = isnull(@FaturaSeri, ''), FaturaSira = isnull(@FaturaSira, ''), CekTahsilat = @CekTahsilat,
			BankaTahsilat = @BankaTahsilat, SubeId = @SubeId, Gon = 0
		WHERE Id = @Id
		SELECT @Id
	END
	ELSE
	BEGIN
		INSERT INTO frSevkiyat (Tarih, CariId, PlasiyerId, ServisId, UrunId, KdvDurumu, Fiyat, Miktar, Iade, Tahsilat,
			IrsaliyeSeri, IrsaliyeSira, FaturaSeri, FaturaSira, CekTahsilat, BankaTahsilat, SubeId, Gon)
		VALUES (@Tarih, @CariId, @PlasiyerId, @ServisId, @UrunId, @KdvDurumu, @Fiyat, @Miktar, @Iade, @Tahsilat,
			isnull(@IrsaliyeSeri, ''), isnull(@IrsaliyeSira, ''), isnull(@FaturaSeri, ''), isnull(@FaturaSira, ''),
			@CekTahsilat, @BankaTahsilat, @SubeId, 0)
		SELECT CAST(SCOPE_IDENTITY() AS int)
	END
END
GO
CREATE PROCEDURE [dbo].[sp_ListSevkiyat]
	@bas datetime, @bit datetime, @subeId int
AS
BEGIN
	-- The branch's stored route-book lines between @bas and @bit, with the account, product, unit,
	-- VAT rate, service and salesman names and the account's place on the salesman's route.
	SELECT s.*, c.Ad AS Cari, u.UrunAdi AS Urun, b.Birim, isnull(kd.Oran, 0) AS KdvOran, ps.Servis,
		k.Ad AS PlasiyerAdi, u.SiraNo AS UrunSiraNo, u.TezgahFiyat, u.BirimId,
		isnull((SELECT TOP(1) r.SiraNo FROM frPlasiyerSira r WHERE r.PlasiyerId = s.PlasiyerId AND r.CariId = s.CariId), 0) AS SiraNo
	FROM frSevkiyat s
	INNER JOIN frCari c ON c.Id = s.CariId
	INNER JOIN frUrun u ON u.Id = s.UrunId
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKdv kd ON kd.Id = u.KdvId
	LEFT JOIN frPlasiyerServis ps ON ps.Id = s.ServisId
	LEFT JOIN frKullanici k ON k.Id = s.PlasiyerId
	WHERE s.Tarih BETWEEN @bas AND @bit AND s.SubeId = @subeId
	ORDER BY s.Id
END
GO
