/*
 * Builds databases from script.sql through ScriptVeritabani and checks them through Lib's VT and
 * DB calls. The first test checks that the settings and the login can be read. The second writes
 * the same sale of 2 × 12.5 to a customer account twice: once into a database with
 * updateTrigger.sql loaded and once without. It compares the frListCari balance from each path
 * with the other and with dbo.getCariBakiye. MusteriEkle sets Ayar.Subem, which GetCariBakiye
 * reads, so it must run first in each database.
 */
using System;
using System.Linq;
using Dapper;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A database made from the program's own script.sql: the start, the settings and the login find
    /// what they need, and the account balance is the same through the triggers, through
    /// VT.CariListYenileTek and through dbo.getCariBakiye.
    /// </summary>
    [Collection("SqlServer")]
    public class ScriptTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public ScriptTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void NewDatabase_StartsReadsSettingsAndFindsTheAdministrator()
        {
            using (new ScriptVeritabani(fixture, "ScriptBasla", false))
            {
                // The query only has to run without throwing, which shows that frKullanici exists.
                using (var connection = db.con())
                    connection.Execute("select * from frKullanici");
                foreach (var ayar in new[] { "Doviz", "SonFisNo", "MasaMesgulUyarisi", "IrsaliyeSira", "FaturaSira", "AcDelay" })
                    int.Parse(VT.ParamCek(db.con(), ayar));
                Assert.Equal("A", VT.ParamCek(db.con(), "FaturaSeri"));
                // Account 1 has Tip 7 in a new database, and MusteriEkle reads that account as the
                // branch.
                Assert.Equal(7, VT.CariBilgi(db.con(), 1).Tip);

                var admin = VT.ParoladanKullanici(db.con(), "1234");
                Assert.Equal("ADMIN", admin.Ad);
                // An unknown password gives null rather than an exception.
                Assert.Null(VT.ParoladanKullanici(db.con(), "9999"));
            }
        }

        [Fact]
        public void SaleOnAccount_TriggerCariListYenileTekAndGetCariBakiyeAgree()
        {
            decimal tetikli, tetiksiz;
            // true loads updateTrigger.sql on top of script.sql.
            using (new ScriptVeritabani(fixture, "ScriptTetikli", true))
            {
                int cari = MusteriEkle();
                // A sale written with the trigger on, as the sales screen's own updates do.
                Assert.True(VT.Exec(db.con(), $"insert into frFis (UrunId, SatisFiyat, FisNo, Miktar, Tarih, CariId, SubeId, Iptal, Seri, Sira) values (1, 12.5, 7, 2, getdate(), {cari}, 1, 0, '', '')"));
                // The balance is read straight after a plain insert, so the frListCari row comes
                // from the trigger: 2 × 12.5 = 25.
                tetikli = db.con().Query<decimal>("select Bakiye from frListCari where CariId = @cari and SubeId = 1", new { cari }).Single();
                Assert.Equal(25m, tetikli);
                Assert.Equal(tetikli, GetCariBakiye(cari));
            }
            // false leaves the trigger out, so the balance row must come from DB.EkleFis itself.
            using (new ScriptVeritabani(fixture, "ScriptTetiksiz", false))
            {
                int cari = MusteriEkle();
                // DB.EkleFis writes the row and then refreshes the account with CariListYenileTek.
                Assert.True(DB.EkleFis(db.con(), new frFis { UrunId = 1, SatisFiyat = 12.5m, FisNo = 7, Miktar = 2, Tarih = DateTime.Now, CariId = cari, SubeId = 1, Seri = "", Sira = "" }) > 0);
                var satir = db.con().Query<frListCari>("select * from frListCari where CariId = @cari", new { cari }).Single();
                tetiksiz = satir.Bakiye;
                // The sale counts as debt: 25 in BorcBakiye and nothing in AlacakBakiye.
                Assert.Equal(25m, satir.BorcBakiye);
                Assert.Equal(0m, satir.AlacakBakiye);
                Assert.Equal(tetiksiz, GetCariBakiye(cari));
            }
            // Both paths must leave the same balance.
            Assert.Equal(tetikli, tetiksiz);
        }

        int MusteriEkle()
        {
            // The branch is set before account 1 is read into Ayar.Subem; its Kod is stored on the
            // new customer and later passed to getCariBakiye.
            Ayar.SubeId = 1;
            Ayar.Subem = VT.CariBilgi(db.con(), 1);
            // The insert and SCOPE_IDENTITY run in one batch, so the returned Id is the one this
            // insert generated.
            return db.con().Query<int>("insert into frCari (Ad, Kod, Tip, Aktif, SubeKodu, SubeId) values (@Ad, @Kod, 2, 1, @SubeKodu, 1) select SCOPE_IDENTITY()",
                new { Ad = "Müşteri", Kod = "M1", SubeKodu = Ayar.Subem.Kod }).Single();
        }

        decimal GetCariBakiye(int cari)
        {
            // The period runs from Tarih.Ezel() to Tarih.GunSonu of today, and it must include
            // today's sale for the balances to agree.
            return db.con().Query<decimal>("select dbo.getCariBakiye(@cari, @bas, @bit, 1, @kod, 1)",
                new { cari, bas = Tarih.Ezel(), bit = Tarih.GunSonu(DateTime.Today), kod = Ayar.Subem.Kod }).Single();
        }
    }
}
