/*
 * Extension methods that pass a decimal, a bool or a DateTime on to Format.Dec, Format.Bit and
 * Tarih.GunSonu and return their result.
 */
using System;

namespace Lib
{
    public static class StringE
    {
        public static string Dec(this decimal val)
        {
            return Format.Dec(val);
        }
        public static string Bit(this bool durum)
        {
            return Format.Bit(durum);
        }
        public static DateTime GunSonu(this DateTime trh)
        {
            return Tarih.GunSonu(trh);
        }
    }
}
