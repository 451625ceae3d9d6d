/*
 * Builds and checks machine-bound license data. Hardware identifiers are read through WMI and
 * NetworkInterface: the processor ID, the C: volume serial and the first network adapter's
 * physical address. Each is MD5-hashed by Md5Sifrele and cut to its last two hex characters. Uret
 * mixes two of these codes with random even numbers into one string. Kontrol and Ver split a
 * dot-separated six-field license into three machine codes plus day, month and year, and accept it
 * only while that date is after today; Ver also compares the machine codes. TarihOnayla adds a
 * separate cutoff-date check whose failure is remembered through a Reg flag.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Lib;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Web;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using System.Data.SqlClient;
using System.Resources;
using System.Management;
using System.Diagnostics;


namespace DalvoLin
{
    public class Lisans
    {
        /// <summary>
        /// Ten passes each append two characters. Pass 6 appends the processor code from IslemciAl
        /// and pass 9 the volume code from HddAl. Every other pass appends a random even number, so
        /// the result is always 20 characters: eight random pairs, with the processor code at
        /// characters 12-13 and the volume code at 18-19.
        /// </summary>
        public static string Uret()
        {
            Random rr = new Random();
            string licHepsi = "";
            int i = 0;
            while (i < 10)
            {
                if (i == 6)
                {
                     licHepsi = licHepsi + Lisans.IslemciAl();             
                }
                else if (i == 9)
                {
                    licHepsi = licHepsi + Lisans.HddAl();               
                }
                else
                {
                    bool kont = false;
                    int licgelenuret = 0;
                    while (kont == false)
                    {
                        // Next(11, 99) yields 11 to 98, and the loop redraws until the value is
                        // even. Each random pair is therefore 12 to 98 and never starts with zero.
                        licgelenuret = rr.Next(11, 99);
                        if (licgelenuret % 2 == 0)
                        {
                            kont = true;
                        }
                    }
                    licHepsi = licHepsi + licgelenuret.ToString();
                    int bucuret = rr.Next(11,99);
                }
                i++;
            }
            return licHepsi;
        }
        /// <summary>
        /// Hashes the C: volume serial and keeps the last two hex characters, which are the hex of
        /// the MD5's final byte. Any WMI failure, including a missing property, yields "EG".
        /// </summary>
        public static string HddAl()
        {
            try
            {
                string serial = string.Empty;
                ManagementObject ManObj = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
                ManObj.Get();
                serial = ManObj["VolumeSerialNumber"].ToString();

                string md5num = Md5Sifrele(serial.Trim());

                if (!string.IsNullOrEmpty(md5num))
                {
                    md5num = md5num.Substring(md5num.Length - 2);
                }
                else
                {
                    return "EG";
                }
                return md5num;
            }
            catch (Exception hatakod)
            {
                return "EG";
            }
        }
        /// <summary>
        /// Takes the ProcessorId of the first Win32_Processor row only, even if that value is null.
        /// A null id makes Trim throw, and the catch turns that into "EG".
        /// </summary>
        public static string IslemciAl()
        {
            try
            {
                string serial = string.Empty;

                string query = "SELECT ProcessorId FROM Win32_Processor";
                ManagementObjectSearcher manObjSrc = new ManagementObjectSearcher(query);
                ManagementObjectCollection manObjCollection = manObjSrc.Get();
                foreach (ManagementObject manObj in manObjCollection)
                {
                    serial = (string)manObj["ProcessorId"];
                    break;
                }

                // CPU' ya ait seri olabilirmi kontrol edelim

                string md5num = Md5Sifrele(serial.Trim());

                if (!string.IsNullOrEmpty(md5num))
                {
                    md5num = md5num.Substring(md5num.Length - 2);
                }
                else
                {
                    return "EG";
                }
                return md5num;
            }
            catch (Exception hatakod)
            {
                return "EG";
            }
        }
        /// <summary>
        /// Reads a plain integer from the remote version page and returns true only when it parses,
        /// is positive and exceeds Ayar.Versiyon. Empty text, non-numeric text or any network error
        /// give false.
        /// </summary>
        static bool VersiyonOku()
        {
            try
            {
                Uri _url = new Uri("http://www.pos-updates.example/epVer.html");
                WebRequest wrGETURL = WebRequest.Create(_url);
                WebResponse oku = wrGETURL.GetResponse();
                // The response is decoded with the Windows Turkish code page 1254; for a
                // digits-only page this choice does not change the parsed number.
                StreamReader sr = new StreamReader(oku.GetResponseStream(), System.Text.Encoding.GetEncoding("windows-1254"));
                string veriler = sr.ReadToEnd();
                if(veriler != "")
                {
                    int inb = 0;
                    // int.TryParse accepts surrounding whitespace, so a trailing newline in the
                    // page still parses.
                    bool parsecevir = int.TryParse(veriler, out inb);
                    if(parsecevir == true)
                    {
                        if(inb>0)
                        {
                            if(inb>Ayar.Versiyon)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Launches EPUpdater.exe from the application's startup folder without waiting or passing
        /// arguments. A missing file throws to the caller, since nothing here catches it.
        /// </summary>
        static void GuncellemeEkrani()
        {
            Process.Start(Application.StartupPath + @"\EPUpdater.exe");
        }
        /// <summary>
        /// Returns false once a stored Reg flag equals "1". Otherwise it compares a fixed cutoff
        /// against a date from Lib.Ftp.TarihOnayla, or against today's local date when that call
        /// returns an empty string. Passing the cutoff writes the flag, so later calls fail without
        /// checking again.
        /// </summary>
        public static bool TarihOnayla()
        {
            try
            {
                string kapa = Reg.OkuLicTarihKapat();
                if (kapa == "1")
                {
                    return false;
                }
                string ftptarih = Lib.Ftp.TarihOnayla();
                if (ftptarih != "")
                {
                    // Convert.ToDateTime parses with the current culture. Text it cannot parse
                    // throws and lands in the catch, which returns true.
                    DateTime fttarih = Convert.ToDateTime(ftptarih);
                    if (fttarih > new DateTime(2028, 01, 01))
                    {
                        Reg.LicTarihKapat("1");
                        return false;
                    }
                    return true;
                }
                else
                {
                    if (DateTime.Today > new DateTime(2028, 01, 01))
                    {
                        Reg.LicTarihKapat("1");
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
            	Console.WriteLine(ex.Message.ToString());
                return true;
            }
        }
        /// <summary>
        /// Validates the stored license string from Reg.OkuLic by its date only. It must split on
        /// '.' into exactly six fields, field 5 must parse to a year above 2000, and fields 4 and 3
        /// must not be "00". The date built from year field 5, month field 4 and day field 3 must
        /// then be later than today. The first three fields are not compared here; Ver does that.
        /// </summary>
        public static bool Kontrol()
        {
            try
            {
                string lic = Reg.OkuLic();
                string tarihimiz = DateTime.Today.ToString("yyyy-MM-dd");

                string[] licBol = lic.Split('.');
                if (licBol.Length == 6)
                {
                    string licAylik = licBol[5].ToString();
                    if (licAylik != "2000")
                    {
                        int integ = 2000;
                        // The TryParse result is not checked, but a failed parse sets integ to 0,
                        // which then fails the > 2000 test.
                        bool parkec = int.TryParse(licAylik, out integ);
                        if (integ > 2000)
                        {
                            if (licBol[4].ToString() != "00")
                            {
                                if (licBol[3].ToString() != "00")
                                {
                                    int yilcevir = int.Parse(licBol[4].ToString());
                                    int gunecevir = int.Parse(licBol[3].ToString());
                                    // A month above 12, or a day beyond the month's length, makes
                                    // this constructor throw; the catch logs it and returns false.
                                    DateTime licexp = new DateTime(integ, yilcevir, gunecevir);
                                    if(!licexp.ToString().Contains("2000"))
                                    {
                                        // The test is strictly later than today, so a license
                                        // whose date equals today is already rejected.
                                        if (licexp > DateTime.Today)
                                        {
                                            // lisans en azından bir gün daha var       
                                            return true; 
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception hatakod)
            {
                // Failures are written both to the Lib.Log text log, prefixed "cl - ", and to the
                // console.
                Lib.Log.YazTxt("cl - " + hatakod.Message.ToString());
                Console.WriteLine(hatakod.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Returns the raw ProcessorId of the first processor with a non-empty id, rather than a
        /// hash. It returns "EG" when no processor has one or WMI fails.
        /// </summary>
        public static string VerProcessor()
        {
            try
            {
                string query = "SELECT ProcessorId FROM Win32_Processor";
                ManagementObjectSearcher manObjSrc = new ManagementObjectSearcher(query);
                ManagementObjectCollection manObjCollection = manObjSrc.Get();
                foreach (ManagementObject manObj in manObjCollection)
                {
                    string processorID = (string)manObj["ProcessorId"];
                    if (!string.IsNullOrEmpty(processorID))
                    {
                        return processorID;
                    }
                }
                return "EG";
            }
            catch (Exception hatakod)
            {
                return "EG";
            }
        }
        /// <summary>
        /// Returns the physical address of the first interface in the list only: Max is never
        /// assigned, so the first iteration always returns. An empty address or an empty list
        /// yields "EG".
        /// </summary>
        public static string VerNetwork()
        {
            try
            {
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
                string Max = string.Empty;
                foreach (NetworkInterface network in interfaces)
                {
                    if (Max == string.Empty)
                    {
                        IPInterfaceProperties properties = network.GetIPProperties();
                        string phy = network.GetPhysicalAddress().ToString();
                        if (!string.IsNullOrEmpty(phy))
                        {
                            return phy;
                        }
                        return "EG";
                    }
                }
                return "EG";
            }
            catch (Exception hatakod)
            {
                return "EG";
            }
        }
        /// <summary>
        /// Returns the raw C: volume serial rather than a hash. A missing property throws on
        /// ToString and becomes "EG".
        /// </summary>
        public static string VerHdd()
        {
            try
            {
                string serial = string.Empty;
                ManagementObject ManObj = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
                ManObj.Get();
                serial = ManObj["VolumeSerialNumber"].ToString();
                if (!string.IsNullOrEmpty(serial))
                {
                    return serial;
                }
                return "EG";
            }
            catch (Exception hatakod)
            {
                return "EG";
            }
        }
        /// <summary>
        /// Builds the three two-character machine codes and passes them, with the given day, month
        /// and year, to Reg.YaratLic. It then parses the string that call returns with the same
        /// six-field date checks as Kontrol. Fields 0, 1 and 2 must also equal the CPU, volume and
        /// network codes, in that order.
        /// </summary>
        public static bool Ver(string gunum, string ayim, string yilim)
        {
            try
            {
                // biz ilk makine bilgilerini alalım

                // cpu seri alalım
                string stCpuSerialx = string.Empty;
                string stHddSeriAl = string.Empty;
                string stNetSeriAl = string.Empty;

                stCpuSerialx = Lisans.VerProcessor();
                stHddSeriAl = Lisans.VerHdd();
                stNetSeriAl = Lisans.VerNetwork();
                // cpu id 

                string md5num = Lisans.Md5Sifrele(stCpuSerialx.Trim());

                if (!string.IsNullOrEmpty(md5num))
                {
                    md5num = md5num.Substring(md5num.Length - 2);
                }
                else
                {
                    // Md5Sifrele returns an empty string only when hashing throws, so this branch
                    // is reached only then.
                    md5num = "EG";
                }
                string sshdd = Lisans.Md5Sifrele(stHddSeriAl.Trim());
                if (!string.IsNullOrEmpty(sshdd))
                {
                    sshdd = sshdd.Substring(sshdd.Length - 2);
                }
                else
                {
                    sshdd = "EG";
                }
                string snet = Lisans.Md5Sifrele(stNetSeriAl.Trim());
                if (!string.IsNullOrEmpty(snet))
                {
                    snet = snet.Substring(snet.Length - 2);
                }
                else
                {
                    snet = "EG";
                }
                string gelenKey = md5num + sshdd + snet + DateTime.Today.ToString("dd") + DateTime.Today.ToString("MM") + DateTime.Today.ToString("yyyy");

                string donecek = Reg.YaratLic(md5num, sshdd, snet, gunum, ayim, yilim);

                string tarihimiz = DateTime.Today.ToString("yyyy-MM-dd");

                string[] licBol = donecek.Split('.');
                if (licBol.Length == 6)
                {                                     
                    string licAylik = licBol[5].ToString();
                    if (licAylik != "2000")
                    {
                        int integ = 2000;
                        bool parkec = int.TryParse(licAylik, out integ);
                        if (integ > 2000)
                        {
                            if (licBol[4].ToString() != "00")
                            {
                                if (licBol[3].ToString() != "00")
                                {
                                    int yilcevir = int.Parse(licBol[4].ToString());
                                    int gunecevir = int.Parse(licBol[3].ToString());
                                    DateTime licexp = new DateTime(integ, yilcevir, gunecevir);
                                    if(!licexp.ToString().Contains("2000"))
                                    {
                                        if (licexp > DateTime.Today)
                                        {
                                            // Fields 0-2 must match the codes computed on this
                                            // machine, so a license made for other hardware fails
                                            // even with a future date.
                                            if (md5num == licBol[0])
                                            {
                                                if (sshdd == licBol[1])
                                                {
                                                    if (snet == licBol[2])
                                                    {
                                                        // tüm bilgiler uyuyor 
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }

                }
                return false;
            }
            catch (Exception hatakod)
            {
                Console.WriteLine(hatakod.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Returns the MD5 of the ASCII bytes of str as 32 uppercase hex digits with no separators,
        /// because BitConverter.ToString on a single byte yields two digits and no dash. Non-ASCII
        /// characters are replaced before hashing. An exception, for example from a null str,
        /// yields an empty string, while an empty str still hashes to 32 digits.
        /// </summary>
        public static string Md5Sifrele(string str)
        {
            string md5Str = string.Empty;
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider X = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] bs = System.Text.Encoding.ASCII.GetBytes(str);
                byte[] hs = X.ComputeHash(bs);
                // This only sizes the builder's capacity: 16 hash bytes give 16*3 + 16/8.0 = 50,
                // more than the 32 characters actually appended.
                int Elen = (int)Math.Round((hs.Length * 3 + hs.Length / 8.0));
                System.Text.StringBuilder senin = new System.Text.StringBuilder(Elen);//sonunda kaçar byte ayıracýz
                for (int i = 0; i <= hs.Length - 1; i++)
                {
                    senin.Append(BitConverter.ToString(hs, i, 1));
                }
                // TrimEnd(' ') has nothing to remove, since hex digits contain no spaces.
                md5Str = senin.ToString().TrimEnd(' ');
            }
            catch (Exception exc)
            {
                return "";
            }
            return md5Str;
        }
    }
}
