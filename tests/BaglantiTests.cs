using System.Reflection;
using System.Windows.Forms;
using Lib;
using Xunit;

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

        static T Alan<T>(object form, string ad) => (T)form.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
    }
}
