/*
 * Holds the signed-in user statically; Log.Yzdb reads Kullanicim.Id.
 */
namespace Lib
{
    public static class Login
    {
        public static frKullanici Kullanicim { get; set; }
        public static string Kullanici { get; set; }
        public static int KullaniciId { get; set; }
    }
}
