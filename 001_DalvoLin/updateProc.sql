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
-- Payments, receipt lists, cashier and Z report (issue 11).
IF OBJECT_ID(N'dbo.getFisKalan', N'FN') IS NOT NULL DROP FUNCTION [dbo].[getFisKalan]
GO
CREATE FUNCTION [dbo].[getFisKalan](@FisNo int, @SubeId int)
RETURNS decimal(18, 4)
AS
BEGIN
	-- Unpaid rest of a receipt: its lines (cancelled ones left out) and the priced extras that add to
	-- them, minus its discounts and payments.
	RETURN isnull((SELECT sum(SatisFiyat * Miktar) FROM frFis WHERE FisNo = @FisNo AND SubeId = @SubeId AND Iptal = 0), 0)
		+ isnull((SELECT sum(i.Fiyat * g.Miktar) FROM frFisIlave fi INNER JOIN frIlave i ON i.Id = fi.IlaveId INNER JOIN frFis g ON g.Id = fi.FisId
			WHERE g.FisNo = @FisNo AND g.SubeId = @SubeId AND isnull(g.Iptal, 0) = 0 AND isnull(g.Ikram, 0) = 0 AND i.Arti = 1 AND i.Fiyat > 0), 0)
		- isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE FisNo = @FisNo AND SubeId = @SubeId AND Tutar > 0), 0)
		- isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = @FisNo AND SubeId = @SubeId), 0)
END
GO
IF OBJECT_ID(N'dbo.getFisKapali', N'FN') IS NOT NULL DROP FUNCTION [dbo].[getFisKapali]
GO
CREATE FUNCTION [dbo].[getFisKapali](@FisNo int, @SubeId int)
RETURNS bit
AS
BEGIN
	-- A receipt is closed once it has a payment and nothing is left to pay.
	IF NOT EXISTS (SELECT Id FROM frOdeme WHERE FisNo = @FisNo AND SubeId = @SubeId) RETURN 0
	IF dbo.getFisKalan(@FisNo, @SubeId) > 0 RETURN 0
	RETURN 1
END
GO
IF OBJECT_ID(N'dbo.SP_OdemeAl', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_OdemeAl]
GO
CREATE PROCEDURE [dbo].[SP_OdemeAl]
	@Miktar decimal(18, 4), @FisNo int, @OdemeYon int, @KasiyerId int, @DovizTipi int, @KuverNo int, @SubeId int, @CariId int, @Resmi bit = 0
AS
BEGIN
	-- One payment of a receipt: OdemeYon is the payment type (0 cash, else the payment account),
	-- CariId > 0 puts it on that account. Returns the new payment id; VT.OdemeAl stamps it on the lines.
	INSERT INTO frOdeme (OdemeTipiId, Tutar, Tarih, FisNo, DovizTipiId, SubeId, Gon, CariId, Resmi)
	VALUES (@OdemeYon, @Miktar, getdate(), @FisNo, @DovizTipi, @SubeId, 0, isnull(@CariId, 0), isnull(@Resmi, 0))
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
IF OBJECT_ID(N'dbo.SP_OdemeAlWithTarih', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_OdemeAlWithTarih]
GO
CREATE PROCEDURE [dbo].[SP_OdemeAlWithTarih]
	@Miktar decimal(18, 4), @FisNo int, @OdemeYon int, @KasiyerId int, @DovizTipi int, @KuverNo int, @SubeId int, @Tarih datetime, @CariId int
AS
BEGIN
	-- Back-dated payment (imports): the payment and, as VT.OdemeAl does, its id and cashier on the lines.
	DECLARE @Id int
	INSERT INTO frOdeme (OdemeTipiId, Tutar, Tarih, FisNo, DovizTipiId, SubeId, Gon, CariId, Resmi)
	VALUES (@OdemeYon, @Miktar, @Tarih, @FisNo, @DovizTipi, @SubeId, 0, isnull(@CariId, 0), 0)
	SET @Id = SCOPE_IDENTITY()
	UPDATE frFis SET OdemeId = @Id, KasiyerId = @KasiyerId WHERE FisNo = @FisNo AND SubeId = @SubeId
	SELECT @Id
END
GO
IF OBJECT_ID(N'dbo.sp_AdisyonModel', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_AdisyonModel]
GO
CREATE PROCEDURE [dbo].[sp_AdisyonModel]
	@FisNo int, @SubeId int
AS
BEGIN
	-- Bill lines of a receipt (cancelled lines left out) with its table, hall and delivery customer.
	SELECT f.FisNo, f.Id AS FisId, f.UrunId, u.UrunAdi, f.Miktar, f.SatisFiyat AS Fiyat, f.SatisFiyat * f.Miktar AS Tutar,
		isnull(f.Ikram, 0) AS Ikram, isnull(b.Birim, '') AS Birim, isnull(k.VergiKateg, '') AS VergiKateg,
		isnull(m.Masa, '') AS Masa, isnull(s.Salon, '') AS Salon, isnull(s.Salon + ' - ' + m.Masa, '') AS SalonMasa,
		isnull(c.Ad, '') AS MusteriAdi, isnull(c.Gsm1, '') AS MusteriTelefon, isnull(c.Adres, '') AS MusteriAdres,
		isnull(p.SiparisNot, '') AS MusteriNot, isnull(p.OdemeTipiId, 0) AS OdemeTipiId,
		CASE WHEN p.Id IS NULL THEN '' WHEN isnull(p.OdemeTipiId, 0) = 0 THEN N'NAKİT' ELSE isnull((SELECT Ad FROM frCari WHERE Id = p.OdemeTipiId), '') END AS OdemeSekli
	FROM frFis f
	INNER JOIN frUrun u ON u.Id = f.UrunId
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	LEFT JOIN frMasa m ON m.Id = f.MasaId
	LEFT JOIN frSalon s ON s.Id = m.SalonId
	LEFT JOIN frPaketFis p ON p.FisNo = f.FisNo AND p.SubeId = f.SubeId
	LEFT JOIN frCari c ON c.Id = p.CariId
	WHERE f.FisNo = @FisNo AND f.SubeId = @SubeId AND f.Iptal = 0
	ORDER BY f.Id
END
GO
IF OBJECT_ID(N'dbo.sp_AdisyonModelTezgah', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_AdisyonModelTezgah]
GO
CREATE PROCEDURE [dbo].[sp_AdisyonModelTezgah]
	@FisNo int, @SubeId int
AS
BEGIN
	-- Counter bill: the lines of a receipt with no table, the customer the receipt is on.
	SELECT f.FisNo, f.Id AS FisId, f.UrunId, u.UrunAdi, f.Miktar, f.SatisFiyat AS Fiyat, f.SatisFiyat * f.Miktar AS Tutar,
		isnull(f.Ikram, 0) AS Ikram, isnull(b.Birim, '') AS Birim, isnull(k.VergiKateg, '') AS VergiKateg,
		'' AS Masa, '' AS Salon, '' AS SalonMasa,
		isnull(c.Ad, '') AS MusteriAdi, isnull(c.Gsm1, '') AS MusteriTelefon, isnull(c.Adres, '') AS MusteriAdres,
		'' AS MusteriNot, 0 AS OdemeTipiId, '' AS OdemeSekli
	FROM frFis f
	INNER JOIN frUrun u ON u.Id = f.UrunId
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	LEFT JOIN frCari c ON c.Id = f.CariId
	WHERE f.FisNo = @FisNo AND f.SubeId = @SubeId AND f.Iptal = 0
	ORDER BY f.Id
END
GO
IF OBJECT_ID(N'dbo.sp_AdisyonYazdirildi', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_AdisyonYazdirildi]
GO
CREATE PROCEDURE [dbo].[sp_AdisyonYazdirildi]
	@FisNo int, @KullaniciId int
AS
BEGIN
	-- Records that the bill of a receipt was printed, and by whom; returns the record's id.
	INSERT INTO frFisAdisyon (FisNo, Tarih, KullaniciId) VALUES (@FisNo, getdate(), @KullaniciId)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
