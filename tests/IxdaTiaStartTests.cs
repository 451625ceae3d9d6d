/*
 * Tests the start-up steps: VT.Test against a reachable server and an unreachable one, and
 * AY.TopluOku filling Ayar from a fresh database built from the script.
 */
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using Lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tray console's start path (IxdaTia Program.Main): the connection test that decides
    /// between the connection form and the console, and the settings load before the console opens.
    /// </summary>
    [Collection("SqlServer")]
    public class IxdaTiaStartTests
    {
        readonly SqlServerFixture fixture;

        public IxdaTiaStartTests(SqlServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void VTTest_TrueForTheSavedServerFalseForOneThatIsNotThere()
        {
            Assert.True(VT.Test(new dbHelper().con()));

            // Port 0 makes the OS pick a free port. Stopping the listener straight away leaves
            // nothing listening there, and the five-second Connect Timeout keeps the failing case
            // short.
            var dinleyici = new TcpListener(IPAddress.Loopback, 0);
            dinleyici.Start();
            int bosPort = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
            dinleyici.Stop();
            Assert.False(VT.Test(new SqlConnection($"Data Source=127.0.0.1,{bosPort};Initial Catalog=x;User ID=sa;Password=x;Connect Timeout=5")));
        }

        [Fact]
        public void TopluOku_LoadsTheSettingsOfANewDatabase()
        {
            using (new ScriptVeritabani(fixture, "KonsolBasla", false))
            {
                Assert.True(IxdaTia.AY.TopluOku());
                // Each expected value is what the fresh script database holds: branch 1 coded
                // MERKEZ, currency 1, invoice sequence 1 and series A.
                Assert.Equal(1, Ayar.SubeId);
                Assert.Equal("MERKEZ", Ayar.Subem.Kod);
                Assert.Equal(1, Ayar.Doviz);
                Assert.Equal(1, Ayar.FaturaSira);
                Assert.Equal("A", Ayar.IrsaliyeSeri);
                Assert.NotNull(Ayar.Yazicilar);
            }
        }
    }
}
