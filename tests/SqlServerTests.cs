/*
 * Checks Lib's VT and DB helpers against a live SQL Server database reached through
 * dbHelper.con(). The tests cover setting round trips, identity read-back, column type mapping,
 * stored procedure calls, trigger state and error logging. Each helper call gets a fresh con(), so
 * anything a later call sees must have been kept by the database rather than by one connection.
 */
using System;
using System.IO;
using System.Linq;
using Dapper;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Lib's data methods against the SQL Server stand-in, connected the way the programs connect:
    /// dbHelper.con() from the registry settings the fixture writes.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlServerTests
    {
        readonly dbHelper db = new dbHelper();

        /// <summary>
        /// The fixture is unused, but asking for it makes xUnit build the "SqlServer" collection
        /// fixture before any test here runs.
        /// </summary>
        public SqlServerTests(SqlServerFixture fixture) { }

        [Fact]
        public void ProgramMainProbe_ReachesTheDatabase()
        {
            // Execute throws if the database or the table cannot be reached, and that exception
            // fails the test.
            using (var connection = db.con())
                connection.Execute("select * from frKullanici");
        }

        [Fact]
        public void ExecParamCekParamYaz_RoundTrip()
        {
            // A setting that has not been written reads back as an empty string, not null.
            Assert.Equal("", VT.ParamCek(db.con(), "TestAyar"));
            Assert.True(VT.ParamYaz(db.con(), "TestAyar", "İlk"));
            // The lower-case name still finds the row, so the lookup ignores case.
            Assert.Equal("İlk", VT.ParamCek(db.con(), "testayar"));
            // A second write replaces the value instead of adding a row; the count of 1 checked
            // below depends on this.
            Assert.True(VT.ParamYaz(db.con(), "TestAyar", "2"));
            Assert.True(VT.Exec(db.con(), "update frAyar set Cevap = Cevap + '5' where AyarAdi = 'TestAyar'"));
            // Cevap is text, so appending '5' to "2" gives "25".
            Assert.Equal("25", VT.ParamCek(db.con(), "TestAyar"));
            Assert.Equal(1, VT.ExecInt(db.con(), "select count(*) from frAyar where AyarAdi = 'TestAyar'"));
        }

        [Fact]
        public void EkleBirim_ReadsBackScopeIdentity()
        {
            int ilk = DB.EkleBirim(db.con(), new frBirim { Birim = "Kg" });
            int ikinci = DB.EkleBirim(db.con(), new frBirim { Birim = "Iskele Adet" });
            Assert.True(ilk > 0);
            // Consecutive inserts return consecutive identities, so the id is the inserted row's
            // own identity.
            Assert.Equal(ilk + 1, ikinci);
            // "KG" finds "Kg". Aktif was never set on insert, yet it reads back true.
            var birim = VT.BirimBilgi(db.con(), "KG");
            Assert.Equal(ilk, birim.Id);
            Assert.True(birim.Aktif);
        }

        [Fact]
        public void KullaniciBilgi_MapsBitDecimalDatetimeTextAndImage()
        {
            var giris = new DateTime(2025, 3, 9, 14, 5, 0);
            int id = DB.EkleKullanici(db.con(), new frKullanici { Ad = "Şükrü Işık", Parola = "1", Aktif = false, Maas = 12345.67m, GirisTarihi = giris, IptalEdemez = true });
            Assert.True(id > 0);
            var resim = Path.GetTempFileName();
            // Byte values wrap at 256, so byte i is i mod 256.
            File.WriteAllBytes(resim, Enumerable.Range(0, 20000).Select(i => (byte)i).ToArray());
            // KullaniciResimEkle returns -1 on failure. The finally block deletes the temp file
            // even when the assertion fails.
            try { Assert.NotEqual(-1, VT.KullaniciResimEkle(db.con(), resim, id)); }
            finally { File.Delete(resim); }

            var k = VT.KullaniciBilgi(db.con(), id);
            Assert.Equal("Şükrü Işık", k.Ad);
            Assert.False(k.Aktif);
            Assert.True(k.IptalEdemez);
            Assert.Equal(12345.67m, k.Maas);
            Assert.Equal(giris, k.GirisTarihi);
            Assert.Equal(20000, k.Resim.Length);
            // unchecked((byte)19999) is 19999 − 78 × 256 = 31, so the last byte survived the round
            // trip.
            Assert.Equal(unchecked((byte)19999), k.Resim[19999]);
        }

        [Fact]
        public void StoredProcedure_CalledByNameWithParameters()
        {
            using (var con = db.con())
                con.Execute("insert into frAltKategori (AltKategori, KategoriId, SiraNo, Aktif) values (N'Çorbalar', 7, 2, 1), (N'Tatlılar', 7, 1, 1), (N'Eski', 7, 3, 0), (N'Başka', 8, 1, 1)");
            var liste = VT.AltKategDoldur(db.con(), new { kategId = 7 });
            // Only the active rows of category 7 are returned, ordered by SiraNo, so Tatlılar (1)
            // comes before Çorbalar (2).
            Assert.Equal(new[] { "Tatlılar", "Çorbalar" }, liste.Select(a => a.AltKategori).ToArray());
            // A parameter the procedure does not know gives an empty list instead of an exception.
            Assert.Empty(VT.AltKategDoldur(db.con(), new { yanlisAd = 7 }));
        }

        [Fact]
        public void TriggerDisabledOnOneConnection_IsDisabledOnTheNext()
        {
            int Sayim() => VT.ExecInt(db.con(), "select count(*) from frBirimGecmis");
            int once = Sayim();
            DB.EkleBirim(db.con(), new frBirim { Birim = "Tetik Açık" });
            Assert.Equal(once + 1, Sayim());

            // Disabling the trigger changes the table itself, so the connections that follow see
            // it disabled.
            Assert.True(VT.Exec(db.con(), "ALTER TABLE frBirim DISABLE TRIGGER trg_frBirim_Insert"));
            try
            {
                DB.EkleBirim(db.con(), new frBirim { Birim = "Tetik Kapalı" });
                Assert.Equal(once + 1, Sayim());
            }
            finally { VT.Exec(db.con(), "ALTER TABLE frBirim ENABLE TRIGGER trg_frBirim_Insert"); }
            DB.EkleBirim(db.con(), new frBirim { Birim = "Tetik Yine Açık" });
            Assert.Equal(once + 2, Sayim());
        }

        [Fact]
        public void SqlError_ReachesTheCallersErrorPath()
        {
            // ExecInt reports a SQL error by returning 0 instead of throwing.
            Assert.Equal(0, VT.ExecInt(db.con(), "select count(*) from frYokTablo"));
            // The error text and the helper's name, 'ExecInt', are written to frLog. The trailing
            // % matches whatever follows the object name in the message.
            Assert.Equal(1, VT.ExecInt(db.con(), "select count(*) from frLog where Exc like 'Invalid object name frYokTablo.%' and Islem = 'ExecInt'"));
        }
    }
}