IF OBJECT_ID(N'dbo.sp_BakiyeCek', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_BakiyeCek]
GO
CREATE PROCEDURE [dbo].[sp_BakiyeCek]
	@CariId int, @SubeId int, @Kod nvarchar(250), @Baslangic datetime, @Bitis datetime
AS
BEGIN
	-- An account with its balance over the period (positive: it owes), split into debit and credit
	-- balance; AB / AA are the debit / credit balance carried in from before the period.
	DECLARE @Bakiye decimal(18, 4)
	DECLARE @Devir decimal(18, 4)
	SET @Bakiye = dbo.getCariBakiye(@CariId, @Baslangic, @Bitis, @SubeId, @Kod, 1)
	SET @Devir = dbo.getCariBakiye(@CariId, '1900-01-01', DATEADD(second, -1, @Baslangic), @SubeId, @Kod, 1)
	SELECT c.*, @Bakiye AS Bakiye,
		CASE WHEN @Bakiye > 0 THEN @Bakiye ELSE 0 END AS BorcBakiye,
		CASE WHEN @Bakiye < 0 THEN -@Bakiye ELSE 0 END AS AlacakBakiye,
		CASE WHEN @Devir > 0 THEN @Devir ELSE 0 END AS AB,
		CASE WHEN @Devir < 0 THEN -@Devir ELSE 0 END AS AA
	FROM frCari c WHERE c.Id = @CariId
END
GO
IF OBJECT_ID(N'dbo.sp_BakiyeCekDetayli', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_BakiyeCekDetayli]
GO
CREATE PROCEDURE [dbo].[sp_BakiyeCekDetayli]
	@CariId int, @SubeId int, @Kod nvarchar(250), @Baslangic datetime, @Bitis datetime
AS
BEGIN
	-- As sp_BakiyeCek: the debit and credit balances the account list (frListCari) keeps are the
	-- ones it gives.
	EXEC sp_BakiyeCek @CariId, @SubeId, @Kod, @Baslangic, @Bitis
END
GO
IF OBJECT_ID(N'dbo.sp_ListSatisFis', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListSatisFis]
GO
CREATE PROCEDURE [dbo].[sp_ListSatisFis]
	@subeId int, @tarih1 datetime, @tarih2 datetime, @cariId int
AS
BEGIN
	-- Receipts of a period (of one account when cariId > 0), newest first: total after discounts,
	-- what was paid in cash and by card, and whether something is left to pay.
	SELECT T.FisNo, T.Tarih, T.CariId, T.Seri, T.Sira,
		isnull((SELECT Masa FROM frMasa WHERE Id = T.MasaId), '') AS Masa,
		isnull((SELECT s.Tip FROM frMasa m INNER JOIN frSalon s ON s.Id = m.SalonId WHERE m.Id = T.MasaId), 0) AS MasaTip,
		isnull((SELECT Ad FROM frCari WHERE Id = T.CariId), '') AS Cari,
		isnull((SELECT Ad FROM frKullanici WHERE Id = T.GarsonId), '') AS Garson,
		isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE FisNo = T.FisNo AND SubeId = @subeId AND Yuzde = 1 AND Tutar > 0), 0) AS YuzdeIsk,
		isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE FisNo = T.FisNo AND SubeId = @subeId AND Yuzde = 0 AND Tutar > 0), 0) AS TutarIsk,
		T.Brut - isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE FisNo = T.FisNo AND SubeId = @subeId AND Tutar > 0), 0) AS Tutar,
		isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = T.FisNo AND SubeId = @subeId AND OdemeTipiId = 0 AND CariId = 0), 0) AS Nakit,
		isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = T.FisNo AND SubeId = @subeId AND OdemeTipiId > 0 AND OdemeTipiId <> 99 AND CariId = 0), 0) AS Pos,
		isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = T.FisNo AND SubeId = @subeId), 0) AS Odenen,
		CASE WHEN dbo.getFisKalan(T.FisNo, @subeId) > 0 THEN 1 ELSE 0 END AS Acik
	FROM (SELECT f.FisNo, max(f.Tarih) AS Tarih, max(isnull(f.MasaId, 0)) AS MasaId, max(isnull(f.CariId, 0)) AS CariId,
			max(isnull(f.GarsonId, 0)) AS GarsonId, max(isnull(f.Seri, '')) AS Seri, max(isnull(f.Sira, '')) AS Sira,
			sum(CASE WHEN f.Iptal = 0 THEN f.SatisFiyat * f.Miktar ELSE 0 END) AS Brut
		FROM frFis f
		WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @tarih1 AND @tarih2 AND (@cariId = 0 OR f.CariId = @cariId)
		GROUP BY f.FisNo) AS T
	ORDER BY T.Tarih DESC
END
GO
IF OBJECT_ID(N'dbo.sp_ListSatisFisSilinen', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListSatisFisSilinen]
GO
CREATE PROCEDURE [dbo].[sp_ListSatisFisSilinen]
	@subeId int, @tarih1 datetime, @tarih2 datetime, @cariId int
AS
BEGIN
	-- Deleted receipts (frFisTemps) whose lines were deleted in the period, with their total.
	SELECT t.FisNo, max(t.SilinmeTarihi) AS Tarih, max(isnull(t.SalonMasa, '')) AS Masa, max(isnull(t.CariAdi, '')) AS Cari,
		max(isnull(t.GarsonAdi, '')) AS Garson, sum(isnull(t.Fiyat, 0) * isnull(t.Miktar, 0)) AS Tutar
	FROM frFisTemps t
	WHERE t.SilinmeTarihi BETWEEN @tarih1 AND @tarih2
		AND (@cariId = 0 OR t.CariAdi = (SELECT Ad FROM frCari WHERE Id = @cariId))
	GROUP BY t.FisNo
	ORDER BY max(t.SilinmeTarihi) DESC
END
GO
IF OBJECT_ID(N'dbo.sp_ListGununSatislari', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListGununSatislari]
GO
CREATE PROCEDURE [dbo].[sp_ListGununSatislari]
	@subeId int, @tarih1 datetime, @tarih2 datetime, @cariId int
AS
BEGIN
	-- The period's paid receipts (the cashier's list of the day), newest first.
	SELECT T.FisNo, T.Tarih, T.CariId,
		isnull((SELECT Masa FROM frMasa WHERE Id = T.MasaId), '') AS Masa,
		isnull((SELECT s.Tip FROM frMasa m INNER JOIN frSalon s ON s.Id = m.SalonId WHERE m.Id = T.MasaId), 0) AS MasaTip,
		isnull((SELECT Ad FROM frCari WHERE Id = T.CariId), '') AS Cari,
		T.Brut - isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE FisNo = T.FisNo AND SubeId = @subeId AND Tutar > 0), 0) AS Tutar,
		isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = T.FisNo AND SubeId = @subeId AND OdemeTipiId = 0 AND CariId = 0), 0) AS Nakit,
		isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = T.FisNo AND SubeId = @subeId AND OdemeTipiId > 0 AND OdemeTipiId <> 99 AND CariId = 0), 0) AS Pos,
		isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = T.FisNo AND SubeId = @subeId), 0) AS Odenen
	FROM (SELECT f.FisNo, max(f.Tarih) AS Tarih, max(isnull(f.MasaId, 0)) AS MasaId, max(isnull(f.CariId, 0)) AS CariId,
			sum(CASE WHEN f.Iptal = 0 THEN f.SatisFiyat * f.Miktar ELSE 0 END) AS Brut
		FROM frFis f
		WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @tarih1 AND @tarih2 AND (@cariId = 0 OR f.CariId = @cariId)
			AND f.FisNo IN (SELECT FisNo FROM frOdeme WHERE SubeId = @subeId)
		GROUP BY f.FisNo) AS T
	ORDER BY T.Tarih DESC
END
GO
IF OBJECT_ID(N'dbo.sp_ZPosIslemleri', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZPosIslemleri]
GO
CREATE PROCEDURE [dbo].[sp_ZPosIslemleri]
	@bas datetime, @bit datetime, @subeId int
