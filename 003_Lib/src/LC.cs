/*
 * Gathers a hardware and environment profile of the current Windows machine for a license record.
 * DonanimCek fills one frLisansDonanim from program settings, values from Reg and nineteen WMI
 * lookups. Each lookup is a separate call to Cek with one HT value, and GetCDiskSerial adds the C:
 * volume serial. Cek and GetCDiskSerial turn their own failures into the text "-", so a missing or
 * unreadable property becomes "-" instead of aborting the profile. Every lookup runs its own WMI
 * query, so a complete profile queries WMI twenty times.
 */
using System;
using System.Management;

namespace Lib
{
    public class LC
    {
        /// <summary>
        /// Cek and GetCDiskSerial catch their own exceptions, so a null result comes from another
        /// member of the initializer throwing. Hardware gaps appear as "-" fields in a returned
        /// object instead.
        /// </summary>
        public static frLisansDonanim DonanimCek()
        {
            try
            {
                // Each HT value is requested exactly once. The lookups do not depend on each
                // other, so the initializer order, which differs from the enum order, has no
                // effect on the values.
                frLisansDonanim d = new frLisansDonanim()
                {
                    Bayi = Ayar.ProgramAdi,
                    Tarih = DateTime.Now,
                    PcAdi = Genel.BilgisayarAdiOgren(),
                    PcKullanici = System.Environment.UserName,
                    SqlData = Reg.sqldata,
                    SqlYol = Reg.sqlsunucu,
                    LisansNo = Reg.OkuLic(),
                    BIOSSeri = LC.Cek(LC.HT.BIOSSeri),
                    CPUAdi =LC.Cek(LC.HT.CPUAdi),
                    CPUCekirdek = LC.Cek(LC.HT.CPUCekirdek),
                    CPUId = LC.Cek(LC.HT.CPUId),
                    GPUAdi = LC.Cek(LC.HT.GPUAdi),
                    GPUMiktar = LC.Cek(LC.HT.GPUMiktar),
                    HDDBoyut = LC.Cek(LC.HT.HDDBoyut),
                    HDDModel = LC.Cek(LC.HT.HDDModel),
                    HDDSeri = LC.Cek(LC.HT.HDDSeri),
                    MACAdres = LC.Cek(LC.HT.MACAdres),
                    HDDTuru = LC.Cek(LC.HT.HDDTuru),
                    MAINModel = LC.Cek(LC.HT.MAINModel),
                    MAINSeri = LC.Cek(LC.HT.MAINSeri),
                    MAINUretici = LC.Cek(LC.HT.MAINUretici),
                    RAMMiktar = LC.Cek(LC.HT.RAMMiktar),
                    RAMUretici = LC.Cek(LC.HT.RAMUretici),
                    WINUUID = LC.Cek(LC.HT.WINUUID),
                    OSModel = LC.Cek(LC.HT.OSModel),
                    OSSurum = LC.Cek(LC.HT.OSSurum),
                    CSerial=GetCDiskSerial()

                };


                return d;
            }
            catch (Exception)
            {

                return null;
            }
        }
        /// <summary>
        /// Binds directly to the Win32_LogicalDisk instance for drive C: and loads it with Get. If
        /// drive C: is absent or VolumeSerialNumber is null, the exception path returns "-".
        /// </summary>
        public static string GetCDiskSerial()
        {
            try
            {
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
                disk.Get();
                string deger = disk["VolumeSerialNumber"].ToString();
                return deger;
            }
            catch (Exception)
            {
                return "-";
            }
        }
        /// <summary>
        /// Creates a searcher for every hardware class but runs only the one selected by tip,
        /// because a ManagementObjectSearcher queries WMI only when Get is called. Each case walks
        /// the returned instances and keeps the first value of one property that converts to text.
        /// A tip with no matching case returns "-".
        /// </summary>
        private static string Cek(LC.HT tip)
        {
            try
            {
                // Stays as the result when the query returns no instances.
                var deger = "-";
                var cpu = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
                var ram = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMemory");
                var hdd = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                var gpu = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");
                var main = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                var os = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                var bio = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
                var card = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter WHERE MACAddress IS NOT NULL");
                var csp = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct");

                // In every case the break inside try leaves only the foreach, and the break after
                // the loop leaves the switch.
                switch (tip)
                {
                    // For each instance, a null property makes ToString throw; the catch resets
                    // deger to "-", logs the message and moves on to the next instance. Example:
                    // with two processors whose first Name is null and second is set, the second
                    // Name is returned and one log line is written.
                    case LC.HT.CPUAdi:
                        foreach (ManagementObject result in cpu.Get())
                        {
                            try
                            {
                                deger = result["Name"].ToString();
                                // Stops at the first instance whose value converts, so later
                                // instances are never read.
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // NumberOfCores of the first processor that reports it, not a total across all
                    // processors.
                    case LC.HT.CPUCekirdek:
                        foreach (ManagementObject result in cpu.Get())
                        {
                            try
                            {
                                deger = result["NumberOfCores"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // ProcessorId of the first processor instance with a non-null value.
                    case LC.HT.CPUId:
                        foreach (ManagementObject result in cpu.Get())
                        {
                            try
                            {
                                deger = result["ProcessorId"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // Capacity of the first memory module only. With two modules of 8589934592
                    // bytes each, the result is 8589934592, not 17179869184.
                    case LC.HT.RAMMiktar:
                        foreach (ManagementObject result in ram.Get())
                        {
                            try
                            {
                                deger = result["Capacity"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // Manufacturer of the first memory module that reports one.
                    case LC.HT.RAMUretici:
                        foreach (ManagementObject result in ram.Get())
                        {
                            try
                            {
                                deger = result["Manufacturer"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // The disk cases each pick their value on their own, so model, size, interface
                    // type and serial can come from different drives when the first drive lacks
                    // one of them.
                    case LC.HT.HDDModel:
                        foreach (ManagementObject result in hdd.Get())
                        {
                            try
                            {
                                deger = result["Model"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // Size of the first drive that reports one, returned as the raw byte count
                    // text without formatting.
                    case LC.HT.HDDBoyut:
                        foreach (ManagementObject result in hdd.Get())
                        {
                            try
                            {
                                deger = result["Size"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // InterfaceType text of the first drive that reports one.
                    case LC.HT.HDDTuru:
                        foreach (ManagementObject result in hdd.Get())
                        {
                            try
                            {
                                deger = result["InterfaceType"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // SerialNumber of the first drive with a non-null serial, returned as WMI
                    // gives it.
                    case LC.HT.HDDSeri:
                        foreach (ManagementObject result in hdd.Get())
                        {
                            try
                            {
                                deger = result["SerialNumber"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // Name of the first video controller that reports one.
                    case LC.HT.GPUAdi:
                        foreach (ManagementObject result in gpu.Get())
                        {
                            try
                            {
                                deger = result["Name"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // AdapterRAM of the first video controller, as raw number text.
                    case LC.HT.GPUMiktar:
                        foreach (ManagementObject result in gpu.Get())
                        {
                            try
                            {
                                deger = result["AdapterRAM"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // Board values come from the first Win32_BaseBoard instance that has the
                    // property.
                    case LC.HT.MAINUretici:
                        foreach (ManagementObject result in main.Get())
                        {
                            try
                            {
                                deger = result["Manufacturer"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // The Product property is used as the board model.
                    case LC.HT.MAINModel:
                        foreach (ManagementObject result in main.Get())
                        {
                            try
                            {
                                deger = result["Product"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    case LC.HT.MAINSeri:
                        foreach (ManagementObject result in main.Get())
                        {
                            try
                            {
                                deger = result["SerialNumber"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // Caption and, in the next case, Version of the first operating system
                    // instance.
                    case LC.HT.OSModel:
                        foreach (ManagementObject result in os.Get())
                        {
                            try
                            {
                                deger = result["Caption"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    case LC.HT.OSSurum:
                        foreach (ManagementObject result in os.Get())
                        {
                            try
                            {
                                deger = result["Version"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // SerialNumber of the first BIOS instance that reports one.
                    case LC.HT.BIOSSeri:
                        foreach (ManagementObject result in bio.Get())
                        {
                            try
                            {
                                deger = result["SerialNumber"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // The WQL filter already drops adapters without a MAC, so the first remaining
                    // adapter's address is used; which adapter comes first depends on WMI's
                    // enumeration order.
                    case LC.HT.MACAdres:
                        foreach (ManagementObject result in card.Get())
                        {
                            try
                            {
                                deger = result["MACAddress"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                    // UUID of the first computer system product instance.
                    case LC.HT.WINUUID:
                        foreach (ManagementObject result in csp.Get())
                        {
                            try
                            {
                                deger = result["UUID"].ToString();
                                break;
                            }
                            catch (Exception ex)
                            {
                                deger = "-";
                                Log.YazTxt(ex.Message.ToString());
                            }
                        }
                        break;
                }
                // Holds either the first converted value or "-" when no instance gave one.
                return deger;


            }
            catch (Exception ex)
            {
                // Failures outside the per-instance catches, such as a query error raised by Get,
                // are logged with the tip name and give "-".
                Log.YazTxt(tip.ToString() + " // " + ex.Message.ToString());
                return "-";
            }
        }
        /// <summary>
        /// Selects the single WMI property that Cek reads. Values run without gaps from 0 to 18,
        /// one per hardware field that DonanimCek fills through Cek.
        /// </summary>
        private enum HT
        {
            CPUAdi = 0,
            CPUCekirdek = 1,
            CPUId = 2,
            RAMMiktar = 3,
            RAMUretici = 4,
            HDDModel = 5,
            HDDBoyut = 6,
            HDDTuru = 7,
            HDDSeri = 8,
            GPUAdi = 9,
            GPUMiktar = 10,
            MAINUretici = 11,
            MAINModel = 12,
            MAINSeri = 13,
            OSModel = 14,
            OSSurum = 15,
            BIOSSeri = 16,
            MACAdres = 17,
            WINUUID = 18
        }
    }
}
