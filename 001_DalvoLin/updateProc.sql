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
