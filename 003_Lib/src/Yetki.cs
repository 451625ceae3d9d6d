/*
 * Holds the current user's permissions as static flags shared by the whole process. YetkiCek calls
 * VT.ListYetki for the user, then reads that user's frKullaniciYetki rows with Dapper. Each flag
 * is set from the Yazma value of the row whose YetkiAdi matches one exact Turkish name. The flags
 * keep their values until the next call, so they reflect whichever user was loaded last.
 */
using Dapper;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace Lib
{
    public static class Yetki
    {
        public static bool MasaTasima
        {
            get;
            set;
        }

        public static bool YazdirilanUrunuSilme
        {
            get;
            set;
        }

        public static bool AyarlaraGiris
        {
            get;
            set;
        }

        public static bool FiyatDegistirme
        {
            get;
            set;
        }

        public static bool ZRaporu
        {
            get;
            set;
        }

        public static bool SatisFisi
        {
            get;
            set;
        }

        public static bool KaliciFiyatDegistirme
        {
            get;
            set;
        }

        public static bool SubeDegistirme
        {
            get;
            set;
        }

        public static bool KullaniciYonetimi
        {
            get;
            set;
        }

        public static bool SatisEkranindaUrunDuzenle
        {
            get;
            set;
        }

        public static bool SatisEkranindaUrunSil
        {
            get;
            set;
        }

        public static bool YetkiCek(SqlConnection con, int kullaniciId)
        {
            // If any expected YetkiAdi has no row, FirstOrDefault returns null and reading Yazma
            // throws; the exception is swallowed and false is returned, with flags set before that
            // point updated and the rest keeping their earlier values.
            try
            {
                VT.ListYetki(con, kullaniciId);

                // The user id is passed as a Dapper parameter instead of being written into the
                // SQL text.
                string sql = "select * from frKullaniciYetki where KullaniciId = @KullaniciId";
                var yetkiler = con.Query<frKullaniciYetki>(sql, new { KullaniciId = kullaniciId }).ToList();
                // Names must match exactly, Turkish characters and case included; if several rows
                // share a name, the first one returned is used.
                MasaTasima = yetkiler.Where(u => u.YetkiAdi == "Masa Taşıma").FirstOrDefault().Yazma;
                YazdirilanUrunuSilme = yetkiler.Where(u => u.YetkiAdi == "Yazdırılan Ürünü Silme").FirstOrDefault().Yazma;
                AyarlaraGiris = yetkiler.Where(u => u.YetkiAdi == "Ayarlara Giriş").FirstOrDefault().Yazma;
                FiyatDegistirme = yetkiler.Where(u => u.YetkiAdi == "Fiyat Değiştirme").FirstOrDefault().Yazma;
                ZRaporu = yetkiler.Where(u => u.YetkiAdi == "Z Raporu").FirstOrDefault().Yazma;
                SatisFisi = yetkiler.Where(u => u.YetkiAdi == "Satış Fişi").FirstOrDefault().Yazma;
                KaliciFiyatDegistirme = yetkiler.Where(u => u.YetkiAdi == "Kalıcı Fiyat Değiştirme").FirstOrDefault().Yazma;
                SubeDegistirme = yetkiler.Where(u => u.YetkiAdi == "Şube Değiştirme").FirstOrDefault().Yazma;
                KullaniciYonetimi = yetkiler.Where(u => u.YetkiAdi == "Kullanıcı Yönetimi").FirstOrDefault().Yazma;
                SatisEkranindaUrunDuzenle = yetkiler.Where(u => u.YetkiAdi == "Satış Ekranında Ürün Düzenle").FirstOrDefault().Yazma;
                SatisEkranindaUrunSil = yetkiler.Where(u => u.YetkiAdi == "Satış Ekranında Ürün Sil").FirstOrDefault().Yazma;





                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
