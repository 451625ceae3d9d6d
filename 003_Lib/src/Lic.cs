/*
 * Builds a hardware fingerprint from WMI queries, keeps a license object in an AES-encrypted local
 * file, and fetches license records from a remote HTTP API. DonanimKimligiAl joins the motherboard
 * serial, CPU ID and disk serial, each of which falls back to fixed text on failure, and hashes
 * the result with MD5. LokalFirmaKaydet and LokalFirmaOku round-trip a frLic through JSON,
 * EncryptString/DecryptString and one file path, sharing the static Key, IV and path fields. The
 * three API methods post to a fixed host with their values in the query string, parse an ApiResult
 * and, when Status is true, deserialize its Message text as a frLic, returning null on every other
 * outcome.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Management;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace Lib
{
    /// <summary>
    /// Stateless static helpers; the only shared state is the read-only file path, key and IV set
    /// once by the static initializers.
    /// </summary>
    public class Lic
    {
        /// <summary>
        /// Because the fallbacks return text instead of throwing, this always yields a hash. The
        /// concatenation order is part of the identity, so swapping two parts changes the result
        /// for the same machine.
        /// </summary>
        public static string DonanimKimligiAl()
        {
            string anakartSeriNo = AnakartSeriNoAl();
            string islemciKimlik = IslemciKimlikAl();
            string hddDiskKimligi = HddSeriAl();

            // Parts are joined with no separator, so only the combined string matters, for example
            // "AB" + "C" hashes the same as "A" + "BC".
            string donanimKimligi = anakartSeriNo + islemciKimlik + hddDiskKimligi;
            string md5 = MD5HashOlustur(donanimKimligi);
            return md5;
        }


        /// <summary>
        /// WmiDegerOku catches its own exceptions and returns "Bilinmiyor" when nothing is found,
        /// so that value can also come back from here.
        /// </summary>
        public static string IslemciKimlikAl()
        {
            try
            {
                return WmiDegerOku("Win32_Processor", "ProcessorId");
            }
            catch (Exception ex)
            {
                return "NoCpuNo";
            }
        }
        /// <summary>
        /// Reads the volume serial of the C: drive. This is the filesystem serial, not the physical
        /// disk serial; HddSeriAl uses it as a substitute.
        /// </summary>
        public static string GetCDiskSerial()
        {
            try
            {
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"C:\"");
                disk.Get();
                string serial = disk["VolumeSerialNumber"].ToString();

                return serial;
            }
            catch (Exception ex)
            {
                return "BilinmeyenCNo";
            }
        }
        /// <summary>
        /// When WMI finds nothing, "Bilinmiyor" passes through both steps unchanged.
        /// </summary>
        public static string AnakartSeriNoAl()
        {
            try
            {
                string serialNumber = WmiDegerOku("Win32_BaseBoard", "SerialNumber");

                // The placeholder comparison is exact and happens before spaces are stripped, so a
                // variant with other spacing or casing is not replaced.
                if (serialNumber == "OEM default string inject")
                {
                    serialNumber = "OemDefault";
                }
                // Removing spaces makes "AB 12" and "AB12" produce the same fingerprint part.
                serialNumber = serialNumber.Replace(" ", "");
                return serialNumber;
            }
            catch (Exception ex)
            {
                return "OemDefaultVerdi";
            }
        }

        /// <summary>
        /// Returns the MACAddress of the first adapter whose IPEnabled is true, or "Bilinmiyor".
        /// </summary>
        public static string MacAdresiAl()
        {
            return WmiDegerOku("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled");
        }

        /// <summary>
        /// Returns the first BIOS serial only. A null SerialNumber throws on ToString, and the
        /// catch turns that into "Bilinmiyor".
        /// </summary>
        public static string BiosSerial()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BIOS");

                foreach (ManagementObject queryObj in searcher.Get())
                {
                    // Returning inside the loop stops after the first result.
                    return queryObj["SerialNumber"].ToString();
                }

                return "Bilinmiyor";
            }
            catch (Exception ex)
            {
                return "Bilinmiyor";
            }
        }


        /// <summary>
        /// Runs SELECT * on the given class and returns the first object's property as text. With
        /// kosulOzellik set, objects are skipped until that property is non-null and true. A failed
        /// query, a condition value that is not a bool (the cast throws), or no match all end in
        /// "Bilinmiyor".
        /// </summary>
        private static string WmiDegerOku(string wmiSinifi, string wmiOzelligi, string kosulOzellik = null)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher($"SELECT * FROM {wmiSinifi}"))
                {
                    foreach (ManagementBaseObject obj in searcher.Get())
                    {
                        // Eğer koşul varsa ve sağlanıyorsa veya koşul yoksa
                        if (kosulOzellik == null || (obj[kosulOzellik] != null && (bool)obj[kosulOzellik]))
                        {
                            // A matching object whose property is null still counts as found and
                            // yields "Bilinmiyor" rather than moving on to the next object.
                            return obj[wmiOzelligi]?.ToString() ?? "Bilinmiyor";
                        }
                    }
                }
            }
            catch
            {
            }

            return "Bilinmiyor";
        }

        /// <summary>
        /// Only fixed, non-USB disks are queried. Returns "HddNoBulunmadı" only when an exception
        /// is thrown.
        /// </summary>
        public static string HddSeriAl()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT DeviceID, SerialNumber FROM Win32_DiskDrive WHERE MediaType='Fixed hard disk media' and InterfaceType !='USB'");

                string seri = "";
                // Each pass overwrites seri, so with several disks the value from the last one
                // returned wins. With no matching disks seri stays "" and the method returns an
                // empty string.
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    seri = queryObj["SerialNumber"]?.ToString();

                    if (!string.IsNullOrEmpty(seri))
                    {
                        // A serial that is null, empty or shorter than 3 characters, for example
                        // "0", is replaced by the C: volume serial.
                        if (seri.Length < 3)
                        {
                            seri = GetCDiskSerial();
                        }
                    }
                    else
                    {
                        seri = GetCDiskSerial();
                    }
                }

                // Trimming removes the padding spaces that some disk serials carry.
                return seri.Trim();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Hata: " + ex.Message);
            }

            return "HddNoBulunmadı";
        }


        /// <summary>
        /// Each of the 16 hash bytes is written as two uppercase hex digits, for example 0x0A
        /// becomes "0A", giving 32 characters.
        /// </summary>
        private static string MD5HashOlustur(string giris)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] girisBytes = Encoding.UTF8.GetBytes(giris);
                byte[] hashBytes = md5.ComputeHash(girisBytes);

                StringBuilder sb = new StringBuilder();
                foreach (byte b in hashBytes)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
        /// <summary>
        /// Resolves to LocalApplicationData\Diags\firmaDiags_cache.dat for the current user.
        /// </summary>
        private static readonly string dosyaYolu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Diags", "firmaDiags_cache.dat");


        /// <summary>
        /// Overwrites any earlier file. Errors are only written to the console, so a caller cannot
        /// tell whether the save worked.
        /// </summary>
        public static void LokalFirmaKaydet(frLic firma)
        {
            try
            {
                // CreateDirectory does nothing if the folder already exists, and it must run
                // before the write because WriteAllText does not create folders.
                Directory.CreateDirectory(Path.GetDirectoryName(dosyaYolu));

                string json = JsonConvert.SerializeObject(firma);
                string sifreliData = EncryptString(json);

                File.WriteAllText(dosyaYolu, sifreliData);

            }
            catch (Exception ex)
            {
                Console.WriteLine("LokalFirmaKaydet Hata: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null when the file is missing, cannot be decrypted, or does not deserialize, so
        /// these cases look the same to the caller.
        /// </summary>
        public static frLic LokalFirmaOku()
        {
            try
            {
                if (!File.Exists(dosyaYolu)) return null;

                string sifreliData = File.ReadAllText(dosyaYolu);
                string json = DecryptString(sifreliData);

                if (json == null) return null;

                return JsonConvert.DeserializeObject<frLic>(json);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Static initializers run in textual order, so GetValidKey is ready before any encrypt or
        /// decrypt call. 32 bytes selects AES-256, and 16 bytes matches the AES block size required
        /// for the IV.
        /// </summary>
        private static readonly byte[] Key = GetValidKey("AES_KEY_PLACEHOLDER", 32);
        private static readonly byte[] IV = GetValidKey("AES_IV_PLACEHOLDER", 16);
        /// <summary>
        /// For example, a 5-byte UTF-8 string with length 32 becomes those 5 bytes followed by 27
        /// zero bytes, and a 40-byte string is cut to 32.
        /// </summary>
        private static byte[] GetValidKey(string key, int length)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            Array.Resize(ref keyBytes, length); // Fazla uzunsa kes, azsa null ile doldur
            return keyBytes;
        }


        public static string EncryptString(string plainText)
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // Uses the Aes defaults (CBC mode, PKCS7 padding), with the text written as
                    // UTF-8 by StreamWriter.
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(plainText);
                    }
                    // ToArray comes after the using block so the disposed CryptoStream has already
                    // flushed the final padded block; reading earlier would lose it.
                    return Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
        }

        public static string DecryptString(string cipherText)
        {
            try
            {
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = Key;
                    aesAlg.IV = IV;

                    // A null input, invalid Base64, a wrong key or bad padding all throw here, and
                    // the catch returns null.
                    using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(cipherText)))
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        return srDecrypt.ReadToEnd();
                    }
                }
            }
            catch
            {
                return null;
            }
        }
        public static frLic LicSorgula(string donanimKimlik)
        {
            try
            {
                // TLS 1.2'yi zorla
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;


                // ServicePointManager is process-wide, so this forces TLS 1.2 for every later
                // connection the process makes, not just this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;



                // donanimKimlik is appended to the URL without encoding, and the request is a POST
                // with no body.
                var client = new RestClient("https://api.license-service.example/api/getMd5?donanimKimlik=" + donanimKimlik);
                var request = new RestRequest(Method.POST);
                // Timeout is in milliseconds, so the call gives up after 4 seconds.
                request.Timeout = 4000;
                request.AddHeader("Accept", "application/json");
                request.Parameters.Clear(); // varsa eski parametreleri temizle

                IRestResponse response = client.Execute(request);
                // content boşsa hemen çık
                if (response.Content == "")
                {
                    return null;
                }
                // A null Content throws inside DeserializeObject, and so does text that is not
                // JSON; both end in the catch that returns null.
                var donen = JsonConvert.DeserializeObject<ApiResult>(response.Content);
                // donen null ise hemen çık
                if (donen != null)
                {
                    // Status true ise devam et
                    if (donen.Status)
                    {
                        if (donen.Message != "")
                        {
                            if (!string.IsNullOrEmpty(donen.Message))
                            {
                                // Message carries a second JSON document, so the frLic is decoded
                                // from a string inside the outer ApiResult JSON.
                                frLic lc = JsonConvert.DeserializeObject<frLic>(donen.Message);
                                return lc;
                            }
                        }
                    }
                }
                // Hiçbir şey yoksa null dön

                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same flow as LicSorgula, with dbAdi as an extra query parameter and no timeout set on
        /// the request.
        /// </summary>
        public static frLic LicDbAdiBas(string donanimKimlik, string dbAdi)
        {
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;


                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var client = new RestClient("https://api.license-service.example/api/getMd5Db?donanimKimlik=" + donanimKimlik + "&dbAdi=" + dbAdi);
                var request = new RestRequest(Method.POST);
                request.AddHeader("Accept", "application/json");
                request.Parameters.Clear(); // varsa eski parametreleri temizle
                IRestResponse response = client.Execute(request);
                // content boşsa hemen çık
                if (response.Content == "")
                {

                    return null;

                }

                var donen = JsonConvert.DeserializeObject<ApiResult>(response.Content);
                // donen null ise hemen çık
                if (donen != null)
                {
                    // Status true ise devam et
                    if (donen.Status)
                    {
                        if (donen.Message != "")
                        {
                            if (!string.IsNullOrEmpty(donen.Message))
                            {
                                frLic lc = JsonConvert.DeserializeObject<frLic>(donen.Message);
                                return lc;

                            }
                        }
                    }
                }


                // Hiçbir şey yoksa null dön

                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends all eleven values as query parameters in the order shown and handles the response
        /// the same way as LicSorgula.
        /// </summary>
        public static frLic Md5Bas(string md5, string gl, string vl, string ac, string tl, string prg,string skt,string hdd,string cpu,string ana,string cds)

        {
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;


                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var client = new RestClient("https://api.license-service.example/api/md5Bas?md5=" + md5 + "&gl=" + gl + "&vl=" + vl + "&ac=" + ac + "&tl=" + tl + "&prg=" + prg + "&skt=" + skt + "&hdd=" + hdd + "&cpu=" + cpu + "&ana=" + ana + "&cds=" + cds);
                var request = new RestRequest(Method.POST);
                request.AddHeader("Accept", "application/json");
                request.Parameters.Clear(); // varsa eski parametreleri temizle
                IRestResponse response = client.Execute(request);
                // content boşsa hemen çık
                if (response.Content == "")
                {

                    return null;

                }

                // Any failure (empty or invalid content, Status false, empty Message) gives null,
                // so a rejection cannot be told apart from a network error.
                var donen = JsonConvert.DeserializeObject<ApiResult>(response.Content);
                // donen null ise hemen çık
                if (donen != null)
                {
                    // Status true ise devam et
                    if (donen.Status)
                    {
                        if(donen.Message != "")
                        {
                            if (!string.IsNullOrEmpty(donen.Message))
                            {
                                frLic lc = JsonConvert.DeserializeObject<frLic>(donen.Message);
                                return lc;

                            }
                        }                        
                    }
                }


                // Hiçbir şey yoksa null dön

                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
