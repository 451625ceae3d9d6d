using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static Lib.FisParca;

namespace DalvoLin
{
    partial class rprZ
    {
        /// <summary>A caption on the 80 mm roll.</summary>
        static XRLabel Yazi(string ad, float x, float y, float w, string text, float punto = 9.75F, FontStyle stil = FontStyle.Regular)
        {
            return Etiket(ad, x, y, w, 20F, TextAlignment.MiddleLeft, text, punto, stil);
        }

        /// <summary>A value bound to a field of the row, right-aligned.</summary>
        static XRLabel Deger(string ad, float x, float y, float w, string alan, string bicim = "{0:n2}", float punto = 9.75F, FontStyle stil = FontStyle.Regular)
        {
            return Bagli(Etiket(ad, x, y, w, 20F, TextAlignment.MiddleRight, "", punto, stil), alan, bicim);
        }

        /// <summary>A value bound to a field of the row, left-aligned.</summary>
        static XRLabel Metin(string ad, float x, float y, float w, string alan, float punto = 9.75F, FontStyle stil = FontStyle.Regular)
        {
            return Bagli(Etiket(ad, x, y, w, 20F, TextAlignment.MiddleLeft, "", punto, stil), alan);
        }

        /// <summary>A section's title over a line.</summary>
        static void Bolum(Band b, XRLabel baslik, XRLine cizgi)
        {
            b.Controls.AddRange(new XRControl[] { baslik, cizgi });
            b.HeightF = 34F;
        }

