/*
 * Reads and writes program settings in the registry under HKCU\Software\<Devex.ProgramAdi>, with
 * the subkeys SQL, Yazici and Dizayn, plus a dotted string under HKLM. Every reader catches all
 * exceptions and returns a default instead of throwing, and most string readers also write an
 * empty value back when the read fails. Flags are stored as the strings "1" and "0" by KaydetAyar
 * and parsed back with Convert.ToInt32. Each writer creates the key path as needed and reports
 * failure as false.
 */
using System;

using Microsoft.Win32;

namespace Lib {
    public class Reg {

        /// <summary>
        /// These static fields are read once, in declaration order, the first time Reg is used, so
        /// a later SqlKaydet does not change them.
        /// </summary>
        public static string sqlsunucu = OkuSQL("SQLServer");
        public static string sqlkullanici = OkuSQL("SQLUser");
        public static string sqlparola = OkuSQL("SQLPass");
        public static string sqldata = OkuSQL("SQLData");

        public static bool ayarSor = OkuAyar("AyarlarYapildi");

        /// <summary>
        /// A missing subkey makes OpenSubKey return null and the call throw, giving false. A
        /// missing value converts from null to 0, which also gives false.
        /// </summary>
        public static bool OkuAyar(string anahtar) {
            try {
                int ayar = Convert.ToInt32(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).GetValue(anahtar));
                if (ayar == 1) return true; else return false;
            }
            catch (Exception) {
                return false;
            }
        }


        /// <summary>
        /// Unlike OkuAyar, an exception gives true, for example a missing subkey or a value such as
        /// "abc". A missing value in an existing key still converts to 0 and gives false.
        /// </summary>
        public static bool OkuAyarTrue(string anahtar) {
            try {
                int ayar = Convert.ToInt32(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).GetValue(anahtar));
                if (ayar == 1) return true; else return false;
            }
            catch (Exception) {
                return true;
            }
        }

        /// <summary>
        /// The flag is stored as "1" or "0" at the top level, so OkuAyar and OkuAyarTrue can read
        /// it back.
        /// </summary>
        public static bool KaydetAyar(string anahtar, bool aktifPasif) {
            string deger;
            if (aktifPasif == true)
                deger = "1"; else
                deger = "0";

            if (Kaydet(anahtar, deger))
                return true;
            else
                return false;
        }

        /// <summary>
        /// A missing value gives "" because Convert.ToString(null) is empty. A missing key path
        /// throws, and the catch creates the path with an empty value.
        /// </summary>
        public static string OkuSQL(string anahtar) {
            try {
                string deger = Convert.ToString(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).OpenSubKey("SQL").GetValue(anahtar));
                return deger;
            }
            catch (Exception) {
                Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL").SetValue(anahtar, "");
                return "";
            }
        }

        /// <summary>
        /// Same pattern for the Yazici subkey. On failure KaydetYazici writes an empty value, and
        /// its own failure is ignored.
        /// </summary>
        public static string OkuYazici(string anahtar) {
            try {

                string deger = Convert.ToString(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).OpenSubKey("Yazici").GetValue(anahtar));
                return deger;
            }
            catch (Exception) {
                KaydetYazici(anahtar, "");
                return "";
            }
        }

        /// <summary>
        /// Same pattern for the Dizayn subkey, recovered through KlasorKaydet.
        /// </summary>
        public static string OkuDizayn(string anahtar) {
            try {


                string deger = Convert.ToString(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).OpenSubKey("Dizayn").GetValue(anahtar));
                return deger;
            }
            catch (Exception) {
                KlasorKaydet("Dizayn", anahtar, "");
                return "";
            }
        }

        /// <summary>
        /// Same pattern for a value at the top level, recovered through Kaydet.
        /// </summary>
        public static string Oku(string anahtar) {
            try {

                string deger = Convert.ToString(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey(Devex.ProgramAdi).GetValue(anahtar));
                return deger;
            }
            catch (Exception) {
                Kaydet(anahtar, "");
                return "";
            }
        }

        public static string OkuLic() {
            try {
                string cpu = Convert.ToString(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Mic").GetValue("up"));
                string hdd = Convert.ToString(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Mic").GetValue("dh"));
                string mac = Convert.ToString(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Mic").GetValue("ca"));
                string gun = Convert.ToString(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Mic").GetValue("ng"));
                string ay = Convert.ToString(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Mic").GetValue("ya"));
                string yil = Convert.ToString(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Mic").GetValue("ly"));
                // Six parts are joined with dots, and "20" is put before the year. With
                // two-character parts the result looks like "00.00.00.00.00.2000", which is 19
                // characters long.
                string deger = cpu + "." + hdd + "." + mac + "." + gun + "." + ay + ".20" + yil;

                if (deger != "")
                    if (deger.Length == 19)
                        return deger;

                // Any other length resets all six values to "00" and returns
                // "00.00.00.00.00.2000".
                return YaratLic("00", "00", "00", "00", "00", "00");
            }
            catch (Exception) {
                return YaratLic("00", "00", "00", "00", "00", "00");
            }
        }

        /// <summary>
        /// Each value reopens or creates the HKLM path. If one write throws, the values after it
        /// are not stored, but the caller still gets the same joined string.
        /// </summary>
        public static string YaratLic(string cpu, string hdd, string mac, string gun, string ay, string yil) {
            try {
                Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("Mic").SetValue("up", cpu);
                Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("Mic").SetValue("dh", hdd);
                Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("Mic").SetValue("ca", mac);
                Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("Mic").SetValue("ng", gun);
                Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("Mic").SetValue("ya", ay);
                Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("Mic").SetValue("ly", yil);

                return cpu + "." + hdd + "." + mac + "." + gun + "." + ay + ".20" + yil;
            }
            catch (Exception) {
                return cpu + "." + hdd + "." + mac + "." + gun + "." + ay + ".20" + yil;
            }
        }

        /// <summary>
        /// Creates the SQL subkey if needed and returns false on any exception.
        /// </summary>
        public static bool SqlKaydet(string anahtar, string deger) {
            try {
                Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("SQL").SetValue(anahtar, deger);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Like SqlKaydet, but the subkey name is given by klasorAdi.
        /// </summary>
        public static bool KlasorKaydet(string klasorAdi, string anahtar, string deger) {
            try {
                Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey(klasorAdi).SetValue(anahtar, deger);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Writes directly under the program key. Oku and KaydetAyar use it.
        /// </summary>
        public static bool Kaydet(string anahtar, string deger) {
            try {
                Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).SetValue(anahtar, deger);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Writes under the Yazici subkey. OkuYazici uses it to recover from a failed read.
        /// </summary>
        public static bool KaydetYazici(string anahtar, string deger) {
            try {
                Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(Devex.ProgramAdi).CreateSubKey("Yazici").SetValue(anahtar, deger);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

    }
}
