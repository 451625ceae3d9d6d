-- Run by "Update Data" only when the CariTriggerKullanma setting is on. Each trigger refreshes the
-- frListCari rows (CariId, SubeId) of the accounts its rows touch the way VT.CariListYenileTek does:
-- Bakiye from dbo.getCariBakiye from 1992-01-01 on, BorcBakiye the positive and AlacakBakiye the negative balance.
IF OBJECT_ID(N'dbo.trg_ListCari_frFis_Insert', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frFis_Insert]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frFis_Insert] ON [dbo].[frFis] AFTER INSERT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frFis_Update', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frFis_Update]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frFis_Update] ON [dbo].[frFis] AFTER UPDATE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frFis_Delete', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frFis_Delete]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frFis_Delete] ON [dbo].[frFis] AFTER DELETE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frFatura_Insert', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frFatura_Insert]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frFatura_Insert] ON [dbo].[frFatura] AFTER INSERT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frFatura_Update', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frFatura_Update]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frFatura_Update] ON [dbo].[frFatura] AFTER UPDATE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frFatura_Delete', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frFatura_Delete]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frFatura_Delete] ON [dbo].[frFatura] AFTER DELETE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frBankaHareket_Insert', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frBankaHareket_Insert]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frBankaHareket_Insert] ON [dbo].[frBankaHareket] AFTER INSERT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT HedefId AS CariId, SubeId FROM inserted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT HedefId AS CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT HedefId AS CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frBankaHareket_Update', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frBankaHareket_Update]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frBankaHareket_Update] ON [dbo].[frBankaHareket] AFTER UPDATE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT HedefId AS CariId, SubeId FROM inserted UNION SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT HedefId AS CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT HedefId AS CariId, SubeId FROM inserted UNION SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT HedefId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT HedefId AS CariId, SubeId FROM inserted UNION SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT HedefId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frBankaHareket_Delete', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frBankaHareket_Delete]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frBankaHareket_Delete] ON [dbo].[frBankaHareket] AFTER DELETE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT HedefId AS CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT HedefId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT HedefId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frKasaHareket_Insert', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frKasaHareket_Insert]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frKasaHareket_Insert] ON [dbo].[frKasaHareket] AFTER INSERT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frKasaHareket_Update', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frKasaHareket_Update]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frKasaHareket_Update] ON [dbo].[frKasaHareket] AFTER UPDATE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted UNION SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted UNION SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted UNION SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frKasaHareket_Delete', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frKasaHareket_Delete]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frKasaHareket_Delete] ON [dbo].[frKasaHareket] AFTER DELETE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT KaynakId AS CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frAcilisBakiye_Insert', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frAcilisBakiye_Insert]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frAcilisBakiye_Insert] ON [dbo].[frAcilisBakiye] AFTER INSERT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frAcilisBakiye_Update', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frAcilisBakiye_Update]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frAcilisBakiye_Update] ON [dbo].[frAcilisBakiye] AFTER UPDATE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frAcilisBakiye_Delete', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frAcilisBakiye_Delete]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frAcilisBakiye_Delete] ON [dbo].[frAcilisBakiye] AFTER DELETE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frOdeme_Insert', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frOdeme_Insert]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frOdeme_Insert] ON [dbo].[frOdeme] AFTER INSERT
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frOdeme_Update', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frOdeme_Update]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frOdeme_Update] ON [dbo].[frOdeme] AFTER UPDATE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM inserted UNION SELECT OdemeTipiId AS CariId, SubeId FROM inserted UNION SELECT CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
IF OBJECT_ID(N'dbo.trg_ListCari_frOdeme_Delete', N'TR') IS NOT NULL DROP TRIGGER [dbo].[trg_ListCari_frOdeme_Delete]
GO
CREATE TRIGGER [dbo].[trg_ListCari_frOdeme_Delete] ON [dbo].[frOdeme] AFTER DELETE
AS
BEGIN
	SET NOCOUNT ON
	INSERT INTO frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye)
	SELECT DISTINCT T.CariId, T.SubeId, 0, 0, 0 FROM (SELECT CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T
	WHERE EXISTS (SELECT * FROM frCari c WHERE c.Id = T.CariId)
	AND NOT EXISTS (SELECT * FROM frListCari l WHERE l.CariId = T.CariId AND l.SubeId = T.SubeId)
	UPDATE frListCari SET Bakiye = dbo.getCariBakiye(CariId, '1992-01-01 00:00:00', '9999-12-31 00:00:00', SubeId, '', 1)
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
	UPDATE frListCari SET BorcBakiye = CASE WHEN Bakiye > 0 THEN Bakiye ELSE 0 END, AlacakBakiye = CASE WHEN Bakiye < 0 THEN 0 - Bakiye ELSE 0 END
	WHERE EXISTS (SELECT * FROM (SELECT CariId, SubeId FROM deleted UNION SELECT OdemeTipiId AS CariId, SubeId FROM deleted) AS T WHERE T.CariId = frListCari.CariId AND T.SubeId = frListCari.SubeId)
END
GO