        private void InitializeComponent()
        {
            components = new Container();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            formattingRule1 = new FormattingRule();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            rpBaslik = new ReportHeaderBand();
            Detail = new DetailBand();
            ReportFooter = new ReportFooterBand();
            rpOdemeTipleriCirolar = new DetailReportBand(); rpNakit = new GroupHeaderBand(); rpOdemeTipleriDoldur = new DetailBand();
            rpOdemeTipleri = new DetailReportBand(); asd = new DetailBand();
            rpGarsonDetaylari = new DetailReportBand(); rpGarsonHeader = new ReportHeaderBand(); rpGarsonDetaylarBaslik = new GroupHeaderBand(); Detail4 = new DetailBand();
            rpKategoriDetaylar = new DetailReportBand(); GroupHeader2 = new GroupHeaderBand(); Detail5 = new DetailBand();
            DetailReport = new DetailReportBand(); Detail8 = new DetailBand();
            rpUrunSatisDetaylar = new DetailReportBand(); GroupHeader1 = new GroupHeaderBand(); Detail1 = new DetailBand();
            rpIkramDetaylarList = new DetailReportBand(); rpIkramBaslik = new GroupHeaderBand(); rpIkramDetaylariList = new DetailBand();
            rpIptalDetaylari = new DetailReportBand(); rpIptalDetaylarBaslik = new GroupHeaderBand(); Detail3 = new DetailBand();
            rpVeresiyeDetaylari = new DetailReportBand(); rpVeresiyeHeader = new ReportHeaderBand(); veresiyeDetay = new DetailBand();
            rpMasrafDetaylari = new DetailReportBand(); rprMasrafDetaylarBaslik = new GroupHeaderBand(); Detail2 = new DetailBand();
            rpCariGelirler = new DetailReportBand(); GroupHeader6 = new GroupHeaderBand(); Detail10 = new DetailBand();
            rpCariGiderler = new DetailReportBand(); GroupHeader5 = new GroupHeaderBand(); Detail9 = new DetailBand();
            rpPosIslemDetaylari = new DetailReportBand(); GroupHeader3 = new GroupHeaderBand(); Detail6 = new DetailBand();
            rpPosTransferler = new DetailReportBand(); GroupHeader4 = new GroupHeaderBand(); Detail7 = new DetailBand();
            ((ISupportInitialize)objectDataSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // TopMargin: logo and firm
            // 
            pbLogo = new XRPictureBox { Name = "pbLogo", LocationFloat = new PointFloat(92.5F, 5F), SizeF = new SizeF(100F, 50F), Sizing = ImageSizeMode.ZoomImage };
            lblFirmaAdi = Etiket("lblFirmaAdi", 10F, 56F, 265F, 22F, TextAlignment.MiddleCenter, "", 12F, FontStyle.Bold);
            xrLine6 = Cizgi("xrLine6", 78F);
            TopMargin.Controls.AddRange(new XRControl[] { pbLogo, lblFirmaAdi, xrLine6 });
            TopMargin.HeightF = 85F;
            TopMargin.Name = "TopMargin";
            BottomMargin.HeightF = 30F;
            BottomMargin.Name = "BottomMargin";
            // 
            // rpBaslik: title, branch, period, user, time taken
            // 
            xrLabel43 = Etiket("xrLabel43", 10F, 0F, 265F, 26F, TextAlignment.MiddleCenter, "Z RAPORU", 14.25F, FontStyle.Bold);
            xrLabel44 = Yazi("xrLabel44", 10F, 30F, 70F, "Şube");
            lblSube = Etiket("lblSube", 80F, 30F, 195F, 20F, TextAlignment.MiddleRight);
            xrLabel45 = Yazi("xrLabel45", 10F, 50F, 70F, "Tarih");
            lblTarih = Etiket("lblTarih", 80F, 50F, 195F, 20F, TextAlignment.MiddleRight, "", 8F);
            xrLabel46 = Yazi("xrLabel46", 10F, 70F, 70F, "Kullanıcı");
            lblKullanici = Etiket("lblKullanici", 80F, 70F, 195F, 20F, TextAlignment.MiddleRight);
            xrLabel47 = Yazi("xrLabel47", 10F, 90F, 70F, "Alınma");
            lblAlinanTarih = Etiket("lblAlinanTarih", 80F, 90F, 195F, 20F, TextAlignment.MiddleRight);
            xrLine1 = Cizgi("xrLine1", 112F);
            rpBaslik.Controls.AddRange(new XRControl[] { xrLabel43, xrLabel44, lblSube, xrLabel45, lblTarih, xrLabel46, lblKullanici, xrLabel47, lblAlinanTarih, xrLine1 });
            rpBaslik.HeightF = 120F;
            rpBaslik.Name = "rpBaslik";
            // 
            // Detail: sales by place and kind, then the period's statistics
            // 
            xrLabel6 = Yazi("xrLabel6", 10F, 0F, 265F, "SATIŞLAR", 11F, FontStyle.Bold);
            lblToplamMasaTT = Yazi("lblToplamMasaTT", 10F, 20F, 150F, "Masa");
            lblToplamMasa = Deger("lblToplamMasa", 160F, 20F, 115F, "MasaTutar");
            lblToplamPaketTT = Yazi("lblToplamPaketTT", 10F, 40F, 150F, "Paket");
            lblToplamPaket = Deger("lblToplamPaket", 160F, 40F, 115F, "PaketTutar");
            lblToplamSelfTT = Yazi("lblToplamSelfTT", 10F, 60F, 150F, "Tezgah");
            lblToplamSelf = Deger("lblToplamSelf", 160F, 60F, 115F, "TezgahTutar");
            xrLabel7 = Yazi("xrLabel7", 10F, 80F, 150F, "Ürün İlaveleri");
            lblUrunIlave = Etiket("lblUrunIlave", 160F, 80F, 115F, 20F, TextAlignment.MiddleRight);
            xrLabel7.FormattingRules.Add(formattingRule1);
            lblUrunIlave.FormattingRules.Add(formattingRule1);
            xrLine2 = Cizgi("xrLine2", 100F);
            lblToplamCiroTT = Yazi("lblToplamCiroTT", 10F, 108F, 150F, "TOPLAM CİRO", 11F, FontStyle.Bold);
            lblToplamCiro = Deger("lblToplamCiro", 160F, 108F, 115F, "ToplamTutar", "{0:n2}", 11F, FontStyle.Bold);
            xrLabel9 = Yazi("xrLabel9", 10F, 134F, 150F, "Nakit");
            lblNakitTT = Deger("lblNakitTT", 160F, 134F, 115F, "NakitSatis");
            xrLabel10 = Yazi("xrLabel10", 10F, 154F, 150F, "Kredi Kartı");
            xrLabel11 = Deger("xrLabel11", 160F, 154F, 115F, "KKSatis");
            xrLabel12 = Yazi("xrLabel12", 10F, 174F, 150F, "Cari Gelir");
            xrLabel13 = Deger("xrLabel13", 160F, 174F, 115F, "CariGelir");
            xrLabel14 = Yazi("xrLabel14", 10F, 194F, 150F, "Cari Gider");
            xrLabel15 = Deger("xrLabel15", 160F, 194F, 115F, "CariGider");
            xrLabel16 = Yazi("xrLabel16", 10F, 214F, 150F, "Masraf");
            xrLabel17 = Deger("xrLabel17", 160F, 214F, 115F, "MasrafToplam");
            xrLine3 = Cizgi("xrLine3", 234F);
            xrLabel18 = Yazi("xrLabel18", 10F, 242F, 265F, "İSTATİSTİKLER", 11F, FontStyle.Bold);
            xrLabel19 = Yazi("xrLabel19", 10F, 262F, 130F, "Masa Sayısı");
            lblMasaSayisiTT = Deger("lblMasaSayisiTT", 140F, 262F, 40F, "Istatistikler.MasaSayi", "{0:0}");
            xrLabel22 = Yazi("xrLabel22", 10F, 282F, 130F, "Paket Sayısı");
            lblPaketSayisiTT = Deger("lblPaketSayisiTT", 140F, 282F, 40F, "Istatistikler.PaketSayi", "{0:0}");
            xrLabel24 = Yazi("xrLabel24", 10F, 302F, 130F, "İkram");
            lblIkramSayisiTT = Deger("lblIkramSayisiTT", 140F, 302F, 40F, "Istatistikler.IkramSayi", "{0:0}");
            lblIkramTutariTT = Deger("lblIkramTutariTT", 180F, 302F, 95F, "Istatistikler.IkramTutar");
            xrLabel25 = Yazi("xrLabel25", 10F, 322F, 130F, "İptal");
            lblIptalSayisi = Deger("lblIptalSayisi", 140F, 322F, 40F, "Istatistikler.IptalSayi", "{0:0}");
            lblIptalTutariTT = Deger("lblIptalTutariTT", 180F, 322F, 95F, "Istatistikler.IptalTutar");
            xrLabel31 = Yazi("xrLabel31", 10F, 342F, 170F, "Yüzde İskonto");
            lblYuzdeIskTT = Deger("lblYuzdeIskTT", 180F, 342F, 95F, "Istatistikler.YuzdeIsk");
            xrLabel35 = Yazi("xrLabel35", 10F, 362F, 170F, "Tutar İskonto");
            lblTutarIskTT = Deger("lblTutarIskTT", 180F, 362F, 95F, "Istatistikler.TutarIsk");
            xrLabel36 = Yazi("xrLabel36", 10F, 382F, 130F, "Açık Masa/Paket");
            lblAcikMasaPaket = Deger("lblAcikMasaPaket", 140F, 382F, 40F, "Istatistikler.AcikMasaPaket", "{0:0}");
            xrLabel37 = Deger("xrLabel37", 180F, 382F, 95F, "Istatistikler.AcikMasaPaketTutar");
            xrLabel38 = Yazi("xrLabel38", 10F, 402F, 170F, "Veresiye");
            xrLabel39 = Deger("xrLabel39", 180F, 402F, 95F, "Istatistikler.VeresiyeToplam");
            xrLabel41 = Yazi("xrLabel41", 10F, 422F, 170F, "Cari Transfer");
            xrLabel42 = Deger("xrLabel42", 180F, 422F, 95F, "Istatistikler.CariTransferToplam");
            xrLine4 = Cizgi("xrLine4", 442F);
            Detail.Controls.AddRange(new XRControl[] {
                xrLabel6, lblToplamMasaTT, lblToplamMasa, lblToplamPaketTT, lblToplamPaket, lblToplamSelfTT, lblToplamSelf, xrLabel7, lblUrunIlave, xrLine2,
                lblToplamCiroTT, lblToplamCiro, xrLabel9, lblNakitTT, xrLabel10, xrLabel11, xrLabel12, xrLabel13, xrLabel14, xrLabel15, xrLabel16, xrLabel17, xrLine3,
                xrLabel18, xrLabel19, lblMasaSayisiTT, xrLabel22, lblPaketSayisiTT, xrLabel24, lblIkramSayisiTT, lblIkramTutariTT, xrLabel25, lblIptalSayisi, lblIptalTutariTT,
                xrLabel31, lblYuzdeIskTT, xrLabel35, lblTutarIskTT, xrLabel36, lblAcikMasaPaket, xrLabel37, xrLabel38, xrLabel39, xrLabel41, xrLabel42, xrLine4 });
            Detail.HeightF = 450F;
            Detail.Name = "Detail";
            formattingRule1.Condition = "[IlaveToplam] == 0";
            formattingRule1.Formatting.Visible = DefaultBoolean.False;
            formattingRule1.Name = "formattingRule1";
            // 
            // rpOdemeTipleriCirolar: takings by payment type
            // 
            Bolum(rpNakit, xrLabel48 = Yazi("xrLabel48", 10F, 4F, 265F, "ÖDEME TİPLERİ", 11F, FontStyle.Bold), xrLine13 = Cizgi("xrLine13", 24F));
            rpNakit.Name = "rpNakit";
            rpOdemeTipleriDoldur.Controls.AddRange(new XRControl[] { xrLabel49 = Metin("xrLabel49", 10F, 0F, 150F, "OdemeTipi"), xrLabel50 = Deger("xrLabel50", 160F, 0F, 115F, "Tutar") });
            rpOdemeTipleriDoldur.HeightF = 20F;
            rpOdemeTipleriDoldur.Name = "rpOdemeTipleriDoldur";
            rpOdemeTipleriCirolar.Bands.AddRange(new Band[] { rpNakit, rpOdemeTipleriDoldur });
            rpOdemeTipleriCirolar.DataMember = "OdemeTipleriCirolar";
            rpOdemeTipleriCirolar.Level = 0;
            rpOdemeTipleriCirolar.Name = "rpOdemeTipleriCirolar";
            // 
            // rpOdemeTipleri: sales moved to customer accounts, under the payment types
            // 
            asd.Controls.AddRange(new XRControl[] { xrLabel8 = Bagli(Etiket("xrLabel8", 10F, 0F, 150F, 20F, TextAlignment.MiddleLeft), "CariAdi", "Cari: {0}"), xrLabel5 = Deger("xrLabel5", 160F, 0F, 115F, "Tutar") });
            asd.HeightF = 20F;
            asd.Name = "asd";
            rpOdemeTipleri.Bands.AddRange(new Band[] { asd });
            rpOdemeTipleri.DataMember = "CariTransferler";
            rpOdemeTipleri.Level = 1;
            rpOdemeTipleri.Name = "rpOdemeTipleri";
            // 
            // rpGarsonDetaylari: sales per waiter
            // 
            Bolum(rpGarsonHeader, xrLabel26 = Yazi("xrLabel26", 10F, 4F, 265F, "GARSONLAR", 11F, FontStyle.Bold), xrLine9 = Cizgi("xrLine9", 24F));
            rpGarsonHeader.Name = "rpGarsonHeader";
            rpGarsonDetaylarBaslik.Controls.AddRange(new XRControl[] {
                xrLabel27 = Yazi("xrLabel27", 10F, 0F, 150F, "Garson", 8F, FontStyle.Bold), xrLabel28 = Etiket("xrLabel28", 160F, 0F, 40F, 20F, TextAlignment.MiddleRight, "Sayı", 8F, FontStyle.Bold),
                xrLabel29 = Etiket("xrLabel29", 200F, 0F, 75F, 20F, TextAlignment.MiddleRight, "Tutar", 8F, FontStyle.Bold), xrLine10 = Cizgi("xrLine10", 18F, DashStyle.Dot) });
            rpGarsonDetaylarBaslik.HeightF = 26F;
            rpGarsonDetaylarBaslik.Name = "rpGarsonDetaylarBaslik";
            Detail4.Controls.AddRange(new XRControl[] { xrLabel30 = Metin("xrLabel30", 10F, 0F, 150F, "Garson"), xrLabel33 = Deger("xrLabel33", 160F, 0F, 40F, "Sayi", "{0:0}"),
                xrLabel34 = Deger("xrLabel34", 200F, 0F, 75F, "Tutar"), xrLine27 = Cizgi("xrLine27", 18F, DashStyle.Dot) });
            Detail4.HeightF = 24F;
            Detail4.Name = "Detail4";
            rpGarsonDetaylari.Bands.AddRange(new Band[] { rpGarsonHeader, rpGarsonDetaylarBaslik, Detail4 });
            rpGarsonDetaylari.DataMember = "GarsonDetaylar";
            rpGarsonDetaylari.Level = 2;
            rpGarsonDetaylari.Name = "rpGarsonDetaylari";
            // 
            // rpKategoriDetaylar: takings per category, with its sub-categories (DetailReport)
            // 
            Bolum(GroupHeader2, xrLabel64 = Yazi("xrLabel64", 10F, 4F, 265F, "KATEGORİLER", 11F, FontStyle.Bold), xrLine18 = Cizgi("xrLine18", 24F));
            GroupHeader2.Name = "GroupHeader2";
            Detail5.Controls.AddRange(new XRControl[] { xrLabel65 = Metin("xrLabel65", 10F, 0F, 140F, "Kategori", 9.75F, FontStyle.Bold), xrLabel66 = Deger("xrLabel66", 150F, 0F, 50F, "Yuzde", "%{0:n0}"),
                xrLabel67 = Deger("xrLabel67", 200F, 0F, 75F, "Tutar", "{0:n2}", 9.75F, FontStyle.Bold) });
            Detail5.HeightF = 20F;
            Detail5.Name = "Detail5";
            Detail8.Controls.AddRange(new XRControl[] { xrLabel68 = Metin("xrLabel68", 25F, 0F, 175F, "Kategori", 8F), xrLabel69 = Deger("xrLabel69", 200F, 0F, 75F, "Tutar", "{0:n2}", 8F) });
            Detail8.HeightF = 18F;
            Detail8.Name = "Detail8";
            DetailReport.Bands.AddRange(new Band[] { Detail8 });
            DetailReport.DataMember = "AltKategToplamlar";
            DetailReport.Name = "DetailReport";
            rpKategoriDetaylar.Bands.AddRange(new Band[] { GroupHeader2, Detail5, DetailReport });
            rpKategoriDetaylar.DataMember = "KategoriCirolar";
            rpKategoriDetaylar.Level = 3;
            rpKategoriDetaylar.Name = "rpKategoriDetaylar";
            // 
            // rpUrunSatisDetaylar: quantities and takings per product
            // 
            Bolum(GroupHeader1, xrLabel60 = Yazi("xrLabel60", 10F, 4F, 265F, "ÜRÜN SATIŞLARI", 11F, FontStyle.Bold), xrLine15 = Cizgi("xrLine15", 24F));
            GroupHeader1.Name = "GroupHeader1";
            Detail1.Controls.AddRange(new XRControl[] { xrLabel61 = Deger("xrLabel61", 10F, 0F, 40F, "Miktar", "{0:0.##}", 8F), xrLabel62 = Metin("xrLabel62", 50F, 0F, 150F, "UrunAdi", 8F),
                xrLabel63 = Deger("xrLabel63", 200F, 0F, 75F, "Tutar", "{0:n2}", 8F) });
            Detail1.HeightF = 18F;
            Detail1.Name = "Detail1";
            rpUrunSatisDetaylar.Bands.AddRange(new Band[] { GroupHeader1, Detail1 });
            rpUrunSatisDetaylar.DataMember = "UrunSatisDetaylar";
            rpUrunSatisDetaylar.Level = 4;
            rpUrunSatisDetaylar.Name = "rpUrunSatisDetaylar";
            // 
            // rpIkramDetaylarList / rpIptalDetaylari: complimentary and cancelled lines, with who and why
            // 
            Bolum(rpIkramBaslik, xrLabel20 = Yazi("xrLabel20", 10F, 4F, 265F, "İKRAMLAR", 11F, FontStyle.Bold), xrLine7 = Cizgi("xrLine7", 24F));
            rpIkramBaslik.Name = "rpIkramBaslik";
            rpIkramDetaylariList.Controls.AddRange(new XRControl[] { xrLabel21 = Metin("xrLabel21", 10F, 0F, 190F, "UrunAdi"), xrLabel3 = Deger("xrLabel3", 200F, 0F, 75F, "Fiyat"),
                xrLabel4 = Metin("xrLabel4", 10F, 20F, 90F, "Kullanici", 8F), xrLabel52 = Metin("xrLabel52", 100F, 20F, 175F, "Aciklama", 8F, FontStyle.Italic), xrLine8 = Cizgi("xrLine8", 38F, DashStyle.Dot) });
            rpIkramDetaylariList.HeightF = 44F;
            rpIkramDetaylariList.Name = "rpIkramDetaylariList";
            rpIkramDetaylarList.Bands.AddRange(new Band[] { rpIkramBaslik, rpIkramDetaylariList });
            rpIkramDetaylarList.DataMember = "IkramDetaylar";
            rpIkramDetaylarList.Level = 5;
            rpIkramDetaylarList.Name = "rpIkramDetaylarList";
            Bolum(rpIptalDetaylarBaslik, xrLabel32 = Yazi("xrLabel32", 10F, 4F, 265F, "İPTALLER", 11F, FontStyle.Bold), xrLine11 = Cizgi("xrLine11", 24F));
            rpIptalDetaylarBaslik.Name = "rpIptalDetaylarBaslik";
            Detail3.Controls.AddRange(new XRControl[] { xrLabel23 = Metin("xrLabel23", 10F, 0F, 190F, "UrunAdi"), xrLabel40 = Deger("xrLabel40", 200F, 0F, 75F, "Fiyat"),
                xrLabel1 = Metin("xrLabel1", 10F, 20F, 90F, "Kullanici", 8F), xrLabel2 = Metin("xrLabel2", 100F, 20F, 175F, "Aciklama", 8F, FontStyle.Italic), xrLine5 = Cizgi("xrLine5", 38F, DashStyle.Dot) });
            Detail3.HeightF = 44F;
            Detail3.Name = "Detail3";
            rpIptalDetaylari.Bands.AddRange(new Band[] { rpIptalDetaylarBaslik, Detail3 });
            rpIptalDetaylari.DataMember = "IptalDetaylar";
            rpIptalDetaylari.Level = 6;
            rpIptalDetaylari.Name = "rpIptalDetaylari";
            // 
            // rpVeresiyeDetaylari: sales on account per customer
            // 
            Bolum(rpVeresiyeHeader, xrLabel53 = Yazi("xrLabel53", 10F, 4F, 265F, "VERESİYELER", 11F, FontStyle.Bold), xrLine14 = Cizgi("xrLine14", 24F));
            rpVeresiyeHeader.Name = "rpVeresiyeHeader";
            veresiyeDetay.Controls.AddRange(new XRControl[] { xrLabel54 = Metin("xrLabel54", 10F, 0F, 190F, "CariAdi"), xrLabel55 = Deger("xrLabel55", 200F, 0F, 75F, "Tutar"),
                xrLine28 = Cizgi("xrLine28", 18F, DashStyle.Dot) });
            veresiyeDetay.HeightF = 24F;
            veresiyeDetay.Name = "veresiyeDetay";
            rpVeresiyeDetaylari.Bands.AddRange(new Band[] { rpVeresiyeHeader, veresiyeDetay });
            rpVeresiyeDetaylari.DataMember = "VeresiyeDetaylar";
            rpVeresiyeDetaylari.Level = 7;
            rpVeresiyeDetaylari.Name = "rpVeresiyeDetaylari";
            // 
            // rpMasrafDetaylari: expenses paid from the till
            // 
            Bolum(rprMasrafDetaylarBaslik, xrLabel56 = Yazi("xrLabel56", 10F, 4F, 265F, "MASRAFLAR", 11F, FontStyle.Bold), xrLine17 = Cizgi("xrLine17", 24F));
            rprMasrafDetaylarBaslik.Name = "rprMasrafDetaylarBaslik";
            Detail2.Controls.AddRange(new XRControl[] { xrLabel58 = Metin("xrLabel58", 10F, 0F, 190F, "Aciklama"), xrLabel59 = Deger("xrLabel59", 200F, 0F, 75F, "Tutar"),
                xrLabel57 = Metin("xrLabel57", 10F, 20F, 265F, "Kullanici", 8F), xrLine16 = Cizgi("xrLine16", 38F, DashStyle.Dot) });
            Detail2.HeightF = 44F;
            Detail2.Name = "Detail2";
            rpMasrafDetaylari.Bands.AddRange(new Band[] { rprMasrafDetaylarBaslik, Detail2 });
            rpMasrafDetaylari.DataMember = "MasrafDetaylar";
            rpMasrafDetaylari.Level = 8;
            rpMasrafDetaylari.Name = "rpMasrafDetaylari";
            // 
            // rpCariGelirler / rpCariGiderler: customer account income and expense
            // 
            Bolum(GroupHeader6, xrLabel83 = Yazi("xrLabel83", 10F, 4F, 265F, "CARİ GELİRLER", 11F, FontStyle.Bold), xrLine26 = Cizgi("xrLine26", 24F));
            GroupHeader6.Name = "GroupHeader6";
            Detail10.Controls.AddRange(new XRControl[] { xrLabel84 = Metin("xrLabel84", 10F, 0F, 130F, "CariAdi", 8F), xrLabel85 = Metin("xrLabel85", 140F, 0F, 60F, "Tip", 8F),
                xrLabel86 = Deger("xrLabel86", 200F, 0F, 75F, "Tutar", "{0:n2}", 8F), xrLine25 = Cizgi("xrLine25", 16F, DashStyle.Dot) });
            Detail10.HeightF = 22F;
            Detail10.Name = "Detail10";
            rpCariGelirler.Bands.AddRange(new Band[] { GroupHeader6, Detail10 });
            rpCariGelirler.DataMember = "CariGelirler";
            rpCariGelirler.Level = 9;
            rpCariGelirler.Name = "rpCariGelirler";
            Bolum(GroupHeader5, xrLabel79 = Yazi("xrLabel79", 10F, 4F, 265F, "CARİ GİDERLER", 11F, FontStyle.Bold), xrLine23 = Cizgi("xrLine23", 24F));
            GroupHeader5.Name = "GroupHeader5";
            Detail9.Controls.AddRange(new XRControl[] { xrLabel80 = Metin("xrLabel80", 10F, 0F, 130F, "CariAdi", 8F), xrLabel81 = Metin("xrLabel81", 140F, 0F, 60F, "Tip", 8F),
                xrLabel82 = Deger("xrLabel82", 200F, 0F, 75F, "Tutar", "{0:n2}", 8F), xrLine24 = Cizgi("xrLine24", 16F, DashStyle.Dot) });
            Detail9.HeightF = 22F;
            Detail9.Name = "Detail9";
            rpCariGiderler.Bands.AddRange(new Band[] { GroupHeader5, Detail9 });
            rpCariGiderler.DataMember = "CariGiderler";
            rpCariGiderler.Level = 10;
            rpCariGiderler.Name = "rpCariGiderler";
            // 
            // rpPosIslemDetaylari / rpPosTransferler: the day's till operations and account transfers
            // 
            Bolum(GroupHeader3, xrLabel70 = Yazi("xrLabel70", 10F, 4F, 265F, "POS İŞLEMLERİ", 11F, FontStyle.Bold), xrLine19 = Cizgi("xrLine19", 24F));
            GroupHeader3.Name = "GroupHeader3";
            Detail6.Controls.AddRange(new XRControl[] { xrLabel71 = Metin("xrLabel71", 10F, 0F, 80F, "Islem", 8F), xrLabel72 = Metin("xrLabel72", 90F, 0F, 110F, "UrunAdi", 8F),
                xrLabel73 = Deger("xrLabel73", 200F, 0F, 25F, "Miktar", "{0:0.##}", 8F), xrLabel74 = Deger("xrLabel74", 225F, 0F, 50F, "Fiyat", "{0:n2}", 8F), xrLine21 = Cizgi("xrLine21", 16F, DashStyle.Dot) });
            Detail6.HeightF = 22F;
            Detail6.Name = "Detail6";
            rpPosIslemDetaylari.Bands.AddRange(new Band[] { GroupHeader3, Detail6 });
            rpPosIslemDetaylari.DataMember = "PosIslemDetaylari";
            rpPosIslemDetaylari.Level = 11;
            rpPosIslemDetaylari.Name = "rpPosIslemDetaylari";
            Bolum(GroupHeader4, xrLabel75 = Yazi("xrLabel75", 10F, 4F, 265F, "CARİ TRANSFERLER", 11F, FontStyle.Bold), xrLine20 = Cizgi("xrLine20", 24F));
            GroupHeader4.Name = "GroupHeader4";
            Detail7.Controls.AddRange(new XRControl[] { xrLabel76 = Metin("xrLabel76", 10F, 0F, 90F, "Hedef", 8F), xrLabel77 = Metin("xrLabel77", 100F, 0F, 110F, "UrunAdi", 8F),
                xrLabel78 = Deger("xrLabel78", 210F, 0F, 65F, "Fiyat", "{0:n2}", 8F), xrLine22 = Cizgi("xrLine22", 16F, DashStyle.Dot) });
            Detail7.HeightF = 22F;
            Detail7.Name = "Detail7";
            rpPosTransferler.Bands.AddRange(new Band[] { GroupHeader4, Detail7 });
            rpPosTransferler.DataMember = "PosTransferler";
            rpPosTransferler.Level = 12;
            rpPosTransferler.Name = "rpPosTransferler";
            // 
            // ReportFooter: cash, payment types and extras together
            // 
            xrLine12 = Cizgi("xrLine12", 4F);
            xrLabel51 = Yazi("xrLabel51", 10F, 14F, 150F, "GENEL TOPLAM", 12F, FontStyle.Bold);
            lblTplCiro = Etiket("lblTplCiro", 160F, 14F, 115F, 20F, TextAlignment.MiddleRight, "", 12F, FontStyle.Bold);
            ReportFooter.Controls.AddRange(new XRControl[] { xrLine12, xrLabel51, lblTplCiro });
            ReportFooter.HeightF = 40F;
            ReportFooter.Name = "ReportFooter";
            // 
            // objectDataSource1 / rprZ
            // 
            objectDataSource1.DataSource = typeof(Lib.rprZModel);
            objectDataSource1.Name = "objectDataSource1";
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, rpBaslik, Detail, rpOdemeTipleriCirolar, rpOdemeTipleri, rpGarsonDetaylari, rpKategoriDetaylar, rpUrunSatisDetaylar,
                rpIkramDetaylarList, rpIptalDetaylari, rpVeresiyeDetaylari, rpMasrafDetaylari, rpCariGelirler, rpCariGiderler, rpPosIslemDetaylari, rpPosTransferler, ReportFooter });
            ComponentStorage.AddRange(new IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            FormattingRuleSheet.AddRange(new FormattingRule[] { formattingRule1 });
            Margins = new Margins(1, 0, 85, 30);
            PageHeight = 11700;
            PageWidth = 285;
            PaperKind = PaperKind.Custom;
            PaperName = "ROLL_PAPER_80X3276";
            ShowPreviewMarginLines = false;
            ShowPrintMarginsWarning = false;
            ShowPrintStatusDialog = false;
            Version = "15.2";
            ((ISupportInitialize)objectDataSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
