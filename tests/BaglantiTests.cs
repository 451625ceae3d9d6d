using System.Reflection;
using System.Windows.Forms;
using Lib;
using Xunit;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The connection form saves the settings under the names that dbHelper reads them by.
    /// </summary>
    [Collection("SqlServer")]
    public class BaglantiTests
    {
        readonly SqlServerFixture fixture;

        public BaglantiTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void Kaydet_SavesTheDatabaseThatDbHelperConnectsTo()
        {
            using (new ScriptVeritabani(fixture, "BaglantiOnce", false))
            using (var form = new frmBaglanti())
            {
                Alan<ComboBox>(form, "cbbServer").Text = "127.0.0.1," + fixture.Port;
                Alan<TextBox>(form, "txtSqlKullanici").Text = "sa";
                Alan<TextBox>(form, "txtSqlParola").Text = "test";
                // A database that is not on the server: the settings are saved, the connection then
                // fails and the form reports it instead of restarting the program.
                Alan<ComboBox>(form, "cbbDatabase").Text = "KaydedilenData";
                var kutular = Kutular.Calistir(() => typeof(frmBaglanti).GetMethod("btnKaydet_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null }));

                Assert.Single(kutular);
                Assert.Equal("KaydedilenData", new dbHelper().con().Database);
            }
        }

        [Fact]
        public void UpdateData_UpgradesADatabaseWithTheUpdateScripts()
        {
            using (var veritabani = new ScriptVeritabani(fixture, "BaglantiGuncelle", false))
            using (var form = new frmBaglanti())
            {
                Alan<ComboBox>(form, "cbbServer").Text = "127.0.0.1," + fixture.Port;
                Alan<ComboBox>(form, "cbbDatabase").Text = veritabani.Ad;
                foreach (var (alan, dosya) in new[] { ("txtUpdateTablo", "updateTablo"), ("txtUpdateSutun", "updateSutun"), ("txtUpdateProc", "updateProc"),
                    ("txtUpdateRelation", "updateRelation"), ("txtUpdateView", "updateSabit"), ("txtUpdateTrigger", "updateTrigger") })
                    Alan<TextBox>(form, alan).Text = ScriptVeritabani.Yol(dosya + ".sql");
                Ayar.CariTriggerKullanma = true;
                try
                {
                    var kutular = Kutular.Calistir(() => typeof(frmBaglanti).GetMethod("VeritabaniUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null));
                    // Every batch ran: the only box is the closing one.
                    Assert.Equal(new[] { "Güncelleme başarılı" }, kutular);
                }
                finally { Ayar.CariTriggerKullanma = false; }
            }
        }
    }
}
