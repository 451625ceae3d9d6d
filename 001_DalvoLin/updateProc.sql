-- The scalar functions, dropped and made again so a database gets their current logic.
IF OBJECT_ID(N'dbo.getCariBakiye', N'FN') IS NOT NULL DROP FUNCTION [dbo].[getCariBakiye]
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
IF OBJECT_ID(N'dbo.getMaliyet', N'FN') IS NOT NULL DROP FUNCTION [dbo].[getMaliyet]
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
IF OBJECT_ID(N'dbo.getKullanilan', N'FN') IS NOT NULL DROP FUNCTION [dbo].[getKullanilan]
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
IF OBJECT_ID(N'dbo.SP_KategDoldur', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_KategDoldur]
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
IF OBJECT_ID(N'dbo.SP_AltKategDoldur', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_AltKategDoldur]
GO
CREATE PROCEDURE [dbo].[SP_AltKategDoldur] @kategId int
AS
BEGIN
	SET NOCOUNT ON
	SELECT * FROM frAltKategori WHERE KategoriId = @kategId AND Aktif = 1 ORDER BY SiraNo
END
GO
IF OBJECT_ID(N'dbo.SP_KategUrunDoldur', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_KategUrunDoldur]
GO
CREATE PROCEDURE [dbo].[SP_KategUrunDoldur] @ktgId int
AS
BEGIN
	SET NOCOUNT ON
	SELECT u.*, r.Resim FROM frUrun u LEFT JOIN frUrunResim r ON r.Id = u.ResimId
	WHERE u.KategoriId = @ktgId AND u.Aktif = 1 AND u.Pos = 1 ORDER BY u.SiraNo
END
GO
IF OBJECT_ID(N'dbo.SP_AltKategUrunDoldur', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_AltKategUrunDoldur]
GO
CREATE PROCEDURE [dbo].[SP_AltKategUrunDoldur] @altKategId int
AS
BEGIN
	SET NOCOUNT ON
	SELECT u.*, r.Resim FROM frUrun u LEFT JOIN frUrunResim r ON r.Id = u.ResimId
	WHERE u.AltKategoriId = @altKategId AND u.Aktif = 1 AND u.Pos = 1 ORDER BY u.SiraNo
