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
IF OBJECT_ID(N'dbo.sp_ListStokSay', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListStokSay]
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
IF OBJECT_ID(N'dbo.sp_KoliIcerikSatildiMiList', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_KoliIcerikSatildiMiList]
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
IF OBJECT_ID(N'dbo.sp_ListKoliDetay', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListKoliDetay]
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
IF OBJECT_ID(N'dbo.sp_ListKoli', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListKoli]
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
IF OBJECT_ID(N'dbo.iu_frSevkiyat', N'P') IS NOT NULL DROP PROCEDURE [dbo].[iu_frSevkiyat]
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
IF OBJECT_ID(N'dbo.sp_ListSevkiyat', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListSevkiyat]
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
