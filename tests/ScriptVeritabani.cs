using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Lib;
using Microsoft.Win32;

namespace Tests
{
    /// <summary>
    /// Makes a database from 001_DalvoLin's script.sql on the stand-in, batch by batch as frmBaglanti
    /// does, and points the connection setting at it for the length of a test.
    /// </summary>
    public sealed class ScriptVeritabani : IDisposable
    {
        readonly object eskiData;
        public string Ad { get; }

        public ScriptVeritabani(SqlServerFixture fixture, string ad, bool trigger)
        {
            Ad = ad;
            string baglanti = $"Data Source=127.0.0.1,{fixture.Port};User ID=sa;Password=test;Initial Catalog=";
            // frmBaglanti creates the database over Windows authentication; Mono's client does that
            // through gss-ntlmssp with the account in NTLM_USER_FILE.
            string ntlm = Path.Combine(Path.GetTempPath(), "ntlm-test-user");
            File.WriteAllText(ntlm, "WORKGROUP:kasiyer:parola\n");
            Environment.SetEnvironmentVariable("NTLM_USER_FILE", ntlm);
            using (var master = new SqlConnection($"Data Source=127.0.0.1,{fixture.Port};Initial Catalog=master;Integrated Security=True"))
            {
                master.Open();
                Calistir(master, Dosya("script.sql").Replace("[CPS]", "[" + ad + "]"));
            }
            if (trigger)
                using (var con = new SqlConnection(baglanti + ad))
                {
                    con.Open();
                    Calistir(con, Dosya("updateTrigger.sql"));
                }
            var sql = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL");
            eskiData = sql.GetValue("SQLData");
            sql.SetValue("SQLData", ad);
        }

        static void Calistir(SqlConnection con, string metin)
        {
            foreach (string komut in Regex.Split(metin, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (komut.Trim() != "")
                    new SqlCommand(komut, con).ExecuteNonQuery();
        }

        static string Dosya(string ad) => File.ReadAllText(Yol(ad));

        /// <summary>Where one of 001_DalvoLin's database scripts is.</summary>
        public static string Yol(string ad)
        {
            var kok = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(kok.FullName, "001_DalvoLin", ad))) kok = kok.Parent;
            return Path.Combine(kok.FullName, "001_DalvoLin", ad);
        }

        public void Dispose()
        {
            Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL").SetValue("SQLData", eskiData ?? "");
        }
    }
}