AS
BEGIN
	-- Stock and account operations made from the sales screen in a period: waste, production, staff
	-- use, stock counts, sales sent to an account and complimentary lines.
	SELECT x.* FROM (
		SELECT r.Tarih, N'Fire' AS Islem, u.UrunAdi, r.Fire AS Miktar, isnull(u.TezgahFiyat, 0) AS Fiyat, '' AS Hedef, r.UrunId, 0 AS HedefCariId, r.Id AS IslemId, 0 AS FisNo
		FROM frUretim r INNER JOIN frUrun u ON u.Id = r.UrunId WHERE r.SubeId = @subeId AND r.Tarih BETWEEN @bas AND @bit AND r.Fire > 0
		UNION ALL
		SELECT r.Tarih, N'Üretim', u.UrunAdi, r.Miktar, isnull(u.TezgahFiyat, 0), '', r.UrunId, 0, r.Id, 0
		FROM frUretim r INNER JOIN frUrun u ON u.Id = r.UrunId WHERE r.SubeId = @subeId AND r.Tarih BETWEEN @bas AND @bit AND r.Miktar > 0
		UNION ALL
		SELECT r.Tarih, N'Personel', u.UrunAdi, r.Personel, isnull(u.TezgahFiyat, 0), '', r.UrunId, 0, r.Id, 0
		FROM frUretim r INNER JOIN frUrun u ON u.Id = r.UrunId WHERE r.SubeId = @subeId AND r.Tarih BETWEEN @bas AND @bit AND r.Personel > 0
		UNION ALL
		SELECT y.Tarih, N'Sayım', u.UrunAdi, y.YeniMiktar, isnull(u.TezgahFiyat, 0), '', y.UrunId, 0, y.Id, 0
		FROM frSayim y INNER JOIN frUrun u ON u.Id = y.UrunId WHERE y.SubeId = @subeId AND y.Tarih BETWEEN @bas AND @bit
		UNION ALL
		SELECT f.Tarih, N'Cari Transfer', u.UrunAdi, f.Miktar, f.SatisFiyat, c.Ad, f.UrunId, f.CariId, f.Id, f.FisNo
		FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId INNER JOIN frCari c ON c.Id = f.CariId
		WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.CariId > 0 AND f.Iptal = 0 AND f.Ikram = 0
		UNION ALL
		SELECT f.Tarih, N'İkram', u.UrunAdi, f.Miktar, isnull(u.TezgahFiyat, 0), '', f.UrunId, 0, f.Id, f.FisNo
		FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId
		WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Ikram = 1 AND f.Iptal = 0
	) AS x ORDER BY x.Tarih DESC
END
GO
IF OBJECT_ID(N'dbo.sp_PosIslemleri', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_PosIslemleri]
GO
CREATE PROCEDURE [dbo].[sp_PosIslemleri]
	@trh datetime, @subeId int
AS
BEGIN
	-- The operations of sp_ZPosIslemleri on the day of @trh.
	DECLARE @bas datetime
	DECLARE @bit datetime
	SET @bas = DATEADD(day, DATEDIFF(day, 0, @trh), 0)
	SET @bit = DATEADD(second, 86399, @bas)
	EXEC sp_ZPosIslemleri @bas, @bit, @subeId
END
GO
IF OBJECT_ID(N'dbo.sp_Z', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_Z]
GO
CREATE PROCEDURE [dbo].[sp_Z]
	@subeId int, @bas datetime, @bit datetime, @sahte bit = 0
AS
BEGIN
	-- Z report totals of a period from the closed receipts (paid, nothing left): sales by place
	-- (counter, table, delivery) before discounts, discounts, complimentary value, receipt count and
	-- average, and the receipts still open. Z.ZCek scales the figures when sahte is set.
	DECLARE @F TABLE (FisNo int, Yer int, Tutar decimal(18, 4), Iskonto decimal(18, 4), Kapali bit, Kalan decimal(18, 4))
	INSERT INTO @F (FisNo, Yer, Tutar, Iskonto, Kapali, Kalan)
	SELECT T.FisNo,
		CASE isnull((SELECT s.Tip FROM frMasa m INNER JOIN frSalon s ON s.Id = m.SalonId WHERE m.Id = T.MasaId), 0) WHEN 1 THEN 1 WHEN 2 THEN 2 ELSE 0 END,
		T.Tutar,
		isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE FisNo = T.FisNo AND SubeId = @subeId AND Tutar > 0), 0),
		dbo.getFisKapali(T.FisNo, @subeId), dbo.getFisKalan(T.FisNo, @subeId)
	FROM (SELECT f.FisNo, max(isnull(f.MasaId, 0)) AS MasaId, sum(CASE WHEN f.Iptal = 0 THEN f.SatisFiyat * f.Miktar ELSE 0 END) AS Tutar
		FROM frFis f WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit GROUP BY f.FisNo) AS T

	DECLARE @Tezgah decimal(18, 4)
	DECLARE @Masa decimal(18, 4)
	DECLARE @Paket decimal(18, 4)
	DECLARE @Iskonto decimal(18, 4)
	DECLARE @FisSay int
	SET @Tezgah = isnull((SELECT sum(Tutar) FROM @F WHERE Kapali = 1 AND Yer = 0), 0)
	SET @Masa = isnull((SELECT sum(Tutar) FROM @F WHERE Kapali = 1 AND Yer = 1), 0)
	SET @Paket = isnull((SELECT sum(Tutar) FROM @F WHERE Kapali = 1 AND Yer = 2), 0)
	SET @Iskonto = isnull((SELECT sum(Iskonto) FROM @F WHERE Kapali = 1), 0)
	SET @FisSay = (SELECT count(FisNo) FROM @F WHERE Kapali = 1)

	SELECT @bas AS Bas, @bit AS Bit,
		CONVERT(nvarchar(10), @bas, 104) + ' ' + CONVERT(nvarchar(5), @bas, 108) AS strBas,
		CONVERT(nvarchar(10), @bit, 104) + ' ' + CONVERT(nvarchar(5), @bit, 108) AS strBit,
		@Tezgah AS Tezgah, @Masa AS Masa, @Paket AS Paket, @Tezgah + @Masa + @Paket AS Toplam, @Iskonto AS Iskonto,
		isnull((SELECT sum(f.Miktar * CASE WHEN f.MasaId > 0 THEN isnull(u.MasaFiyat, 0) ELSE isnull(u.TezgahFiyat, 0) END)
			FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId
			WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Ikram = 1 AND f.Iptal = 0), 0) AS IkramToplam,
		@FisSay AS FisSay,
		CASE WHEN @FisSay > 0 THEN (@Tezgah + @Masa + @Paket - @Iskonto) / @FisSay ELSE 0 END AS CiroFis,
		(SELECT count(FisNo) FROM @F WHERE Kalan > 0) AS AcikFisSayisi,
		isnull((SELECT sum(Kalan) FROM @F WHERE Kalan > 0), 0) AS AcikFisTutari
END
GO
IF OBJECT_ID(N'dbo.sp_ZGelir', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZGelir]
GO
CREATE PROCEDURE [dbo].[sp_ZGelir]
	@subeId int, @bas datetime, @bit datetime, @sahte bit = 0
AS
BEGIN
	-- Income of a period by payment type: the payments taken (not those put on an account, nor
	-- the rest closed as not to be paid, type 99).
	SELECT CASE WHEN o.OdemeTipiId = 0 THEN 'Nakit' ELSE isnull(c.Ad, N'Diğer') END AS Tip, sum(o.Tutar) AS Tutar, 0 AS Oran, '' AS strOran, 0 AS SiraNo
	FROM frOdeme o LEFT JOIN frCari c ON c.Id = o.OdemeTipiId
	WHERE o.SubeId = @subeId AND o.Tarih BETWEEN @bas AND @bit AND isnull(o.CariId, 0) = 0 AND o.OdemeTipiId <> 99
	GROUP BY CASE WHEN o.OdemeTipiId = 0 THEN 'Nakit' ELSE isnull(c.Ad, N'Diğer') END
