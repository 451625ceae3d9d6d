/*
 * Reads and writes the application's settings in the Windows registry. Most values live under
 * HKCU\Software\<Devex.ProgramAdi>, with SQL, Yazici and Dizayn subkeys for connection, printer
 * and design values. Read methods that fail write an empty or zero default back, so the next read
 * finds the value present. Licence parts are kept as six values under an HKLM subkey plus one
 * HardStack value, and writing them needs write access to HKLM. The static fields read the SQL
 * settings and the setup flag once, when the class is first used.
 */
using Dapper;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;

using System.Data;
using Lib;
namespace DalvoLin
{
    public class Reg
    {
        /// <summary>
        /// Static initialisers run once, in declaration order, when Reg is first used; later
        /// SqlKaydet calls do not update these fields.
        /// </summary>
        public static string sqlsunucu = OkuSQL("SQLServer");
        public static string sqlkullanici = OkuSQL("SQLUser");
        public static string sqlparola = OkuSQL("SQLPass");
        public static string sqldata = OkuSQL("SQLData");
        public static bool ayarSor = OkuAyar("AyarlarYapildi");



        public static int OkuVersion()
        {
            try
            {
                // If the Software or program key is missing, OpenSubKey returns null and the
                // chained call throws; the catch then writes LocalVer as "0".
                string versiyon = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).GetValue("LocalVer"));
                if (string.IsNullOrEmpty(versiyon))
                {
                    versiyon = "0";
                }
                int veri = 0;
                // If parsing fails, veri stays 0, so non-numeric text such as "abc" gives version
                // 0 and nothing is written back.
                bool dgn = int.TryParse(versiyon, out veri);