END
GO
IF OBJECT_ID(N'dbo.sp_UrunBilgi', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_UrunBilgi]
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
IF OBJECT_ID(N'dbo.SP_UrunBul', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_UrunBul]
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
IF OBJECT_ID(N'dbo.SP_ListeleUrun', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_ListeleUrun]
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
IF OBJECT_ID(N'dbo.SP_YeniFis', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_YeniFis]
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
IF OBJECT_ID(N'dbo.SP_FisEkle', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_FisEkle]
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
IF OBJECT_ID(N'dbo.SP_FisEkleWithTarih', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_FisEkleWithTarih]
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
IF OBJECT_ID(N'dbo.SP_SatisBilgi', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_SatisBilgi]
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
IF OBJECT_ID(N'dbo.SP_FisMiktar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_FisMiktar]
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
IF OBJECT_ID(N'dbo.sp_FisEklenenModel', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_FisEklenenModel]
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
IF OBJECT_ID(N'dbo.sp_ListCariYeni', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListCariYeni]
GO
CREATE PROCEDURE [dbo].[sp_ListCariYeni]
	@CariTip int, @AktifPasif int = 1, @SubeId int, @SubeKodu nvarchar(250) = ''
AS
BEGIN
	SET NOCOUNT ON
	-- The accounts of one type with their balance in the branch (positive: the account owes).
	-- @AktifPasif 1 lists the active accounts only, 0 every account. Bank and payment accounts
	-- (Tip 5) are those of the branch (SubeKodu).
	SELECT T.*, CASE WHEN T.Bakiye > 0 THEN T.Bakiye ELSE 0 END AS BorcBakiye,
		CASE WHEN T.Bakiye < 0 THEN 0 - T.Bakiye ELSE 0 END AS AlacakBakiye FROM (
		SELECT c.*, dbo.getCariBakiye(c.Id, '1900-01-01', '9999-12-31', @SubeId, @SubeKodu, 1) AS Bakiye,
			isnull(u.Ad, '') AS UstCariAdi
		FROM frCari c LEFT JOIN frCari u ON u.Id = c.UstCari
		WHERE c.Tip = @CariTip AND (@AktifPasif = 0 OR c.Aktif = 1)
		AND (c.Tip <> 5 OR isnull(c.SubeKodu, '') = isnull(@SubeKodu, ''))) AS T
	ORDER BY T.SiraNo, T.Ad
END
GO
IF OBJECT_ID(N'dbo.sp_EkleCari', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_EkleCari]
GO
CREATE PROCEDURE [dbo].[sp_EkleCari]
	@Id int = 0, @Secili bit = 0, @Ad nvarchar(250) = '', @Kod nvarchar(250) = '', @Unvan nvarchar(250) = '', @VD nvarchar(250) = '',
	@VN nvarchar(250) = '', @FaturaAdresi nvarchar(MAX) = '', @IrsaliyeAdresi nvarchar(MAX) = '', @Il nvarchar(250) = '',
	@Ilce nvarchar(250) = '', @Gsm1 nvarchar(250) = '', @Gsm2 nvarchar(250) = '', @Gsm3 nvarchar(250) = '', @Tel1 nvarchar(250) = '',
	@Tel2 nvarchar(250) = '', @Tel3 nvarchar(250) = '', @Mail1 nvarchar(250) = '', @Mail2 nvarchar(250) = '', @Mail3 nvarchar(250) = '',
	@Web nvarchar(250) = '', @Iban nvarchar(250) = '', @SubeKodu nvarchar(250) = '', @SubeAdi nvarchar(250) = '',
	@HesapNo nvarchar(250) = '', @Yetkili nvarchar(250) = '', @KullaniciAdi nvarchar(250) = '', @Parola nvarchar(250) = '',
	@Tip int = 0, @Aktif bit = 1, @Adres nvarchar(MAX) = '', @RiskLimiti decimal(18, 4) = 0, @SubeId int = 0,
	@WebSifre nvarchar(250) = '', @YazarkasayaGonderme bit = 0, @SiraNo int = 0, @UstCari int = 0, @PosOdemeTipi bit = 0,
	@EkFiyatTipi int = 0, @TicaretSicilNo nvarchar(250) = '', @MersisNo nvarchar(250) = '', @VergiTipi int = 0,
	@Maas decimal(18, 4) = 0, @MaasHesabi bit = 0, @Plaka nvarchar(250) = '', @MasterSube bit = 0,
	@Bakiye decimal(18, 4) = 0, @BorcBakiye decimal(18, 4) = 0, @AlacakBakiye decimal(18, 4) = 0, @DevirBakiye decimal(18, 4) = 0,
	@SiparisNot nvarchar(MAX) = '', @OdemeTipi nvarchar(250) = '', @Tarih datetime = NULL, @UstCariAdi nvarchar(250) = '',
	@TipAciklama nvarchar(250) = '', @AA decimal(18, 4) = 0, @AB decimal(18, 4) = 0, @BakiyeString nvarchar(250) = '',
	@BaDurum nvarchar(250) = ''
AS
BEGIN
	SET NOCOUNT ON
	-- Saves an account (frCari) as the card holds it: an update when @Id is given, else a new row.
	-- It receives every property of the model; the computed ones (balances, names) are not stored.
	-- Returns the account's Id.
	IF @Id > 0
	BEGIN
		UPDATE frCari SET Ad = @Ad, Kod = @Kod, Unvan = @Unvan, VD = @VD, VN = @VN, FaturaAdresi = @FaturaAdresi,
			IrsaliyeAdresi = @IrsaliyeAdresi, Il = @Il, Ilce = @Ilce, Gsm1 = @Gsm1, Gsm2 = @Gsm2, Gsm3 = @Gsm3, Tel1 = @Tel1,
			Tel2 = @Tel2, Tel3 = @Tel3, Mail1 = @Mail1, Mail2 = @Mail2, Mail3 = @Mail3, Web = @Web, Iban = @Iban,
			SubeKodu = @SubeKodu, SubeAdi = @SubeAdi, HesapNo = @HesapNo, Yetkili = @Yetkili, KullaniciAdi = @KullaniciAdi,
			Parola = @Parola, Tip = @Tip, Aktif = @Aktif, Adres = @Adres, RiskLimiti = @RiskLimiti, SubeId = @SubeId,
			WebSifre = isnull(@WebSifre, ''), YazarkasayaGonderme = @YazarkasayaGonderme, SiraNo = @SiraNo, UstCari = @UstCari,
			PosOdemeTipi = @PosOdemeTipi, EkFiyatTipi = @EkFiyatTipi, TicaretSicilNo = @TicaretSicilNo, MersisNo = @MersisNo,
			VergiTipi = @VergiTipi, Maas = @Maas, MaasHesabi = @MaasHesabi, Plaka = @Plaka, MasterSube = @MasterSube
		WHERE Id = @Id
		SELECT @Id
	END
	ELSE
	BEGIN
		INSERT INTO frCari (Ad, Kod, Unvan, VD, VN, FaturaAdresi, IrsaliyeAdresi, Il, Ilce, Gsm1, Gsm2, Gsm3, Tel1, Tel2, Tel3,
			Mail1, Mail2, Mail3, Web, Iban, SubeKodu, SubeAdi, HesapNo, Yetkili, KullaniciAdi, Parola, Tip, Aktif, Adres,
			RiskLimiti, SubeId, WebSifre, YazarkasayaGonderme, SiraNo, UstCari, PosOdemeTipi, EkFiyatTipi, TicaretSicilNo,
			MersisNo, VergiTipi, Maas, MaasHesabi, Plaka, MasterSube)
		VALUES (@Ad, @Kod, @Unvan, @VD, @VN, @FaturaAdresi, @IrsaliyeAdresi, @Il, @Ilce, @Gsm1, @Gsm2, @Gsm3, @Tel1, @Tel2, @Tel3,
			@Mail1, @Mail2, @Mail3, @Web, @Iban, @SubeKodu, @SubeAdi, @HesapNo, @Yetkili, @KullaniciAdi, @Parola, @Tip, @Aktif, @Adres,
			@RiskLimiti, @SubeId, isnull(@WebSifre, ''), @YazarkasayaGonderme, @SiraNo, @UstCari, @PosOdemeTipi, @EkFiyatTipi,
			@TicaretSicilNo, @MersisNo, @VergiTipi, @Maas, @MaasHesabi, @Plaka, @MasterSube)
		SELECT CAST(SCOPE_IDENTITY() AS int)
	END
END
GO
IF OBJECT_ID(N'dbo.sp_CariFaturaModel', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_CariFaturaModel]
GO
CREATE PROCEDURE [dbo].[sp_CariFaturaModel]
	@bas datetime, @bit datetime, @subeId int, @cariId int = 0
AS
BEGIN
	SET NOCOUNT ON
	-- The dispatches (frSevkiyat) of the period not yet invoiced, as invoice lines: one line per
	-- account, product and price, quantity less returns. @cariId 0 gives every account.
	SELECT s.CariId, s.UrunId, isnull(s.Fiyat, 0) AS SatisFiyat, sum(s.Miktar - isnull(s.Iade, 0)) AS Miktar,
		sum((s.Miktar - isnull(s.Iade, 0)) * isnull(s.Fiyat, 0)) AS Tutar, 0 AS FisNo, u.UrunAdi, b.Birim,
		c.Ad AS CariAd, c.Unvan AS CariUnvan, c.VD, c.VN, c.FaturaAdresi, c.Il, c.Ilce
	FROM frSevkiyat s
	INNER JOIN frCari c ON c.Id = s.CariId
	LEFT JOIN frUrun u ON u.Id = s.UrunId
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	WHERE s.SubeId = @subeId AND s.Tarih BETWEEN @bas AND @bit AND (@cariId = 0 OR s.CariId = @cariId)
	AND isnull(s.FaturaSeri, '') = '' AND isnull(s.FaturaSira, '') = ''
	GROUP BY s.CariId, s.UrunId, s.Fiyat, u.UrunAdi, b.Birim, c.Ad, c.Unvan, c.VD, c.VN, c.FaturaAdresi, c.Il, c.Ilce
	HAVING sum(s.Miktar - isnull(s.Iade, 0)) > 0
	ORDER BY c.Ad, u.UrunAdi
END
GO
IF OBJECT_ID(N'dbo.sp_ListCariGunlukSatis', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListCariGunlukSatis]
GO
CREATE PROCEDURE [dbo].[sp_ListCariGunlukSatis]
	@bas datetime, @bit datetime, @subeId int, @tip int
AS
BEGIN
	SET NOCOUNT ON
	-- What each account bought (@tip 2: receipts on account and sale invoices) or sold to us
	-- (@tip 1: purchase invoices) per day and product, net of returns.
	SELECT T.Tarih, c.Ad AS CariAdi, T.CariId, sum(T.Miktar) AS Miktar, b.Birim, T.UrunId, u.UrunAdi, sum(T.Tutar) AS Tutar FROM (
		SELECT CAST(CAST(f.Tarih AS date) AS datetime) AS Tarih, f.CariId, f.UrunId, f.Miktar, f.Miktar * f.SatisFiyat AS Tutar
		FROM frFis f WHERE @tip = 2 AND f.CariId > 0 AND f.Iptal = 0 AND f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit
		UNION ALL
		SELECT CAST(CAST(fa.Tarih AS date) AS datetime), fa.CariId, fd.UrunId,
			CASE WHEN fa.Iade = 1 THEN 0 - fd.Miktar ELSE fd.Miktar END,
			CASE WHEN fa.Iade = 1 THEN -1 ELSE 1 END * fd.Miktar * fd.Fiyat * (1 - isnull(fd.Isk1, 0) / 100) * (1 - isnull(fd.Isk2, 0) / 100) * (1 - isnull(fd.Isk3, 0) / 100)
		FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId
		WHERE fa.SubeId = @subeId AND fa.Tarih BETWEEN @bas AND @bit AND ((@tip = 1 AND fa.Tip = 1) OR (@tip = 2 AND fa.Tip <> 1))) AS T
	INNER JOIN frCari c ON c.Id = T.CariId
	LEFT JOIN frUrun u ON u.Id = T.UrunId
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	GROUP BY T.Tarih, c.Ad, T.CariId, b.Birim, T.UrunId, u.UrunAdi
	ORDER BY T.Tarih, c.Ad, u.UrunAdi
END
GO
IF OBJECT_ID(N'dbo.sp_ListCariSatisRaporu', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListCariSatisRaporu]
GO
CREATE PROCEDURE [dbo].[sp_ListCariSatisRaporu]
	@Bas datetime, @Bit datetime, @SubeId int
AS
BEGIN
	SET NOCOUNT ON
	-- Per account over the period: sales (receipts on account, sale invoices net of returns),
	-- purchases (purchase invoices), the number of documents, cash taken from it (Gelir), paid to it
	-- (Gider) and expenses booked to it (Masraf).
	SELECT c.Id AS CariId, c.Tip, c.Ad AS CariAdi, CAST(isnull(c.UstCari, 0) AS nvarchar(50)) AS UstCari, isnull(u.Ad, '') AS UstCariAdi,
		CASE c.Tip WHEN 1 THEN N'Tedarikçi' WHEN 2 THEN N'Müşteri' WHEN 4 THEN N'Bayi' WHEN 5 THEN N'Banka' WHEN 6 THEN N'Ana Bayi'
			WHEN 7 THEN N'Şube' WHEN 8 THEN N'Personel' ELSE N'' END AS CariTipi,
		isnull((SELECT sum(f.Miktar * f.SatisFiyat) FROM frFis f WHERE f.CariId = c.Id AND f.SubeId = @SubeId AND f.Iptal = 0
			AND f.Tarih BETWEEN @Bas AND @Bit), 0)
		+ isnull((SELECT sum(CASE WHEN fa.Iade = 1 THEN -1 ELSE 1 END * fd.Miktar * fd.Fiyat * (1 - isnull(fd.Isk1, 0) / 100) * (1 - isnull(fd.Isk2, 0) / 100) * (1 - isnull(fd.Isk3, 0) / 100))
			FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fa.CariId = c.Id AND fa.SubeId = @SubeId AND fa.Tip <> 1
			AND fa.Tarih BETWEEN @Bas AND @Bit), 0) AS SatisTutari,
		isnull((SELECT sum(CASE WHEN fa.Iade = 1 THEN -1 ELSE 1 END * fd.Miktar * fd.Fiyat * (1 - isnull(fd.Isk1, 0) / 100) * (1 - isnull(fd.Isk2, 0) / 100) * (1 - isnull(fd.Isk3, 0) / 100))
			FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fa.CariId = c.Id AND fa.SubeId = @SubeId AND fa.Tip = 1
			AND fa.Tarih BETWEEN @Bas AND @Bit), 0) AS AlisTutari,
		(SELECT count(DISTINCT f.FisNo) FROM frFis f WHERE f.CariId = c.Id AND f.SubeId = @SubeId AND f.Iptal = 0 AND f.Tarih BETWEEN @Bas AND @Bit)
		+ (SELECT count(*) FROM frFatura fa WHERE fa.CariId = c.Id AND fa.SubeId = @SubeId AND fa.Tarih BETWEEN @Bas AND @Bit) AS IslemSayisi,
		isnull((SELECT sum(Tutar) FROM frKasaHareket WHERE KaynakId = c.Id AND SubeId = @SubeId AND FisTipiId IN (2, 3, 8) AND IsGiris = 1
			AND Tarih BETWEEN @Bas AND @Bit), 0) AS Gelir,
		isnull((SELECT sum(Tutar) FROM frKasaHareket WHERE KaynakId = c.Id AND SubeId = @SubeId AND FisTipiId IN (2, 3, 8) AND IsGiris = 0
			AND Tarih BETWEEN @Bas AND @Bit), 0) AS Gider,
		isnull((SELECT sum(Tutar) FROM frKasaHareket WHERE KaynakId = c.Id AND SubeId = @SubeId AND FisTipiId = 1
			AND Tarih BETWEEN @Bas AND @Bit), 0) AS Masraf,
		CAST(0 AS decimal(18, 4)) AS PosNakit
	FROM frCari c LEFT JOIN frCari u ON u.Id = c.UstCari
	WHERE c.Aktif = 1
	ORDER BY c.Tip, c.Ad
END
GO
IF OBJECT_ID(N'dbo.sp_StokHareket', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_StokHareket]
GO
CREATE PROCEDURE [dbo].[sp_StokHareket]
	@Bas datetime = NULL, @Bit datetime = NULL, @d1 datetime = NULL, @d2 datetime = NULL, @s int = NULL, @u int = NULL
AS
BEGIN
	SET NOCOUNT ON
	-- Called two ways. With @d1, @d2, @s, @u: the invoice movements of product @u in branch @s, as
	-- the stock statement reads them. With @Bas, @Bit: every invoice line of the period, purchases
	-- (Tip 1) in and sales out.
	IF @u IS NOT NULL
		SELECT CASE WHEN fa.Tip = 1 THEN CASE WHEN fa.Iade = 1 THEN N'Alış İade' ELSE N'Alış' END
			ELSE CASE WHEN fa.Iade = 1 THEN N'Satış İade' ELSE N'Satış' END END AS Islem,
			CASE WHEN (fa.Tip = 1 AND fa.Iade = 0) OR (fa.Tip <> 1 AND fa.Iade = 1) THEN fd.Miktar ELSE 0 - fd.Miktar END AS Miktar,
			isnull(fd.Parca, 0) AS Parca, fd.Fiyat, fd.Miktar * fd.Fiyat AS Tutar,
			CASE WHEN fa.Tip = 1 THEN N'Depo' ELSE c.Ad END AS Hedef, CASE WHEN fa.Tip = 1 THEN c.Ad ELSE N'Depo' END AS Kaynak,
			fa.SeriNo AS Seri, fa.SiraNo AS Sira, fa.Tarih,
			CASE WHEN fa.Tip = 1 THEN fa.CariId ELSE 0 END AS KaynakCariId, CASE WHEN fa.Tip = 1 THEN 0 ELSE fa.CariId END AS HedefCariId
		FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId
		LEFT JOIN frCari c ON c.Id = fa.CariId
		WHERE fd.UrunId = @u AND fa.SubeId = @s AND fa.Tarih BETWEEN @d1 AND @d2
		ORDER BY fa.Tarih
	ELSE
		SELECT fd.Id, fa.Tarih, c.Ad AS CariAdi, fa.Id AS FaturaId, fa.CariId, fd.UrunId, isnull(fd.BirimId, u.BirimId) AS BirimId,
			fd.Miktar, fd.Fiyat, isnull(fa.EvrakTipi, 3) AS EvrakTipi, fa.SeriNo, fa.SiraNo,
			CASE WHEN (fa.Tip = 1 AND fa.Iade = 0) OR (fa.Tip <> 1 AND fa.Iade = 1) THEN 1 ELSE 2 END AS Tip,
			isnull(fa.OlusturanId, 0) AS OlusturanId, u.UrunAdi, b.Birim, fd.Miktar * fd.Fiyat AS Tutar, fd.Aciklama,
			isnull(fd.DepoId, 0) AS DepoId, isnull(fd.RafId, 0) AS RafId, isnull(d.DepoAdi, '') AS Depo, '' AS Raf
		FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId
		LEFT JOIN frCari c ON c.Id = fa.CariId
		LEFT JOIN frUrun u ON u.Id = fd.UrunId
		LEFT JOIN frBirim b ON b.Id = isnull(fd.BirimId, u.BirimId)
		LEFT JOIN frDepo d ON d.Id = fd.DepoId
		WHERE fa.Tarih BETWEEN @Bas AND @Bit
		ORDER BY fa.Tarih
END
GO
IF OBJECT_ID(N'dbo.sp_getKullanilanForStokEkstre', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_getKullanilanForStokEkstre]
GO
CREATE PROCEDURE [dbo].[sp_getKullanilanForStokEkstre]
	@d1 datetime, @d2 datetime, @s int, @u int
AS
BEGIN
	SET NOCOUNT ON
	-- The stock statement's usage lines of ingredient @u: what each production (frUretim) and tray
	-- (frTepsi) of a product whose recipe holds it used, as getKullanilan sums it.
	SELECT N'Kullanım' AS Islem, 0 - T.Uretilen * rd.KullanilanMiktar / rd.OrjMiktar AS Miktar, 0 AS Parca,
		CAST(0 AS decimal(18, 4)) AS Fiyat, CAST(0 AS decimal(18, 4)) AS Tutar, u.UrunAdi AS Hedef, N'Depo' AS Kaynak, '' AS Seri, '' AS Sira,
		T.Tarih, 0 AS KaynakCariId, 0 AS HedefCariId
	FROM frReceteDetay rd
	INNER JOIN (SELECT UrunId, Tarih, Miktar AS Uretilen FROM frUretim WHERE SubeId = @s AND Tarih BETWEEN @d1 AND @d2
		UNION ALL SELECT UrunId, Tarih, Miktar FROM frTepsi WHERE SubeId = @s AND Tarih BETWEEN @d1 AND @d2) AS T ON T.UrunId = rd.OrjUrunId
	LEFT JOIN frUrun u ON u.Id = rd.OrjUrunId
	WHERE rd.KullanilanUrunId = @u AND rd.OrjMiktar > 0
	ORDER BY T.Tarih
END
GO
IF OBJECT_ID(N'dbo.sp_ListStokHareket', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListStokHareket]
GO
CREATE PROCEDURE [dbo].[sp_ListStokHareket]
	@BasTarih datetime, @BitTarih datetime, @UrunMiktarTip int = 0, @SubeId int
AS
BEGIN
	SET NOCOUNT ON
	-- Each product's movements over the period by kind: in (purchases, returns to us, production,
	-- trays) and out (invoiced and retail sales, ingredients used, staff, waste); @UrunMiktarTip 0
	-- lists every product type. Amounts at the counter price.
	SELECT H.*, H.GirisToplam - H.CikisToplam AS GCFark, H.GirisToplam * H.Fiyat AS GirisTutar, H.CikisToplam * H.Fiyat AS CikisTutar FROM (
		SELECT G.*, G.Satinalma + G.IadeFatura + G.PosIade + G.Uretim + G.TepsiUretim AS GirisToplam,
			G.SatisFatura + G.PerakendeSatis + G.Kullanilan + G.Personel + G.Fire AS CikisToplam FROM (
			SELECT u.UrunAdi, u.UrunKodu, b.Birim, k.Kategori, a.AltKategori, isnull(u.SiraNo, 0) AS SiraNo, isnull(u.TezgahFiyat, 0) AS Fiyat,
				isnull((SELECT sum(fd.Miktar) FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fd.UrunId = u.Id
					AND fa.SubeId = @SubeId AND fa.Tip = 1 AND fa.Iade = 0 AND fa.Tarih BETWEEN @BasTarih AND @BitTarih), 0)
				- isnull((SELECT sum(fd.Miktar) FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fd.UrunId = u.Id
					AND fa.SubeId = @SubeId AND fa.Tip = 1 AND fa.Iade = 1 AND fa.Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS Satinalma,
				isnull((SELECT sum(fd.Miktar) FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fd.UrunId = u.Id
					AND fa.SubeId = @SubeId AND fa.Tip <> 1 AND fa.Iade = 1 AND fa.Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS IadeFatura,
				isnull((SELECT 0 - sum(f.Miktar) FROM frFis f WHERE f.UrunId = u.Id AND f.SubeId = @SubeId AND f.Iptal = 0 AND f.Miktar < 0
					AND f.Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS PosIade,
				CAST(0 AS decimal(18, 4)) AS PlasiyerIade,
				isnull((SELECT sum(Miktar) FROM frUretim WHERE UrunId = u.Id AND SubeId = @SubeId AND Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS Uretim,
				CAST(0 AS decimal(18, 4)) AS Subeden,
				isnull((SELECT sum(Miktar) FROM frTepsi WHERE UrunId = u.Id AND SubeId = @SubeId AND Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS TepsiUretim,
				CAST(0 AS decimal(18, 4)) AS KoliUretim,
				isnull((SELECT sum(fd.Miktar) FROM frFaturaDetay fd INNER JOIN frFatura fa ON fa.Id = fd.FaturaId WHERE fd.UrunId = u.Id
					AND fa.SubeId = @SubeId AND fa.Tip <> 1 AND fa.Iade = 0 AND fa.Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS SatisFatura,
				isnull((SELECT sum(f.Miktar) FROM frFis f WHERE f.UrunId = u.Id AND f.SubeId = @SubeId AND f.Iptal = 0 AND f.Miktar > 0
					AND f.Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS PerakendeSatis,
				CAST(0 AS decimal(18, 4)) AS PlasiyerSatis, CAST(0 AS decimal(18, 4)) AS Subeye,
				dbo.getKullanilan(@BasTarih, @BitTarih, @SubeId, u.Id, 1) AS Kullanilan,
				isnull((SELECT sum(Personel) FROM frUretim WHERE UrunId = u.Id AND SubeId = @SubeId AND Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS Personel,
				isnull((SELECT sum(Fire) FROM frUretim WHERE UrunId = u.Id AND SubeId = @SubeId AND Tarih BETWEEN @BasTarih AND @BitTarih), 0) AS Fire,
				CAST(0 AS decimal(18, 4)) AS PisirmeFiresi, CAST(0 AS decimal(18, 4)) AS TepsiSatis, CAST(0 AS decimal(18, 4)) AS KoliSatis
			FROM frUrun u
			LEFT JOIN frBirim b ON b.Id = u.BirimId
			LEFT JOIN frKategori k ON k.Id = u.KategoriId
			LEFT JOIN frAltKategori a ON a.Id = u.AltKategoriId
			WHERE u.Aktif = 1 AND (@UrunMiktarTip = 0 OR u.Tipi = @UrunMiktarTip)) AS G) AS H
	ORDER BY H.SiraNo, H.UrunAdi
END
GO