END
GO
IF OBJECT_ID(N'dbo.sp_ZCariGelirler', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZCariGelirler]
GO
CREATE PROCEDURE [dbo].[sp_ZCariGelirler]
	@subeId int, @bas datetime, @bit datetime
AS
BEGIN
	-- Money taken into the till in a period: collections from accounts and the cashier's cash in.
	SELECT kh.Tarih, CASE WHEN kh.FisTipiId = 9 THEN N'Kasiyer Kasası' ELSE isnull(c.Ad, '') END AS CariAdi,
		CASE WHEN kh.OdemeTipiId = 0 THEN 'Nakit' ELSE 'Banka' END AS Tip, kh.Tutar, isnull(kh.Aciklama, '') AS Aciklama
	FROM frKasaHareket kh LEFT JOIN frCari c ON c.Id = kh.KaynakId
	WHERE kh.IsGiris = 1 AND kh.SubeId = @subeId AND kh.Tarih BETWEEN @bas AND @bit
		AND (kh.FisTipiId = 9 OR (kh.FisTipiId = 2 AND kh.KaynakId > 0))
	ORDER BY kh.Tarih
END
GO
IF OBJECT_ID(N'dbo.sp_ZMasraf', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZMasraf]
GO
CREATE PROCEDURE [dbo].[sp_ZMasraf]
	@subeId int, @bas datetime, @bit datetime
AS
BEGIN
	-- Expenses paid in a period, by expense type.
	SELECT kh.Tarih, CASE WHEN kh.OdemeTipiId = 0 THEN 'Nakit' ELSE 'Banka' END AS Tip, kh.Tutar,
		isnull(mt.MasrafTipi + ' ', '') + isnull(kh.Aciklama, '') AS Aciklama
	FROM frKasaHareket kh LEFT JOIN frMasrafTipi mt ON mt.Id = kh.KaynakId
	WHERE kh.FisTipiId = 1 AND kh.IsGiris = 0 AND kh.SubeId = @subeId AND kh.Tarih BETWEEN @bas AND @bit
	ORDER BY kh.Tarih
