/*
 * Starts a server process built from stubs/SqlServer once for the whole SqlServer test collection
 * and waits until it accepts TCP connections. It saves the program's SQL registry values and
 * points them at that server. It then creates TestPos over the sa login and loads Sema into it
 * through dbHelper, after the registry values are in place. ScriptVeritabani uses Port to build
 * its own databases on the same server. Dispose restores the registry, clears the client pools,
 * kills the process and deletes its data folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Data.SqlClient;
using Dapper;
using Lib;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free loopback port with a fresh data
    /// folder, creates a small test database and points Lib's registry settings at it; puts the
    /// settings back and stops the server afterwards.
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        /// <summary>
        /// Written to SQLData and created on the server below.
        /// </summary>
        public const string Veritabani = "TestPos";
        /// <summary>
        /// Only these four values are saved and restored; any other value under the key is left
        /// alone.
        /// </summary>
        static readonly string[] Anahtarlar = { "SQLServer", "SQLData", "SQLUser", "SQLPass" };

        readonly Process sunucu;
        readonly string klasor;
        /// <summary>
        /// A value that did not exist is stored as null, so Dispose deletes it instead of writing
        /// one back.
        /// </summary>
        readonly Dictionary<string, object> eskiDegerler = new Dictionary<string, object>();
        public int Port { get; }

        public SqlServerFixture()
        {
            var kok = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (kok != null && !Directory.Exists(Path.Combine(kok.FullName, "stubs", "SqlServer"))) kok = kok.Parent;
            if (kok == null) throw new InvalidOperationException("stubs/SqlServer not found above " + AppDomain.CurrentDomain.BaseDirectory);
            string proje = Path.Combine(kok.FullName, "stubs", "SqlServer");
            // The configuration follows the test output path: Release if the path contains a
            // Release folder, otherwise Debug.
            string yapilandirma = AppDomain.CurrentDomain.BaseDirectory.Contains(Path.DirectorySeparatorChar + "Release" + Path.DirectorySeparatorChar) ? "Release" : "Debug";
            string dll = Path.Combine(proje, "bin", yapilandirma, "net10.0", "SqlServer.dll");
            // The server is built only when its dll is missing, and the fixture waits for the
            // build process to exit before starting it.
            if (!File.Exists(dll))
                Calistir("dotnet", $"build \"{Path.Combine(proje, "SqlServer.csproj")}\" -c {yapilandirma}").WaitForExit();

            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // server can bind that port.
            var dinleyici = new TcpListener(IPAddress.Loopback, 0);
            dinleyici.Start();
            Port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
            dinleyici.Stop();
            // A new folder named by a GUID for each run, removed in Dispose.
            klasor = Path.Combine(Path.GetTempPath(), "sqlserver-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            sunucu = Calistir("dotnet", $"\"{dll}\" --port {Port} --data \"{klasor}\"");

            // Polls every 200 ms for up to 60 seconds until a connect succeeds, and throws sooner
            // if the process has already exited.
            var bitis = DateTime.Now.AddSeconds(60);
            while (true)
            {
                try { using (var t = new TcpClient()) { t.Connect(IPAddress.Loopback, Port); break; } }
                catch (SocketException)
                {
                    if (sunucu.HasExited || DateTime.Now > bitis) throw new InvalidOperationException("The SQL Server stand-in did not start.");
                    System.Threading.Thread.Sleep(200);
                }
            }

            var sql = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL");
            foreach (var a in Anahtarlar) eskiDegerler[a] = sql.GetValue(a);
            // The port follows the host after a comma, the form SqlClient's Data Source uses for a
            // host and port.
            sql.SetValue("SQLServer", "127.0.0.1," + Port);
            sql.SetValue("SQLData", Veritabani);
            sql.SetValue("SQLUser", "sa");
            sql.SetValue("SQLPass", "test");

            // TestPos is created from master with the sa login before dbHelper connects to it by
            // the registry values set above.
            using (var master = new SqlConnection($"Data Source=127.0.0.1,{Port};Initial Catalog=master;User ID=sa;Password=test"))
                master.Execute("CREATE DATABASE [" + Veritabani + "]");
            using (var con = new dbHelper().con())
                con.Execute(Sema);
        }

        /// <summary>
        /// Both output streams are redirected and read asynchronously into empty handlers, so the
        /// child never blocks on a full pipe and its output is dropped.
        /// </summary>
        static Process Calistir(string dosya, string argumanlar)
        {
            var p = new Process { StartInfo = new ProcessStartInfo(dosya, argumanlar) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        // The tables, procedure and trigger the tests reach through Lib, shaped as the program's script has them.
        const string Sema = @"
CREATE TABLE [dbo].[frKullanici](
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Ad] nvarchar(250) NULL, [Parola] nvarchar(250) NULL, [YetkiTipi] int NULL,
    [Aktif] bit NULL DEFAULT 1, [AcilisForm] int NULL, [DilTercih] int NULL, [SubeId] int NULL, [KasaId] int NULL, [KartNo] nvarchar(250) NULL,
    [IptalSuresi] int NULL, [HesapAlabilir] bit NULL, [Maas] decimal(18, 4) NULL, [MaasTipi] int NULL, [Gorevi] nvarchar(250) NULL,
    [GirisTarihi] datetime NULL, [CikisTarihi] datetime NULL, [IzinGunu] int NULL, [Resim] image NULL, [Telefon] nvarchar(250) NULL,
    [Gsm] nvarchar(250) NULL, [Mail] nvarchar(250) NULL, [Adres] nvarchar(MAX) NULL, [TcNo] nvarchar(250) NULL, [SigortaNo] nvarchar(250) NULL,
    [BedenOlcusu] nvarchar(250) NULL, [AyakOlcusu] nvarchar(250) NULL, [Aciklama] nvarchar(MAX) NULL, [IskontoLimiti] int NULL, [IptalEdemez] bit NULL)
CREATE TABLE [dbo].[frAyar]([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [AyarAdi] nvarchar(250) NULL, [Cevap] nvarchar(MAX) NULL)
CREATE TABLE [dbo].[frBirim]([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Birim] nvarchar(250) NULL, [Aktif] bit NULL, [BirimEng] nvarchar(250) NULL)
CREATE TABLE [dbo].[frAltKategori]([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [AltKategori] nvarchar(250) NULL, [KategoriId] int NULL, [SiraNo] int NULL, [Aktif] bit NULL DEFAULT 0)
CREATE TABLE [dbo].[frLog](
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Detay] nvarchar(MAX) NULL, [Form] nvarchar(250) NULL, [Tarih] datetime NULL, [Kullanici] int NULL,
    [Islem] nvarchar(250) NULL, [Exc] nvarchar(MAX) NULL, [FirmaAdi] nvarchar(250) NULL, [LocalIp] nvarchar(250) NULL, [SubeId] int NULL,
    [SubeAdi] nvarchar(250) NULL, [Gon] bit NULL DEFAULT 0)
CREATE TABLE [dbo].[frBirimGecmis]([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [BirimId] int NULL, [Birim] nvarchar(250) NULL)
EXEC('CREATE PROCEDURE [dbo].[SP_AltKategDoldur] @kategId int
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM frAltKategori WHERE KategoriId = @kategId AND Aktif = 1 ORDER BY SiraNo
END')
EXEC('CREATE TRIGGER [dbo].[trg_frBirim_Insert] ON [dbo].[frBirim] AFTER INSERT
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO frBirimGecmis (BirimId, Birim) SELECT Id, Birim FROM inserted
END')";

        /// <summary>
        /// The registry is restored inside try, so the pools, the process and the folder are still
        /// handled in finally if that fails.
        /// </summary>
        public void Dispose()
        {
            try
            {
                var sql = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL");
                foreach (var kv in eskiDegerler)
                    if (kv.Value == null) sql.DeleteValue(kv.Key, false); else sql.SetValue(kv.Key, kv.Value);
            }
            finally
            {
                // Pooled connections to the server are dropped before the server is killed.
                SqlConnection.ClearAllPools();
                // An InvalidOperationException, as from a process that is already gone, is
                // ignored; otherwise the kill waits up to 10 seconds for the exit.
                try { if (!sunucu.HasExited) { sunucu.Kill(); sunucu.WaitForExit(10000); } } catch (InvalidOperationException) { }
                // A folder still in use or already gone is left in place without failing the run.
                try { Directory.Delete(klasor, true); } catch (IOException) { }
            }
        }
    }

    /// <summary>
    /// Every class marked [Collection("SqlServer")] shares one SqlServerFixture, and xUnit runs
    /// those classes one after another, which the shared registry values and Ayar statics depend
    /// on.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
