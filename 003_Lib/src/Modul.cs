/*
 * Holds process-wide on/off flags for optional features. Each flag is static and defaults to false
 * until some code sets it, so all readers share one value.
 */
namespace Lib
{
    public class Modul
    {
        public static bool Sevkiyat { get; set; }
        public static bool Paket { get; set; }
        public static bool Uretim { get; set; }
        public static bool Rezervasyon { get; set; }
        public static bool CokluDepo { get; set; }
        public static bool Ihracat { get; set; }
        public static bool EDonusum { get; set; }
        public static bool Sube { get; set; }
        public static bool CekSenet { get; set; }
        public static bool Sms { get; set; }
    }
}