END
GO
IF OBJECT_ID(N'dbo.sp_ZUrunSatislar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZUrunSatislar]
GO
CREATE PROCEDURE [dbo].[sp_ZUrunSatislar]
	@subeId int, @bas datetime, @bit datetime
AS
BEGIN
	-- Products sold on the closed receipts of a period (complimentary and cancelled lines left out).
	SELECT u.UrunAdi, sum(f.Miktar) AS Miktar, '' AS strMiktar, sum(f.SatisFiyat * f.Miktar) AS Tutar
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Iptal = 0 AND f.Ikram = 0 AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY u.UrunAdi
END
GO
IF OBJECT_ID(N'dbo.sp_ZGarson', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZGarson]
GO
CREATE PROCEDURE [dbo].[sp_ZGarson]
	@subeId int, @bas datetime, @bit datetime
AS
BEGIN
	-- Sales of the closed receipts of a period by waiter (lines with no waiter: the counter).
	SELECT isnull(k.Ad, 'TEZGAH') AS Garson, sum(f.SatisFiyat * f.Miktar) AS Tutar, 0 AS Oran, '' AS strOran
	FROM frFis f LEFT JOIN frKullanici k ON k.Id = f.GarsonId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Iptal = 0 AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY isnull(k.Ad, 'TEZGAH')
END
GO
IF OBJECT_ID(N'dbo.sp_ZKategoriCirolar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZKategoriCirolar]
GO
CREATE PROCEDURE [dbo].[sp_ZKategoriCirolar]
	@subeId int, @bas datetime, @bit datetime
AS
BEGIN
	-- Sales of the closed receipts of a period by category.
	SELECT k.Id, k.Kategori, sum(f.Miktar) AS Miktar, sum(f.SatisFiyat * f.Miktar) AS Tutar, 0 AS Oran, '' AS strOran
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId INNER JOIN frKategori k ON k.Id = u.KategoriId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Iptal = 0 AND f.Ikram = 0 AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY k.Id, k.Kategori
	ORDER BY sum(f.SatisFiyat * f.Miktar) DESC
END
GO
IF OBJECT_ID(N'dbo.sp_ZAltKategoriCirolar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZAltKategoriCirolar]
GO
CREATE PROCEDURE [dbo].[sp_ZAltKategoriCirolar]
	@bas datetime, @bit datetime, @subeId int, @katId int
AS
BEGIN
	-- Sales of the closed receipts of a period by the sub-categories of one category.
	SELECT isnull(a.AltKategori, '') AS AltKategori, sum(f.Miktar) AS Miktar, sum(f.SatisFiyat * f.Miktar) AS Tutar
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId LEFT JOIN frAltKategori a ON a.Id = u.AltKategoriId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Iptal = 0 AND f.Ikram = 0 AND u.KategoriId = @katId
		AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY isnull(a.AltKategori, '')
END
GO
IF OBJECT_ID(N'dbo.sp_ZIptalIkram', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZIptalIkram]
GO
CREATE PROCEDURE [dbo].[sp_ZIptalIkram]
	@subeId int, @bas datetime, @bit datetime
AS
BEGIN
	-- Cancelled lines (at their price) and complimentary lines (at the product's price) of a period.
	SELECT f.Tarih, 'IPTAL' AS Tip, u.UrunAdi, f.Miktar, f.SatisFiyat * f.Miktar AS Tutar, isnull(f.Aciklama, '') AS Aciklama
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Iptal = 1
	UNION ALL
	SELECT f.Tarih, 'IKRAM', u.UrunAdi, f.Miktar, f.Miktar * CASE WHEN f.MasaId > 0 THEN isnull(u.MasaFiyat, 0) ELSE isnull(u.TezgahFiyat, 0) END, isnull(f.Aciklama, '')
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @bas AND @bit AND f.Ikram = 1 AND f.Iptal = 0
END
GO
IF OBJECT_ID(N'dbo.sp_ZAcikHesapSatislar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZAcikHesapSatislar]
GO
CREATE PROCEDURE [dbo].[sp_ZAcikHesapSatislar]
	@subeId int, @bas datetime, @bit datetime
AS
BEGIN
	-- Sales put on an account in a period.
	SELECT o.Tarih, c.Ad AS CariAdi, o.Tutar
	FROM frOdeme o INNER JOIN frCari c ON c.Id = o.CariId
	WHERE o.SubeId = @subeId AND o.Tarih BETWEEN @bas AND @bit AND o.CariId > 0
	ORDER BY o.Tarih
END
GO
IF OBJECT_ID(N'dbo.sp_SatisOdemeYeriTpl', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_SatisOdemeYeriTpl]
GO
CREATE PROCEDURE [dbo].[sp_SatisOdemeYeriTpl]
	@k1 datetime, @k2 datetime, @subeId int, @yerid int
AS
BEGIN
	-- Sales before discounts of the closed receipts of a period at one place: 0 counter, 1 table, 2 delivery.
	SELECT isnull(sum(f.SatisFiyat * f.Miktar), 0)
	FROM frFis f
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 0 AND dbo.getFisKapali(f.FisNo, @subeId) = 1
		AND CASE isnull((SELECT s.Tip FROM frMasa m INNER JOIN frSalon s ON s.Id = m.SalonId WHERE m.Id = f.MasaId), 0) WHEN 1 THEN 1 WHEN 2 THEN 2 ELSE 0 END = @yerid
END
GO
IF OBJECT_ID(N'dbo.sp_IlaveTutar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_IlaveTutar]
GO
CREATE PROCEDURE [dbo].[sp_IlaveTutar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Price effect of the extras on the sold lines of a period: per-unit extras times the quantity,
	-- fixed (Sabit) ones once; added (Arti) and removed (Eksi) apart.
	SELECT fi.FisId, f.SatisFiyat, fi.IlaveId,
		CASE WHEN i.Arti = 1 AND i.Sabit = 0 THEN isnull(i.Fiyat, 0) * f.Miktar ELSE 0 END AS IlaveEkleFiyat,
		CASE WHEN i.Eksi = 1 AND i.Sabit = 0 THEN isnull(i.Fiyat, 0) * f.Miktar ELSE 0 END AS IlaveCikarFiyat,
		CASE WHEN i.Arti = 1 AND i.Sabit = 1 THEN isnull(i.Fiyat, 0) ELSE 0 END AS IlaveSabitEkleFiyat,
		CASE WHEN i.Eksi = 1 AND i.Sabit = 1 THEN isnull(i.Fiyat, 0) ELSE 0 END AS IlaveSabitCikarFiyat
	FROM frFisIlave fi INNER JOIN frFis f ON f.Id = fi.FisId INNER JOIN frIlave i ON i.Id = fi.IlaveId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 0 AND f.Ikram = 0 AND isnull(i.Fiyat, 0) > 0
		AND dbo.getFisKapali(f.FisNo, @subeId) = 1
END
GO
IF OBJECT_ID(N'dbo.sp_ZDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ZDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_ZDetaylar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Counts and amounts of a period: closed table / delivery receipts, complimentary and cancelled
	-- lines, percentage and amount discounts. The open tables and credit total are added in C#.
	DECLARE @F TABLE (FisNo int, Yer int)
	INSERT INTO @F (FisNo, Yer)
	SELECT T.FisNo, isnull((SELECT s.Tip FROM frMasa m INNER JOIN frSalon s ON s.Id = m.SalonId WHERE m.Id = T.MasaId), 0)
	FROM (SELECT f.FisNo, max(isnull(f.MasaId, 0)) AS MasaId FROM frFis f
		WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 GROUP BY f.FisNo) AS T
	WHERE dbo.getFisKapali(T.FisNo, @subeId) = 1

	SELECT (SELECT count(FisNo) FROM @F WHERE Yer = 1) AS MasaSayi,
		(SELECT count(FisNo) FROM @F WHERE Yer = 2) AS PaketSayi,
		(SELECT count(Id) FROM frFis WHERE SubeId = @subeId AND Tarih BETWEEN @k1 AND @k2 AND Ikram = 1 AND Iptal = 0) AS IkramSayi,
		(SELECT count(Id) FROM frFis WHERE SubeId = @subeId AND Tarih BETWEEN @k1 AND @k2 AND Iptal = 1) AS IptalSayi,
		isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE SubeId = @subeId AND Yuzde = 1 AND Tutar > 0 AND FisNo IN (SELECT FisNo FROM @F)), 0) AS YuzdeIsk,
		isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE SubeId = @subeId AND Yuzde = 0 AND Tutar > 0 AND FisNo IN (SELECT FisNo FROM @F)), 0) AS TutarIsk,
		isnull((SELECT sum(f.Miktar * CASE WHEN f.MasaId > 0 THEN isnull(u.MasaFiyat, 0) ELSE isnull(u.TezgahFiyat, 0) END)
			FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId
			WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Ikram = 1 AND f.Iptal = 0), 0) AS IkramTutar,
		isnull((SELECT sum(SatisFiyat * Miktar) FROM frFis WHERE SubeId = @subeId AND Tarih BETWEEN @k1 AND @k2 AND Iptal = 1), 0) AS IptalTutar,
		0 AS AcikMasaPaket, 0 AS AcikMasaPaketTutar, 0 AS VeresiyeToplam, 0 AS CariTransferToplam
END
GO
IF OBJECT_ID(N'dbo.sp_KategoriCiroDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_KategoriCiroDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_KategoriCiroDetaylar]
	@k1 datetime, @k2 datetime, @subeId int, @tip nvarchar(50)
AS
BEGIN
	-- Sales of the closed receipts of a period by category (tip 'kateg'; other values: by sub-category).
	SELECT CASE WHEN @tip = 'kateg' THEN k.Kategori ELSE isnull(a.AltKategori, '') END AS Kategori,
		sum(f.SatisFiyat * f.Miktar) AS Tutar, 0 AS Yuzde, min(isnull(k.SiraNo, 0)) AS SiraNo
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId INNER JOIN frKategori k ON k.Id = u.KategoriId
		LEFT JOIN frAltKategori a ON a.Id = u.AltKategoriId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 0 AND f.Ikram = 0 AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY CASE WHEN @tip = 'kateg' THEN k.Kategori ELSE isnull(a.AltKategori, '') END
END
GO
IF OBJECT_ID(N'dbo.sp_AltKategoriCiroDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_AltKategoriCiroDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_AltKategoriCiroDetaylar]
	@k1 datetime, @k2 datetime, @subeId int, @katId int
AS
BEGIN
	-- Sales of the closed receipts of a period by the sub-categories of one category, with their share.
	DECLARE @Toplam decimal(18, 4)
	SET @Toplam = isnull((SELECT sum(f.SatisFiyat * f.Miktar) FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId
		WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 0 AND f.Ikram = 0 AND u.KategoriId = @katId
		AND dbo.getFisKapali(f.FisNo, @subeId) = 1), 0)
	SELECT isnull(a.AltKategori, '') AS Kategori, sum(f.SatisFiyat * f.Miktar) AS Tutar,
		CASE WHEN @Toplam > 0 THEN sum(f.SatisFiyat * f.Miktar) * 100 / @Toplam ELSE 0 END AS Yuzde
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId LEFT JOIN frAltKategori a ON a.Id = u.AltKategoriId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 0 AND f.Ikram = 0 AND u.KategoriId = @katId
		AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY isnull(a.AltKategori, '')
END
GO
IF OBJECT_ID(N'dbo.sp_rprodemeTipleriCirolar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_rprodemeTipleriCirolar]
GO
CREATE PROCEDURE [dbo].[sp_rprodemeTipleriCirolar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Card (non-cash) payments of a period by payment type; CariId is the payment account.
	SELECT c.Ad AS OdemeTipi, sum(o.Tutar) AS Tutar, o.OdemeTipiId AS CariId, min(isnull(c.SiraNo, 0)) AS SiraNo
	FROM frOdeme o INNER JOIN frCari c ON c.Id = o.OdemeTipiId
	WHERE o.SubeId = @subeId AND o.Tarih BETWEEN @k1 AND @k2 AND o.OdemeTipiId > 0 AND o.OdemeTipiId <> 99 AND isnull(o.CariId, 0) = 0
	GROUP BY c.Ad, o.OdemeTipiId
END
GO
IF OBJECT_ID(N'dbo.sp_rprVeresiyeDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_rprVeresiyeDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_rprVeresiyeDetaylar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Sales put on customer accounts in a period, by account (branches left out).
	SELECT c.Ad AS CariAdi, sum(o.Tutar) AS Tutar
	FROM frOdeme o INNER JOIN frCari c ON c.Id = o.CariId
	WHERE o.SubeId = @subeId AND o.Tarih BETWEEN @k1 AND @k2 AND o.CariId > 0 AND c.Tip <> 7
	GROUP BY c.Ad
END
GO
IF OBJECT_ID(N'dbo.sp_rprTransferDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_rprTransferDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_rprTransferDetaylar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Sales transferred to other branches' accounts in a period, by branch.
	SELECT c.Ad AS CariAdi, sum(o.Tutar) AS Tutar
	FROM frOdeme o INNER JOIN frCari c ON c.Id = o.CariId
	WHERE o.SubeId = @subeId AND o.Tarih BETWEEN @k1 AND @k2 AND o.CariId > 0 AND c.Tip = 7
	GROUP BY c.Ad
END
GO
IF OBJECT_ID(N'dbo.sp_rprCariTransferDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_rprCariTransferDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_rprCariTransferDetaylar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Receipt lines sent to accounts in a period, by account.
	SELECT c.Ad AS CariAdi, sum(f.SatisFiyat * f.Miktar) AS Tutar
	FROM frFis f INNER JOIN frCari c ON c.Id = f.CariId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.CariId > 0 AND f.Iptal = 0
	GROUP BY c.Ad
END
GO
IF OBJECT_ID(N'dbo.sp_rprIptalDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_rprIptalDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_rprIptalDetaylar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Cancelled lines of a period with their amount, reason and waiter.
	SELECT u.UrunAdi, f.SatisFiyat * f.Miktar AS Fiyat, isnull(f.Aciklama, '') AS Aciklama, isnull(k.Ad, '') AS Kullanici
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId LEFT JOIN frKullanici k ON k.Id = f.GarsonId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 1
	ORDER BY f.Tarih
END
GO
IF OBJECT_ID(N'dbo.sp_rprIkramDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_rprIkramDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_rprIkramDetaylar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Complimentary lines of a period valued at the product's price, with their note and waiter.
	SELECT u.UrunAdi, f.Miktar * CASE WHEN f.MasaId > 0 THEN isnull(u.MasaFiyat, 0) ELSE isnull(u.TezgahFiyat, 0) END AS Fiyat,
		isnull(f.Aciklama, '') AS Aciklama, isnull(k.Ad, '') AS Kullanici
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId LEFT JOIN frKullanici k ON k.Id = f.GarsonId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Ikram = 1 AND f.Iptal = 0
	ORDER BY f.Tarih
END
GO
IF OBJECT_ID(N'dbo.sp_rprGarsonDetaylar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_rprGarsonDetaylar]
GO
CREATE PROCEDURE [dbo].[sp_rprGarsonDetaylar]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Closed receipts of a period by waiter: how many and their sales.
	SELECT isnull(k.Ad, 'TEZGAH') AS Garson, count(DISTINCT f.FisNo) AS Sayi, sum(f.SatisFiyat * f.Miktar) AS Tutar, 0 AS SiraNo
	FROM frFis f LEFT JOIN frKullanici k ON k.Id = f.GarsonId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 0 AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY isnull(k.Ad, 'TEZGAH')
END
GO
IF OBJECT_ID(N'dbo.sp_UrunSatisDetay', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_UrunSatisDetay]
GO
CREATE PROCEDURE [dbo].[sp_UrunSatisDetay]
	@k1 datetime, @k2 datetime, @subeId int
AS
BEGIN
	-- Products sold on the closed receipts of a period with their unit.
	SELECT u.UrunAdi, sum(f.Miktar) AS Miktar, sum(f.SatisFiyat * f.Miktar) AS Tutar, isnull(b.Birim, '') AS Birim,
		sum(f.SatisFiyat * f.Miktar) AS NetTutar
	FROM frFis f INNER JOIN frUrun u ON u.Id = f.UrunId LEFT JOIN frBirim b ON b.Id = u.BirimId
	WHERE f.SubeId = @subeId AND f.Tarih BETWEEN @k1 AND @k2 AND f.Iptal = 0 AND f.Ikram = 0 AND dbo.getFisKapali(f.FisNo, @subeId) = 1
	GROUP BY u.UrunAdi, isnull(b.Birim, '')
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
		isnull((SELECT sum(o.Tutar) FROM frOdeme o WHERE o.FisNo = f.FisNo AND o.SubeId = f.SubeId), 0) AS Odenen,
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
-- Tables, held receipts and delivery orders: the open-receipt view and the procedures that read it.
IF OBJECT_ID(N'dbo.vwAcikFisler', N'V') IS NOT NULL DROP VIEW [dbo].[vwAcikFisler]
GO
CREATE VIEW [dbo].[vwAcikFisler]
AS
	-- Open receipts: one row per receipt of its uncancelled lines whose total (lines plus the
	-- priced extras that add to them) less discounts and payments is still owed, or that has no
	-- payment yet. MasaId is the table (or held / delivery slot) the receipt sits on.
	SELECT T.* FROM (
		SELECT f.FisNo, f.SubeId, max(f.MasaId) AS MasaId, min(f.Id) AS FisId, min(f.Tarih) AS Acilis,
			max(f.GarsonId) AS GarsonId, max(f.CariId) AS CariId,
			sum(f.Miktar * f.SatisFiyat) + isnull((SELECT sum(i.Fiyat * g.Miktar) FROM frFisIlave fi
				INNER JOIN frIlave i ON i.Id = fi.IlaveId INNER JOIN frFis g ON g.Id = fi.FisId
				WHERE g.FisNo = f.FisNo AND g.SubeId = f.SubeId AND isnull(g.Iptal, 0) = 0 AND isnull(g.Ikram, 0) = 0
				AND i.Arti = 1 AND i.Fiyat > 0), 0) AS Tutar,
			isnull((SELECT sum(Tutar) FROM frFisIskonto WHERE FisNo = f.FisNo AND SubeId = f.SubeId), 0) AS Isk,
			isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = f.FisNo AND SubeId = f.SubeId), 0) AS Odenen,
			(SELECT count(Id) FROM frOdeme WHERE FisNo = f.FisNo AND SubeId = f.SubeId) AS OdemeSayisi
		FROM frFis f WHERE f.FisNo > 0 AND isnull(f.Iptal, 0) = 0
		GROUP BY f.FisNo, f.SubeId) AS T
	WHERE T.Tutar - T.Isk - T.Odenen > 0 OR T.OdemeSayisi = 0
GO
IF OBJECT_ID(N'dbo.SP_GetSalonlar', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_GetSalonlar]
GO
CREATE PROCEDURE [dbo].[SP_GetSalonlar]
	@tip int = NULL, @subeId int = NULL, @fiyatTipi int = NULL, @salId int = NULL, @sube int = NULL
AS
BEGIN
	-- Halls of one type (1 tables, 2 delivery, 3 held) of a branch, in order. The callers name the
	-- type tip, fiyatTipi or salId and the branch subeId or sube.
	SET NOCOUNT ON
	SET @tip = isnull(@tip, isnull(@fiyatTipi, @salId))
	SET @subeId = isnull(@subeId, @sube)
	SELECT s.*, (CASE WHEN s.Tip = 1 THEN 'Masa' WHEN s.Tip = 2 THEN 'Paket' WHEN s.Tip = 3 THEN 'Beklet' END) AS TipAciklama
	FROM frSalon s WHERE (@tip IS NULL OR s.Tip = @tip) AND (@subeId IS NULL OR s.SubeId = @subeId)
	ORDER BY s.SiraNo, s.Id
END
GO
IF OBJECT_ID(N'dbo.sp_GetMasalarYeni', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_GetMasalarYeni]
GO
CREATE PROCEDURE [dbo].[sp_GetMasalarYeni]
	@SalonId int = NULL, @SubeId int = NULL, @slnId int = NULL, @sbeId int = NULL
AS
BEGIN
	-- The active tables of a hall, each with its open receipt (number, total after discount, paid,
	-- opening time, waiter, bill printed); a table with no open receipt comes once with FisNo 0.
	-- The callers name the hall SalonId or slnId and the branch SubeId or sbeId.
	SET NOCOUNT ON
	SET @SalonId = isnull(@SalonId, @slnId)
	SET @SubeId = isnull(@SubeId, @sbeId)
	SELECT m.*, s.Salon AS SalonAdi, isnull(y.YaziciAdi, '') AS YaziciAdi,
		isnull(a.FisNo, 0) AS FisNo, isnull(a.FisId, 0) AS FisId, isnull(a.Tutar - a.Isk, 0) AS FisTutar,
		isnull(a.Odenen, 0) AS Odenen, a.Acilis AS FisAcilisZamani,
		isnull((SELECT TOP(1) Ad FROM frKullanici WHERE Id = a.GarsonId), '') AS Garson,
		(CASE WHEN EXISTS (SELECT Id FROM frFisAdisyon WHERE FisNo = a.FisNo) THEN 1 ELSE 0 END) AS AdisyonBasildiMi
	FROM frMasa m INNER JOIN frSalon s ON s.Id = m.SalonId
	LEFT JOIN frYazici y ON y.Id = m.YaziciId
	LEFT JOIN vwAcikFisler a ON a.MasaId = m.Id AND a.SubeId = @SubeId
	WHERE m.SalonId = @SalonId AND m.SubeId = @SubeId AND isnull(m.Aktif, 1) = 1
	ORDER BY m.Id, a.FisNo
END
GO
IF OBJECT_ID(N'dbo.sp_GetMukerrerMasaKontrol', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_GetMukerrerMasaKontrol]
GO
CREATE PROCEDURE [dbo].[sp_GetMukerrerMasaKontrol]
	@SalonId int, @SubeId int
AS
BEGIN
	-- Every open receipt on the tables of a hall, oldest first, so a table holding two shows twice.
	SET NOCOUNT ON
	SELECT a.FisId AS Id, m.Masa, a.FisNo, m.Id AS MasaId, a.Tutar - a.Isk AS Tutar, a.Odenen
	FROM vwAcikFisler a INNER JOIN frMasa m ON m.Id = a.MasaId
	WHERE m.SalonId = @SalonId AND a.SubeId = @SubeId
	ORDER BY m.Id, a.FisNo
END
GO
IF OBJECT_ID(N'dbo.sp_FisiBeklet', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_FisiBeklet]
GO
CREATE PROCEDURE [dbo].[sp_FisiBeklet]
	@FisNo int, @CariId int, @Plasiyer nvarchar(250), @SubeId int
AS
BEGIN
	-- Holds a receipt: its lines move to a slot of the branch's held hall (Tip 3) that holds no
	-- other open receipt (a new slot when none is free); the slot's name carries the salesperson.
	SET NOCOUNT ON
	DECLARE @SalonId int
	DECLARE @MasaId int
	SELECT TOP(1) @SalonId = Id FROM frSalon WHERE Tip = 3 AND SubeId = @SubeId ORDER BY Id
	IF @SalonId IS NULL
	BEGIN
		INSERT INTO frSalon (Salon, Tip, SiraNo, SubeId, Gon) VALUES (N'BEKLET', 3, 3, @SubeId, 0)
		SET @SalonId = SCOPE_IDENTITY()
	END
	SELECT TOP(1) @MasaId = m.Id FROM frMasa m WHERE m.SalonId = @SalonId
		AND NOT EXISTS (SELECT FisNo FROM vwAcikFisler a WHERE a.MasaId = m.Id AND a.SubeId = @SubeId AND a.FisNo <> @FisNo)
		ORDER BY m.Id
	IF @MasaId IS NULL
	BEGIN
		INSERT INTO frMasa (Masa, SalonId, Genislik, Yukseklik, SubeId, Gon, Aktif, GeciciAd, Kilitli, DurumId, YaziciId)
			VALUES (N'BEKLET', @SalonId, 0, 0, @SubeId, 0, 1, @Plasiyer, 0, 0, 0)
		SET @MasaId = SCOPE_IDENTITY()
	END
	ELSE
		UPDATE frMasa SET GeciciAd = @Plasiyer WHERE Id = @MasaId
	UPDATE frFis SET MasaId = @MasaId WHERE FisNo = @FisNo AND SubeId = @SubeId
	IF @CariId > 0
		UPDATE frFis SET CariId = @CariId WHERE FisNo = @FisNo AND SubeId = @SubeId
END
GO
IF OBJECT_ID(N'dbo.SP_BekletPaketDoldur', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_BekletPaketDoldur]
GO
CREATE PROCEDURE [dbo].[SP_BekletPaketDoldur]
	@Tip int, @SubeId int
AS
BEGIN
	-- The open receipts sitting in the halls of one type (3 held, 2 delivery), one row each; Garson
	-- is the slot's name (the salesperson of a held receipt).
	SET NOCOUNT ON
	SELECT m.*, s.Salon AS SalonAdi, a.FisNo, a.FisId, a.Tutar - a.Isk AS FisTutar, a.Odenen,
		a.Acilis AS FisAcilisZamani, isnull(m.GeciciAd, '') AS Garson
	FROM vwAcikFisler a INNER JOIN frMasa m ON m.Id = a.MasaId INNER JOIN frSalon s ON s.Id = m.SalonId
	WHERE s.Tip = @Tip AND a.SubeId = @SubeId AND m.SubeId = @SubeId
	ORDER BY a.FisNo
END
GO
IF OBJECT_ID(N'dbo.SP_PaketFisDoldur', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_PaketFisDoldur]
GO
CREATE PROCEDURE [dbo].[SP_PaketFisDoldur]
	@MasaId int, @SubeId int
AS
BEGIN
	-- Delivery orders of a courier (all couriers for 0): those whose receipt is still open and
	-- those due from today on, with the customer, the paid amount and the delivery slot.
	SET NOCOUNT ON
	DECLARE @Bugun datetime
	SET @Bugun = CAST(CAST(GETDATE() AS date) AS datetime)
	SELECT pf.*, isnull(c.Ad, '') AS Musteri, isnull(g.GonderimSaat, '') AS strGonderimSaat, pf.GonderimTarihi AS Tarih,
		isnull((SELECT sum(Tutar) FROM frOdeme WHERE FisNo = pf.FisNo AND SubeId = pf.SubeId AND pf.FisNo > 0), 0) AS Odeme
	FROM frPaketFis pf LEFT JOIN frCari c ON c.Id = pf.CariId LEFT JOIN frGonderimSaat g ON g.Id = pf.GonderimSaatId
	WHERE pf.SubeId = @SubeId AND (@MasaId = 0 OR pf.PaketciId = @MasaId)
		AND (pf.GonderimTarihi >= @Bugun OR EXISTS (SELECT FisNo FROM vwAcikFisler WHERE FisNo = pf.FisNo AND SubeId = pf.SubeId))
	ORDER BY pf.GonderimTarihi, pf.Id
END
GO
IF OBJECT_ID(N'dbo.SP_EklePaketFis', N'P') IS NOT NULL DROP PROCEDURE [dbo].[SP_EklePaketFis]
GO
CREATE PROCEDURE [dbo].[SP_EklePaketFis]
	@SiparisNot nvarchar(MAX), @CariId int, @OdemeTipiId int, @PaketciId int, @SubeId int,
	@GonderimSaatId int, @GonderimTarihi datetime, @GelAl bit, @Gonderildi bit
AS
BEGIN
	-- A new delivery order; its receipt number is written when the sale is confirmed.
	SET NOCOUNT ON
	INSERT INTO frPaketFis (FisNo, SiparisNot, CariId, OdemeTipiId, PaketciId, SubeId, Gon, GonderimSaatId, GonderimTarihi, GelAl, Gonderildi, Yazdirildi)
		VALUES (0, @SiparisNot, @CariId, @OdemeTipiId, @PaketciId, @SubeId, 0, @GonderimSaatId, @GonderimTarihi, @GelAl, @Gonderildi, 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
IF OBJECT_ID(N'dbo.sp_MutfakSiparisleri', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_MutfakSiparisleri]
GO
CREATE PROCEDURE [dbo].[sp_MutfakSiparisleri]
	@yazdirmaYeri nvarchar(250), @subeId int
AS
BEGIN
	-- The lines of the open receipts that go to one kitchen printer (all printers when empty),
	-- oldest first, cancelled ones flagged.
	SET NOCOUNT ON
	SELECT f.Id AS FisId, f.Tarih AS Saat, f.FisNo, isnull(m.Masa, '') AS Masa, u.UrunAdi, f.Miktar,
		isnull(b.Birim, '') AS Birim, isnull(k.Ad, '') AS GarsonAdi, isnull(f.Aciklama, '') AS Aciklama, f.Iptal,
		(CASE WHEN EXISTS (SELECT Id FROM frFisIlave WHERE FisId = f.Id) THEN 1 ELSE 0 END) AS Ilaveli
	FROM frFis f INNER JOIN vwAcikFisler a ON a.FisNo = f.FisNo AND a.SubeId = f.SubeId
	INNER JOIN frUrun u ON u.Id = f.UrunId LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frYazici y ON y.Id = u.YaziciId LEFT JOIN frMasa m ON m.Id = f.MasaId
	LEFT JOIN frKullanici k ON k.Id = f.GarsonId
	WHERE f.SubeId = @subeId AND (isnull(@yazdirmaYeri, '') = '' OR y.YaziciAdi = @yazdirmaYeri)
	ORDER BY f.Tarih, f.Id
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
IF OBJECT_ID(N'dbo.sp_ListUrun', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListUrun]
GO
CREATE PROCEDURE [dbo].[sp_ListUrun] @UrunModuleTip int, @ApTip int
AS
BEGIN
	SET NOCOUNT ON
	-- Products (@UrunModuleTip 1) or materials (2), 0 both; @ApTip 1 active, 2 passive, 0 all.
	-- Stock as SP_ListeleUrun counts it.
	SELECT u.*, b.Birim, k.Kategori, a.AltKategori, kd.Oran AS KdvOran, y.YaziciAdi AS Yazici, d.DepoAdi AS SatisDepo,
		(SELECT count(Id) FROM frReceteDetay WHERE OrjUrunId = u.Id) AS ReceteSayisi,
		isnull((SELECT sum(CASE WHEN f.Tip = 1 THEN fd.Miktar ELSE -fd.Miktar END) FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId WHERE fd.UrunId = u.Id), 0)
		- isnull((SELECT sum(s.Miktar) FROM frFis s WHERE s.UrunId = u.Id AND s.Iptal = 0), 0) AS Stok
	FROM frUrun u
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	LEFT JOIN frAltKategori a ON a.Id = u.AltKategoriId
	LEFT JOIN frKdv kd ON kd.Id = u.KdvId
	LEFT JOIN frYazici y ON y.Id = u.YaziciId
	LEFT JOIN frDepo d ON d.Id = u.SatisDepoId
	WHERE (@UrunModuleTip = 0 OR u.Tipi = @UrunModuleTip)
	AND (@ApTip = 0 OR (@ApTip = 1 AND u.Aktif = 1) OR (@ApTip = 2 AND u.Aktif = 0))
	ORDER BY u.UrunAdi
END
GO
IF OBJECT_ID(N'dbo.sp_ListBarkodAll', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListBarkodAll]
GO
CREATE PROCEDURE [dbo].[sp_ListBarkodAll] @umTip int, @apTip int
AS
BEGIN
	SET NOCOUNT ON
	-- One row for each barcode of a product (a product without one once, with an empty barcode);
	-- @umTip and @apTip as in sp_ListUrun.
	SELECT u.Id, u.UrunAdi, b.Birim, k.Kategori, isnull(br.Barkod, '') AS Barkod, u.TezgahFiyat,
		isnull((SELECT sum(CASE WHEN f.Tip = 1 THEN fd.Miktar ELSE -fd.Miktar END) FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId WHERE fd.UrunId = u.Id), 0)
		- isnull((SELECT sum(s.Miktar) FROM frFis s WHERE s.UrunId = u.Id AND s.Iptal = 0), 0) AS Stok
	FROM frUrun u
	LEFT JOIN frBarkod br ON br.UrunId = u.Id
	LEFT JOIN frBirim b ON b.Id = u.BirimId
	LEFT JOIN frKategori k ON k.Id = u.KategoriId
	WHERE (@umTip = 0 OR u.Tipi = @umTip)
	AND (@apTip = 0 OR (@apTip = 1 AND u.Aktif = 1) OR (@apTip = 2 AND u.Aktif = 0))
	ORDER BY u.UrunAdi
END
GO
IF OBJECT_ID(N'dbo.sp_ListReceteDetay', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListReceteDetay]
GO
CREATE PROCEDURE [dbo].[sp_ListReceteDetay] @OrjUrunId int, @SubeId int, @MasaId int = 0, @Tarih datetime
AS
BEGIN
	SET NOCOUNT ON
	-- The recipe lines of a product with each ingredient's last purchase price in the branch up to
	-- @Tarih (the price dbo.getMaliyet costs the line with).
	SELECT rd.Id, rd.OrjUrunId, rd.OrjBirimId, rd.OrjMiktar, rd.KullanilanUrunId, rd.KullanilanBirimId, rd.KullanilanMiktar,
		m.UrunAdi AS Malzeme, mb.Birim, o.UrunAdi AS OrjUrun, ob.Birim AS OrjBirim, m.OzelFiyat1,
		isnull((SELECT TOP(1) fd.Fiyat FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId
			WHERE fd.UrunId = rd.KullanilanUrunId AND f.Tip = 1 AND f.SubeId = @SubeId AND f.Tarih <= @Tarih
			AND fd.Fiyat > 0 AND fd.Miktar > 0 ORDER BY f.Tarih DESC, fd.Id DESC), 0) AS SonAlis
	FROM frReceteDetay rd
	LEFT JOIN frUrun m ON m.Id = rd.KullanilanUrunId
	LEFT JOIN frBirim mb ON mb.Id = rd.KullanilanBirimId
	LEFT JOIN frUrun o ON o.Id = rd.OrjUrunId
	LEFT JOIN frBirim ob ON ob.Id = rd.OrjBirimId
	WHERE rd.OrjUrunId = @OrjUrunId
	ORDER BY rd.Id
END
GO
IF OBJECT_ID(N'dbo.sp_SonAlisBulForFatura', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_SonAlisBulForFatura]
GO
CREATE PROCEDURE [dbo].[sp_SonAlisBulForFatura] @P1 int, @P2 int
AS
BEGIN
	SET NOCOUNT ON
	-- The purchase invoice lines of product @P1 in branch @P2, oldest first: the caller takes the
	-- last row as the last purchase price.
	SELECT fd.*, u.UrunAdi, b.Birim, f.KdvDahil, fd.Miktar * fd.Fiyat AS Toplam FROM frFaturaDetay fd
	INNER JOIN frFatura f ON f.Id = fd.FaturaId
	LEFT JOIN frUrun u ON u.Id = fd.UrunId
	LEFT JOIN frBirim b ON b.Id = fd.BirimId
	WHERE fd.UrunId = @P1 AND f.SubeId = @P2 AND f.Tip = 1 AND fd.Fiyat > 0 AND fd.Miktar > 0
	ORDER BY f.Tarih, fd.Id
END
GO
IF OBJECT_ID(N'dbo.sp_ListMaliyet', N'P') IS NOT NULL DROP PROCEDURE [dbo].[sp_ListMaliyet]
GO
CREATE PROCEDURE [dbo].[sp_ListMaliyet] @Aktiflik int, @UrunModuleTip int, @SubeId int, @StokModuleTip int = 0
AS
BEGIN
	SET NOCOUNT ON
	-- Prices and cost of each product: the purchase price is OzelFiyat1, the cost the last purchase
	-- price in the branch (the caller costs a product without one from its recipe).
	-- @Aktiflik and @UrunModuleTip as in sp_ListUrun.
	SELECT T.*, T.SonAlis AS Maliyet, T.SonAlis AS NetMaliyet FROM (
		SELECT u.Id, u.UrunAdi, k.Kategori, u.TezgahFiyat, u.MasaFiyat, u.PaketFiyat, u.OzelFiyat1 AS AlisFiyati, u.OzelFiyat2, u.OzelFiyat3,
			u.EkFiyat1, u.EkFiyat2, u.EkFiyat3, u.EkFiyat4, u.EkFiyat5, u.EkFiyat6,
			isnull((SELECT TOP(1) fd.Fiyat FROM frFaturaDetay fd INNER JOIN frFatura f ON f.Id = fd.FaturaId
				WHERE fd.UrunId = u.Id AND f.Tip = 1 AND f.SubeId = @SubeId AND fd.Fiyat > 0 AND fd.Miktar > 0
				ORDER BY f.Tarih DESC, fd.Id DESC), 0) AS SonAlis
		FROM frUrun u
		LEFT JOIN frKategori k ON k.Id = u.KategoriId
		WHERE (@UrunModuleTip = 0 OR u.Tipi = @UrunModuleTip)
		AND (@Aktiflik = 0 OR (@Aktiflik = 1 AND u.Aktif = 1) OR (@Aktiflik = 2 AND u.Aktif = 0))) AS T
	ORDER BY T.UrunAdi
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
