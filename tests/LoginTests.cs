/*
 * Drives the login and licence forms directly against the SqlServer fixture. Each test opens a
 * named ScriptVeritabani scope, creates the form and calls its public or private entry points. It
 * then checks the static Login, Yetki and Devex state that a successful login fills. Because that
 * state is static, tests clear it before logging in, and the shared xUnit collection keeps the
 * tests from running side by side. Message boxes are answered through Kutular.Calistir, so a
 * refusal can be checked by its text.
 */
using System.Reflection;
using DalvoLin;
using Dapper;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The login screen finds the user by password or by a card swipe and sets him and his rights
    /// where the program reads them; a wrong password is refused. Without a licence, the licence
    /// form's request is refused and no licence is written.
    /// </summary>
    [Collection("SqlServer")]
    public class LoginTests
    {
        readonly SqlServerFixture fixture;

        public LoginTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void Parola_SetsTheUserAndHisRights()
        {
            using (new ScriptVeritabani(fixture, "LoginParola", false))
            using (var form = new frmLogin())
            {
                // Cleared first, so the assertions below can only pass if GirisYap itself sets the
                // user and his rights; 1234 is the admin password in the script database.
                Login.Kullanicim = null;
                Yetki.AyarlaraGiris = false;
                Assert.True(form.GirisYap("1234"));
                Assert.Equal("ADMIN", Login.Kullanicim.Ad);
                Assert.Equal(Login.Kullanicim.Id, Login.KullaniciId);
                Assert.Equal(3, Devex.Yetki);
                Assert.True(Yetki.AyarlaraGiris);
            }
        }

        [Fact]
        public void Kart_FindsTheUserByTheNumberAfterTheMark()
        {
            using (new ScriptVeritabani(fixture, "LoginKart", false))
            using (var form = new frmLogin())
            {
                // The card number is written to the admin row, so the swipe text below, which
                // carries 4711 among other characters, can only match through this column.
                new dbHelper().con().Execute("update frKullanici set KartNo = '4711' where Ad = 'ADMIN'");
                Login.Kullanicim = null;
                Assert.True(form.GirisYap("%Aş4711-0001?"));
                Assert.Equal("ADMIN", Login.Kullanicim.Ad);
            }
        }

        [Fact]
        public void YanlisParola_IsRefused()
        {
            using (new ScriptVeritabani(fixture, "LoginYanlis", false))
            using (var form = new frmLogin())
            {
                Login.Kullanicim = null;
                bool girdi = true;
                // GirisYap runs inside Kutular.Calistir because a wrong password shows a box;
                // girdi starts true, so the False assertion proves the call returned false.
                var kutular = Kutular.Calistir(() => girdi = form.GirisYap("9999"));
                Assert.False(girdi);
                Assert.Equal(new[] { "Şifreniz hatalı!" }, kutular);
                Assert.Null(Login.Kullanicim);
            }
        }

        [Fact]
        public void Yonetim_OpensTheBackOfficeOnlyWithTheSettingsRight()
        {
            using (new ScriptVeritabani(fixture, "LoginYonetim", false))
            using (var form = new frmLogin())
            {
                var db = new dbHelper();
                // Both members are private, so reflection reaches the password box and the button
                // handler, which is then invoked with a null sender and null arguments.
                var parola = (System.Windows.Forms.TextBox)typeof(frmLogin).GetField("txtParola", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var yonetim = typeof(frmLogin).GetMethod("btnYonetim_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True(form.GirisYap("1234"));
                // The right is withdrawn in the database after login, and the click is still
                // expected to be refused with one box, so the button goes by the right as it is
                // stored now.
                db.con().Execute("update frKullaniciYetki set Yazma = 0 where YetkiAdi = N'Ayarlara Giriş'");
                parola.Text = "1234";
                Assert.Single(Kutular.Calistir(() => yonetim.Invoke(form, new object[] { null, null })));
                Assert.Null(System.Windows.Forms.Application.OpenForms["frmBackMain"]);

                db.con().Execute("update frKullaniciYetki set Yazma = 1 where YetkiAdi = N'Ayarlara Giriş'");
                parola.Text = "1234";
                yonetim.Invoke(form, new object[] { null, null });
                var arka = System.Windows.Forms.Application.OpenForms["frmBackMain"];
                Assert.NotNull(arka);
                arka.Close();
            }
        }

        [Fact]
        public void Lisans_WithoutTheServerIsRefusedAndNothingIsWritten()
        {
            // No licence exists at the start, and the same check after the request shows that
            // nothing was written.
            Assert.False(Lisans.Kontrol());
            using (var form = new frmLisans())
            {
                typeof(frmLisans).GetMethod("frmLisans_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                bool verildi = true;
                var kutular = Kutular.Calistir(() => verildi = form.LisansIste());
                Assert.False(verildi);
                Assert.StartsWith("Lisans alınamadı", Assert.Single(kutular));
            }
            Assert.False(Lisans.Kontrol());
        }
    }
}
