/*
 * Opens the settings form without showing it by invoking its private Load and save handlers, and
 * sets its controls by reflection. It then checks where each value lands: database parameters
 * through VT.ParamCek, registry values through Reg.Oku, and the static Ayar settings. Each test
 * runs inside KayitKoru, which snapshots and restores the program's registry key, and inside a
 * ScriptVeritabani scope.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bunifu.Framework.UI;
using DalvoLin;
using Lib;
using Microsoft.Win32;
using Xunit;
using Reg = DalvoLin.Reg;
using static Tests.Yansima;

namespace Tests
{
    /// <summary>
    /// The settings screen saves what it loads: to the database parameters and the registry, and
    /// the program's settings follow.
    /// </summary>
    [Collection("SqlServer")]
    public class AyarlarTests
    {
        readonly SqlServerFixture fixture;
        readonly dbHelper db = new dbHelper();

        public AyarlarTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void Kaydet_ChangedSettingsSurviveAReopen_UntouchedKeepTheirValue()
        {
            KayitKoru(() =>
            {
                using (new ScriptVeritabani(fixture, "AyarlarKaydet", false))
                {
                    // Seeded before the form loads: MasadaTutarGoster and RaporYuzde are left
                    // untouched and must survive the save, while ParaUstu starts at 0 so that
                    // turning its switch on is a visible change.
                    VT.ParamYaz(db.con(), "MasadaTutarGoster", "1");
                    Reg.Kaydet("RaporYuzde", "45");
                    Reg.Kaydet("ParaUstu", "0");

                    using (var form = Ac())
                    {
                        Alan<BunifuiOSSwitch>(form, "chbSadeMutfakFisi").Value = true;
                        Alan<BunifuiOSSwitch>(form, "chbParaUstu").Value = true;
                        Alan<TextBox>(form, "txtFirmaAdi").Text = "Deniz Lokantası";
                        Alan<TextBox>(form, "txtTelefon").Text = "0212 555 00 00";
                        // The busy warning is a switch plus a minutes box, stored as one
                        // MasaMesgulUyarisi parameter: 15 here, and 0 when the switch is off.
                        Alan<BunifuiOSSwitch>(form, "chbMasaMesgulUyarisi").Value = true;
                        Alan<NumericUpDown>(form, "nmMasaMesgulDk").Value = 15;
                        Alan<NumericUpDown>(form, "nmPaketFisGenislik").Value = 150;
                        // The button handler gets null sender and arguments; the single message
                        // box confirms the save.
                        var kutular = Kutular.Calistir(() => Cagir(form, "btnKaydet_Click", null, null));
                        Assert.Equal(new[] { "Ayarlar kaydedildi." }, kutular);
                    }

                    Assert.Equal("1", VT.ParamCek(db.con(), "SadeMutfakFisi"));
                    Assert.Equal("Deniz Lokantası", VT.ParamCek(db.con(), "Firma"));
                    Assert.Equal("15", VT.ParamCek(db.con(), "MasaMesgulUyarisi"));
                    Assert.Equal("1", Reg.Oku("ParaUstu"));
                    Assert.Equal("0212 555 00 00", Reg.Oku("Telefon"));
                    Assert.Equal("150", Reg.Oku("PaketFisGenislik"));
                    Assert.Equal("1", VT.ParamCek(db.con(), "MasadaTutarGoster"));
                    Assert.Equal("45", Reg.Oku("RaporYuzde"));
                    // The program's settings were read again.
                    Assert.True(Ayar.SadeMutfakFisi);
                    Assert.Equal(15, Ayar.MasaMesgulDakika);
                    Assert.Equal(150, Ayar.PaketFisGenislik);

                    // A second form loads every value back, showing each was stored where the Load
                    // handler reads it.
                    using (var form = Ac())
                    {
                        Assert.True(Alan<BunifuiOSSwitch>(form, "chbSadeMutfakFisi").Value);
                        Assert.True(Alan<BunifuiOSSwitch>(form, "chbParaUstu").Value);
                        Assert.True(Alan<BunifuiOSSwitch>(form, "chbMasadaTutarGoster").Value);
                        Assert.Equal("Deniz Lokantası", Alan<TextBox>(form, "txtFirmaAdi").Text);
                        Assert.Equal("0212 555 00 00", Alan<TextBox>(form, "txtTelefon").Text);
                        Assert.Equal(15, Alan<NumericUpDown>(form, "nmMasaMesgulDk").Value);
                        Assert.Equal(150, Alan<NumericUpDown>(form, "nmPaketFisGenislik").Value);
                        Assert.Equal(45, Alan<NumericUpDown>(form, "nmRaporYuzde").Value);
                    }
                }
            });
        }

        [Fact]
        public void Kaydet_BusyWarningOff_StoresZeroMinutes()
        {
            KayitKoru(() =>
            {
                using (new ScriptVeritabani(fixture, "AyarlarMesgul", false))
                {
                    VT.ParamYaz(db.con(), "MasaMesgulUyarisi", "20");
                    using (var form = Ac())
                    {
                        // The box loads 20 minutes; once the switch is off, the stored value
                        // becomes 0 even though the box still reads 20.
                        Assert.Equal(20, Alan<NumericUpDown>(form, "nmMasaMesgulDk").Value);
                        Alan<BunifuiOSSwitch>(form, "chbMasaMesgulUyarisi").Value = false;
                        Assert.True((bool)Cagir(form, "AyarKaydet"));
                    }
                    Assert.Equal("0", VT.ParamCek(db.con(), "MasaMesgulUyarisi"));
                }
            });
        }

        // A save writes every setting on the screen; the registry is put back for the other tests.
        static void KayitKoru(System.Action is_)
        {
            // CreateSubKey opens the program's key under the current user's Software key, or
            // creates it, so the snapshot also works when the key does not exist yet.
            var anahtar = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi);
            var eski = anahtar.GetValueNames().ToDictionary(a => a, a => anahtar.GetValue(a));
            try { is_(); }
            finally
            {
                // Names added during the test are deleted, and every original name is written back
                // with its old value, undoing both additions and changes.
                foreach (var ad in anahtar.GetValueNames().Where(a => !eski.ContainsKey(a))) anahtar.DeleteValue(ad);
                foreach (var e in eski) anahtar.SetValue(e.Key, e.Value);
            }
        }

        static frmAyarlar Ac()
        {
            var form = new frmAyarlar(false);
            // The Load handler is invoked directly instead of showing the form, and it must raise
            // no message box.
            Assert.Empty(Kutular.Calistir(() => Cagir(form, "frmAyarlar_Load", null, null)));
            return form;
        }

        /// <summary>
        /// Returns the invoked method's result, which is null for void handlers such as the Load
        /// and button events.
        /// </summary>
        static object Cagir(object form, string ad, params object[] p) => form.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, p);
    }
}