                return veri;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg Oku - " + ex.Message.ToString());
                Kaydet("LocalVer", "0");
                return 0;
            }

        }

        public static bool OkuAyar(string anahtar)
        {
            try
            {
                // Only a value that converts to 1 counts as true. A missing value converts from
                // null to 0, and a non-numeric string throws; both give false.
                int dger = Convert.ToInt32(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).GetValue(anahtar));
                if (dger == 1) return true;

                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg OkuAyar - " + ex.Message.ToString());
                return false;
            }
        }

        public static bool KaydetAyar(string anahtar, bool aktifPasif)
        {
            // Flags are stored as the strings "1" and "0", which OkuAyar converts back with
            // Convert.ToInt32.
            return Kaydet(anahtar, aktifPasif ? "1" : "0");
        }

        public static string OkuSQL(string anahtar)
        {
            try
            {
                // A missing value returns "" because Convert.ToString(null) gives an empty string;
                // only a missing key on the path throws.
                string deger = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).OpenSubKey("SQL").GetValue(anahtar));
                return deger;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg OkuSQL - " + ex.Message.ToString());
                // The catch creates the missing key chain and sets the value to "", so later reads
                // succeed and return "".
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL").SetValue(anahtar, "");
                return "";
            }

        }
        public static string OkuYazici(string anahtar)
        {
            try
            {
                string deger = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).OpenSubKey("Yazici").GetValue(anahtar));
                return deger;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg OkuYazici - " + ex.Message.ToString());
                KaydetYazici(anahtar, "");
                return "";
            }

        }
        public static string OkuDizayn(string anahtar)
        {
            try
            {
                string deger = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).OpenSubKey("Dizayn").GetValue(anahtar));
                return deger;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg OkuDizayn - " + ex.Message.ToString());
                KaydetDizayn(anahtar, "");
                return "";
            }

        }
        public static string Oku(string anahtar)
        {
            try
            {
                string deger = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).GetValue(anahtar));
                return deger;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg Oku - " + ex.Message.ToString());
                Kaydet(anahtar, "");
                return "";
            }

        }


        public static string OkuLic()
        {

            try
            {
                string john = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("HealthServices").GetValue("up"));
                string adam = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("HealthServices").GetValue("dh"));
                string eli = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("HealthServices").GetValue("ca"));
                string ev = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("HealthServices").GetValue("ng"));
                string at = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("HealthServices").GetValue("ya"));
                string su = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("HealthServices").GetValue("ly"));
                // Joins the six parts with dots and puts "20" before the last one. With
                // two-character parts such as "00" each, the result is "00.00.00.00.00.2000", 19
                // characters, the only length accepted below.
                string key = john + "." + adam + "." + eli + "." + ev + "." + at + ".20" + su;
                if (key != "")
                {
                    if (key.Length == 19)
                    {
                        return key;
                    }
                }
                // Any other length makes YaratLic overwrite all six values with "00" and return
                // the resulting 19-character string.
                return YaratLic("00", "00", "00", "00", "00", "00");
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("lc - " + ex.Message.ToString());
                Console.WriteLine(ex.Message.ToString());
                return YaratLic("00", "00", "00", "00", "00", "00");
            }

        }
        public static string OkuLicTarihKapat()
        {
            try
            {
                string datakapat = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM").OpenSubKey("Software").OpenSubKey("Microsoft").GetValue("HardStack"));
                // An empty value, which is what a missing HardStack value gives, is reset to "0"
                // in the registry and returned as "0"; a missing key path throws and the catch
                // does the same.
                if (datakapat != "")
                {
                    return datakapat;
                }
                else
                {
                    LicTarihKapat("0");
                    return "0";
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                LicTarihKapat("0");
                return "0";
            }

        }
        public static bool LicTarihKapat(string deger)
        {
            try
            {
                // CreateSubKey opens each key if it exists; without write access to HKLM it
                // throws, and false is returned.
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SYSTEM").CreateSubKey("Software").CreateSubKey("Microsoft").SetValue("HardStack", deger);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        public static string YaratLic(string cpu, string hdd, string mac, string gun, string ay, string yil)
        {
            try
            {
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("HealthServices").SetValue("up", cpu);
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("HealthServices").SetValue("dh", hdd);
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("HealthServices").SetValue("ca", mac);
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("HealthServices").SetValue("ng", gun);
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("HealthServices").SetValue("ya", ay);
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("HealthServices").SetValue("ly", yil);
                // The try and the catch build the same string, so the caller gets the key text
                // even when the registry write failed.
                return cpu + "." + hdd + "." + mac + "." + gun + "." + ay + ".20" + yil;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return cpu + "." + hdd + "." + mac + "." + gun + "." + ay + ".20" + yil;
            }


        }

        public static bool SqlKaydet(string anahtar, string deger)
        {
            try
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL").SetValue(anahtar, deger);
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg SqlKaydet - " + ex.Message.ToString());
                return false;
            }

        }
        /// <summary>
        /// klasorAdi can name any subkey under the program key; SqlKaydet, KaydetYazici and
        /// KaydetDizayn do the same for fixed subkeys.
        /// </summary>
        public static bool KlasorKaydet(string klasorAdi, string anahtar, string deger)
        {
            try
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey(klasorAdi).SetValue(anahtar, deger);
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg KlasorKaydet - " + ex.Message.ToString());
                return false;
            }

        }

        public static bool Kaydet(string anahtar, string deger)
        {
            try
            {
                // CreateSubKey opens or creates each level, so this also works on a first run when
                // the program key does not exist yet.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).SetValue(anahtar, deger);
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg Kaydet - " + ex.Message.ToString());
                return false;
            }

        }
        public static bool KaydetYazici(string anahtar, string deger)
        {
            try
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("Yazici").SetValue(anahtar, deger);
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg KaydetYazici - " + ex.Message.ToString());
                return false;
            }

        }
        public static bool KaydetDizayn(string anahtar, string deger)
        {
            try
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("Dizayn").SetValue(anahtar, deger);
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Reg KaydetDizayn - " + ex.Message.ToString());
                return false;
            }

        }
    }

}
