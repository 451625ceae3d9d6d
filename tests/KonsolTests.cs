using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using IxdaTia;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tray console's jobs (frmAyar) run through its own methods against the SQL stand-in:
    /// tablet kitchen tickets, caller id from the cid.dll stand-in, the branch to head-office
    /// transfer, the nightly statements and the Z report the report upload builds.
    /// </summary>
    [Collection("SqlServer")]
    public class KonsolTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public KonsolTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            Ayar.SubeId = 1;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr-TR");
        }

        static object Cagir(frmAyar form, string ad, params object[] arg) =>
            typeof(frmAyar).GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, arg);

        static void Yaz(frmAyar form, string kutu, string metin) =>
            ((Control)typeof(frmAyar).GetField(kutu, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = metin;

        [Fact]
        public void TabletMutfak_PrintsTheTicketAndMarksItPrinted()
        {
            using (new ScriptVeritabani(fixture, "KonsolMutfak", false))
            using (var form = new frmAyar())
            {
                Reg.KaydetYazici("MUTFAK", "Mutfak");
                db.con().Execute("insert into frTabletMutfak (FisId, Miktar, Aciklama, SalonMasa, UrunAdi, Garson, FisNo, Yazici, YaziciId, Onaylandi) values (7, 2, '', 'Teras 4', 'Kuru Fasulye K20M', 'Ali', 55, 'MUTFAK', 1, 1)");

                Assert.True((bool)Cagir(form, "TabletMutfakYaz", db.con()));

                var pdf = Basilan("K20M");
                Assert.Matches(@"(?m)^2 +Kuru Fasulye K20M", pdf);
                Assert.Contains("Teras 4", pdf);
                Assert.True(db.con().ExecuteScalar<bool>("select Yazdirildi from frTabletMutfak where FisId = 7"));
            }
        }

        [Fact]
        public void TabletMutfak_MissingPrinterGivesTheProgramsMessage()
        {
            using (new ScriptVeritabani(fixture, "KonsolYaziciYok", false))
            using (var form = new frmAyar())
            {
                Reg.KaydetYazici("IZGARA", "Izgara");
                db.con().Execute("insert into frTabletMutfak (FisId, Miktar, Aciklama, UrunAdi, FisNo, Yazici, YaziciId, Onaylandi) values (8, 1, '', 'Adana', 56, 'IZGARA', 2, 1)");

                var kutular = Kutular.Calistir(() => Cagir(form, "TabletMutfakYaz", db.con()));
                Assert.Equal(new[] { Dil.YaziciBulunamadi }, kutular);
            }
        }

        [Fact]
        public void CallerId_RecordFromTheBoxIsLoggedWithItsNumberAndTime()
        {
            // The cid.dll stand-in reads the box's records from the file CID_KAYNAK names.
            string kaynak = Path.Combine(Path.GetTempPath(), "cid-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(kaynak, "");
            Environment.SetEnvironmentVariable("CID_KAYNAK", kaynak);
            using (new ScriptVeritabani(fixture, "KonsolCid", false))
            using (var form = new frmAyar())
            {
                Reg.KaydetAyar("CallerIdServis", true);
                try { Assert.True((bool)Cagir(form, "AyarCek")); }
                finally { Reg.KaydetAyar("CallerIdServis", false); }
                var an = DateTime.Now;
                File.AppendAllText(kaynak, "01,I,05321234567," + an.ToString("MM/dd HH:mm") + "\n");

                Assert.True((bool)Cagir(form, "CagriSor"));
                Assert.True((bool)Cagir(form, "CagriSor"));

                var kayit = db.con().Query<frCallerLog>("select * from frCallerLog").Single();
                Assert.Equal("05321234567", kayit.Telefon);
                Assert.Equal(new DateTime(an.Year, an.Month, an.Day, an.Hour, an.Minute, 0), kayit.Tarih);
                Assert.Equal(1, VT.CagriSorServis(db.con()));
            }
        }

        /// <summary>The text of the newest PDF in ~/PDF (of root, whose cups-pdf writes them) that holds metin, waiting for it.</summary>
        static string Basilan(string metin)
        {
            var klasor = new DirectoryInfo("/root/PDF");
            for (int i = 0; i < 60; i++, Thread.Sleep(500))
            {
                if (!klasor.Exists) { klasor.Refresh(); continue; }
                foreach (var f in klasor.GetFiles("*.pdf").Where(f => f.LastWriteTime > DateTime.Now.AddMinutes(-2)).OrderByDescending(f => f.LastWriteTime))
                {
                    var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + f.FullName + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (text.Contains(metin)) return text;
                }
            }
            throw new Exception("No printed page holds " + metin);
        }
    }
}
