/*
 * Static data-access helpers on the partial class VT take a caller-supplied SqlConnection and use
 * Dapper to map SQL text or stored-procedure results onto model objects. Every method runs inside
 * try/catch, passes any exception to Log.Yzdb with the class and method name, and then returns an
 * empty list, null, 0, -1 or false. ListFiyatRaporu calls ListReceteDetay to derive a cost when a
 * product's last purchase price is zero. ListReceteDetay calls sp_ListReceteDetay and
 * dbo.getMaliyet up to three recipe levels deep. The image methods have SQL Server read a file
 * through OPENROWSET BULK and then link the stored row to its owner.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Returns the ingredient product names of the recipe whose OrjUrunId is urunId, skipping
        /// products flagged BarkoddaGizle. Rows are ordered by KullanilanMiktar descending, so the
        /// ingredient used in the largest amount comes first.
        /// </summary>
        public static List<TepsiBarkodHammadde> TepsiBarkodHammadde(SqlConnection con, int urunId)
        {
            try
            {
                string sql = string.Format(@"select u.UrunAdi, u.UrunAdiEng from frReceteDetay rd
                                inner join frUrun u on u.Id = rd.KullanilanUrunId
                                where rd.OrjUrunId = {0} and u.BarkoddaGizle = 0 order by rd.KullanilanMiktar desc", urunId);
                var hammaddeler = con.Query<TepsiBarkodHammadde>(sql).ToList();
                // When an ingredient has a non-empty UrunAdiEng, it overwrites UrunAdi. For
                // example, UrunAdi "Un" with UrunAdiEng "Flour" yields "Flour", while a null or
                // empty English name keeps "Un".
                foreach (var h in hammaddeler)
                {
                    if (!string.IsNullOrEmpty(h.UrunAdiEng))
                    {
                        h.UrunAdi = h.UrunAdiEng;
                    }
                }
                return hammaddeler;
            }
            catch(Exception ex)
            {
                // The empty list returned here looks the same to callers as a recipe with no
                // visible ingredients.
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<TepsiBarkodHammadde>();
            }
        }

        /// <summary>
        /// Builds recipe-shaped rows from frDepoTransfer conversion records (Donusum = 1) whose
        /// UrunId is urunId. BirimMaliyet is Maliyet divided by Miktar, and the Maliyet &gt; 0 and
        /// Miktar &gt; 0 filters keep that division away from zero. By the aliases, OrjUrun is the
        /// name of urunId itself and Malzeme is the name of the transfer's OrjUrunId. OrjMiktar is
        /// fixed at 1 and SonAlis at 0.
        /// </summary>
        public static List<frReceteDetay> ListReceteCl(SqlConnection con, int urunId)
        {
            try
            {
                string sql = string.Format(@"select
                                1 as OrjMiktar,
                                orjBirim.Birim as OrjBirim,
                                u.UrunAdi as OrjUrun,
                                dp.Miktar as KullanilanMiktar,
                                b.Birim,
                                orjUrun.UrunAdi as Malzeme,
                                0 as SonAlis,
                                (dp.Maliyet / dp.Miktar) as BirimMaliyet
                                from frDepoTransfer dp
                                inner join frUrun orjUrun on orjUrun.Id = dp.OrjUrunId
                                inner join frBirim orjBirim on orjBirim.Id = orjUrun.BirimId
                                inner join frUrun u on u.Id = dp.UrunId
                                inner join frBirim b on b.Id = u.BirimId
                                where dp.Donusum = 1 and dp.Maliyet > 0 
                                and dp.Miktar > 0 and dp.UrunId = {0}", urunId);
                var detay = con.Query<frReceteDetay>(sql).ToList();
                // When there are two or more rows, a summary row is appended with the plain,
                // unweighted average unit cost. For example, unit costs 10 and 14 add a row with
                // 12. A single row gets no summary, and an empty result stays empty.
                if(detay.Count > 1)
                {
                    frReceteDetay detayOzet = new frReceteDetay();
                    detayOzet.Malzeme = "ORTALAMA MALİYET";
                    detayOzet.BirimMaliyet = detay.Sum(u => u.BirimMaliyet) / detay.Count();
                    detay.Add(detayOzet);
                }
                return detay;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frReceteDetay>();
            }
        }

        /// <summary>
        /// Returns the recipe lines of urunId for branch subeId, filling BirimMaliyet from
        /// dbo.getMaliyet at the date trh. For an ingredient whose SonAlis is 0, the cost of that
        /// ingredient's own recipe is added on top, nesting at most three levels.
        /// </summary>
        public static List<frReceteDetay> ListReceteDetay(SqlConnection con, int subeId, int urunId, DateTime trh)
        {
            try
            {
                // trh is replaced by the value from Tarih.GunSonu before any query. That same
                // value is passed to every stored-procedure call and formatted into every
                // getMaliyet call below.
                trh = Tarih.GunSonu(trh);
                var obj = new
                {
                    OrjUrunId = urunId,
                    SubeId = subeId,
                    MasaId = 0,
                    Tarih = trh
                };
                // MasaId is always sent as 0, and the command timeout is set to Int32.MaxValue
                // seconds so that long recipe queries are not cut off.
                var list = con.Query<frReceteDetay>("sp_ListReceteDetay", obj, null, true, Int32.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                foreach (var d in list)
                {
                    // The scalar function receives the line's OrjUrunId, the branch, the
                    // ingredient id and the date as a quoted 'yyyy-MM-dd HH:mm:ss' literal.
                    // FirstOrDefault yields 0 when no row comes back.
                    d.BirimMaliyet = con.Query<decimal>(string.Format("select dbo.getMaliyet({0}, {1}, {2}, '{3}')", d.OrjUrunId, subeId, d.KullanilanUrunId, trh.ToString("yyyy-MM-dd HH:mm:ss"))).FirstOrDefault();
                    // A zero SonAlis sends the ingredient through its own recipe. A non-zero
                    // SonAlis keeps only the getMaliyet value.
                    if (d.SonAlis == 0)
                    {
                        var obj1 = new
                        {
                            OrjUrunId = d.KullanilanUrunId,
                            SubeId = subeId,
                            MasaId = 0,
                            Tarih = trh
                        };
                        var list1 = con.Query<frReceteDetay>("sp_ListReceteDetay", obj1, null, true, Int32.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                        foreach (var d1 in list1)
                        {
                            d1.BirimMaliyet = con.Query<decimal>(string.Format("select dbo.getMaliyet({0}, {1}, {2}, '{3}')", d1.OrjUrunId, subeId, d1.KullanilanUrunId, trh.ToString("yyyy-MM-dd HH:mm:ss"))).FirstOrDefault();
                            // At the second level, a deeper recipe is read only when getMaliyet
                            // returned exactly 0 for that sub-ingredient.
                            if(d1.BirimMaliyet == 0)
                            {
                                var obj2 = new
                                {
                                    OrjUrunId = d1.KullanilanUrunId,
                                    SubeId = subeId,
                                    MasaId = 0,
                                    Tarih = trh
                                };
                                var list2 = con.Query<frReceteDetay>("sp_ListReceteDetay", obj2, null, true, Int32.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                                foreach (var d2 in list2)
                                {
                                    var birimMaliyet = con.Query<decimal>(string.Format("select dbo.getMaliyet({0}, {1}, {2}, '{3}')", d2.OrjUrunId, subeId, d2.KullanilanUrunId, trh.ToString("yyyy-MM-dd HH:mm:ss"))).FirstOrDefault();
                                    // Each third-level cost is scaled by the second-level line's
                                    // usage ratio. For example, getMaliyet 5, KullanilanMiktar 2
                                    // and OrjMiktar 4 add 2.5. An OrjMiktar of 0 raises a decimal
                                    // DivideByZeroException, which ends in the catch and returns
                                    // an empty list.
                                    birimMaliyet = (birimMaliyet * d1.KullanilanMiktar) / d1.OrjMiktar;
                                    d1.BirimMaliyet += birimMaliyet;
                                }
                            }
                        }
                        // The sub-recipe's line costs are summed and scaled by the top-level
                        // line's KullanilanMiktar / OrjMiktar, then added to that line's own
                        // getMaliyet result. For example, a sum of 30 with ratio 0.5 / 1 adds 15.
                        // An empty sub-recipe adds 0.
                        var totalBirimMaliyet = list1.Sum(u => u.BirimMaliyet);
                        totalBirimMaliyet = (totalBirimMaliyet * d.KullanilanMiktar) / d.OrjMiktar;
                        d.BirimMaliyet += totalBirimMaliyet;
                    }
                }
                // Only the top-level lines are returned; the expanded sub-lines serve only to
                // raise their parent's BirimMaliyet.
                return list;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frReceteDetay>();
            }
        }

        /// <summary>
        /// Lists active reservations, newest Id first. Each row carries the database server's
        /// current time in Saat: CONVERT style 108 gives hh:mi:ss, and VARCHAR(5) cuts it to hh:mi.
        /// </summary>
        public static List<frRezervasyon> ListRezervasyon(SqlConnection con, bool otel)
        {
            try
            {
                // With inner joins, a reservation whose table or salon row is missing is dropped
                // from the result.
                string sql = @"select
                            (SELECT CONVERT(VARCHAR(5),getdate(),108)) as Saat,
                            r.*, isnull((m.Masa),'') as Masa, isnull((s.Salon),'') as Salon
                            from frRezervasyon r
                            inner join frMasa m on m.Id = r.MasaId
                            inner join frSalon s on s.Id = m.SalonId
                            where r.Aktif = 1 order by r.Id desc";
                // In the otel case, only reservations with MasaId = 0 are kept. The left joins
                // then find no table, so isnull turns Masa and Salon into empty strings.
                if (otel)
                {
                    sql = @"select
                            (SELECT CONVERT(VARCHAR(5),getdate(),108)) as Saat,
                            r.*, isnull((m.Masa),'') as Masa, isnull((s.Salon),'') as Salon
                            from frRezervasyon r
                            left join frMasa m on m.Id = r.MasaId
                            left join frSalon s on s.Id = m.SalonId
                            where r.Aktif = 1 and r.MasaId = 0 order by r.Id desc";
                }
                var rezList = con.Query<frRezervasyon>(sql).ToList();
                return rezList;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frRezervasyon>();
            }
        }

        /// <summary>
        /// Runs sp_StokHareket for the Bas–Bit range and then fills the two display fields on each
        /// movement.
        /// </summary>
        public static List<StokHareket> StokHareketleri(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                var obj = new
                {
                    Bas = bas,
                    Bit = bit
                };
                var liste = con.Query<StokHareket>("sp_StokHareket", obj, null, true, Int32.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                foreach(var h in liste)
                {
                    // Only EvrakTipi values 1, 2 and 3 get a label. Any other value leaves
                    // _EvrakTipi as Dapper mapped it.
                    if (h.EvrakTipi == 1) h._EvrakTipi = Dil.Fis;
                    else if (h.EvrakTipi == 2) h._EvrakTipi = "İrsaliye";
                    else if (h.EvrakTipi == 3) h._EvrakTipi = "Fatura";
                    // Tip 1 reads as Dil.Giris, and every other Tip value, including 0, reads as
                    // "Çıkış".
                    h._IslemTipi = h.Tip == 1 ? Dil.Giris : "Çıkış";
                }
                return liste;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<StokHareket>();
            }
        }

        /// <summary>
        /// Takes the id of a single invoice line and returns every line of the same invoice. The
        /// first query only finds that invoice's FaturaId.
        /// </summary>
        public static List<frFaturaDetay> FaturaDetayListe(SqlConnection con, int detayId)
        {
            try
            {
                var sql = string.Format("select * from frFaturaDetay where Id = {0}", detayId);
                var detay = con.Query<frFaturaDetay>(sql).FirstOrDefault();
                if (detay != null)
                {
                    sql = string.Format("select * from frFaturaDetay where FaturaId = {0}", detay.FaturaId);
                    var detayList = con.Query<frFaturaDetay>(sql).ToList();
                    return detayList;
                }
                else
                {
                    // An unknown detail id gives an empty list instead of null.
                    return new List<frFaturaDetay>();
                }        
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frFaturaDetay>();
            }
        }

        /// <summary>
        /// Returns the frFatura row with this id. If no row matches, FirstOrDefault gives null, and
        /// the catch also returns null.
        /// </summary>
        public static frFatura FaturaBilgi(SqlConnection con, int id)
        {
            try
            {
                string sql = string.Format(@"select * from frFatura where Id = {0}", id);
                var fatura = con.Query<frFatura>(sql).FirstOrDefault();
                return fatura;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Loads an invoice with all its lines for editing. Each line gets its product name, its
        /// unit name through the line's own BirimId, and Kdv copied from KdvOran. Toplam and Tutar
        /// both start as Miktar * Fiyat, with ISNULL turning a null product into 0.
        /// </summary>
        public static FaturaDetayDuzen FaturaDuzenle(SqlConnection con, int id)
        {
            try
            {
                string sql = string.Format(@"select * from frFatura where Id = {0}", id);
                var fatura = con.Query<frFatura>(sql).FirstOrDefault();
                if (fatura != null)
                {
                    sql = string.Format(@"select fd.*, u.UrunAdi, b.Birim, fd.KdvOran as Kdv,
                                ISNULL((select (fd.Miktar * fd.Fiyat)),0) as Toplam,
                                ISNULL((select (fd.Miktar * fd.Fiyat)),0) as Tutar
                                from frFaturaDetay fd 
                                inner join frUrun u on u.Id = fd.UrunId
                                inner join frBirim b on b.Id = fd.BirimId
                                where fd.FaturaId = {0}", fatura.Id);
                    var detay = con.Query<frFaturaDetay>(sql).ToList();
                    foreach(var d in detay)
                    {
                        // Genel.IskHesapla runs on the line first. Tutar is then rebuilt as Toplam
                        // minus the three Isk amounts; for example, Toplam 100 with Isk1 10, Isk2
                        // 5 and Isk3 0 gives 85.
                        Genel.IskHesapla(d);
                        d.Tutar = d.Toplam - d.Isk1Tutari - d.Isk2Tutari - d.Isk3Tutari;
                        // For a VAT-inclusive invoice, the discounted Tutar is copied into
                        // KdvliTutar. Otherwise this method does not set KdvliTutar.
                        if (fatura.KdvDahil)
                        {
                            d.KdvliTutar = d.Tutar;
                        }
                    }
                    FaturaDetayDuzen fd = new FaturaDetayDuzen();
                    fd.Fatura = fatura;
                    fd.FaturaDetayList = detay;
                    return fd;
                }
                else
                {
                    // An unknown invoice id returns null, just as an exception does, so callers
                    // cannot tell the two apart.
                    return null;
                }
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Starting from a line id, returns that line, its invoice, and every line of the invoice
        /// joined with product and unit. Here the unit comes from the product's BirimId. If no line
        /// has this id, detay is null and detay.FaturaId throws a NullReferenceException, which the
        /// catch logs before returning null.
        /// </summary>
        public static FaturaDetayDuzen FaturaDetayDuzen(SqlConnection con, int id)
        {
            try
            {
                string sql = string.Format(@"select * from frFaturaDetay where Id = {0}", id);
                var detay = con.Query<frFaturaDetay>(sql).FirstOrDefault();
                sql = string.Format(@"select * from frFatura where Id = {0}", detay.FaturaId);
                var fatura = con.Query<frFatura>(sql).FirstOrDefault();
                sql = string.Format(@"
                                    select fd.*, b.Birim, u.UrunAdi, fd.KdvOran as Kdv from  frFaturaDetay fd 
                                    inner join frUrun u on u.Id = fd.UrunId 
                                    inner join frBirim b on b.Id = u.BirimId 
                                    where fd.FaturaId = {0}", detay.FaturaId);
                var list = con.Query<frFaturaDetay>(sql).ToList();
                FaturaDetayDuzen fd = new FaturaDetayDuzen();
                fd.Fatura = fatura;
                fd.FaturaDetay = detay;
                fd.FaturaDetayList = list;
                return fd;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Returns the frDil row with dilId, or null when none exists or the query fails.
        /// </summary>
        public static frDil DilSec(SqlConnection con, int dilId)
        {
            try
            {
                var dil = con.Query<frDil>(string.Format("select * from frDil where Id = {0}", dilId)).FirstOrDefault();
                return dil;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Stores the file at yol as the user's Resim. SQL Server reads the path with
        /// OPENROWSET(BULK, SINGLE_BLOB), so it is resolved on the database server's file system.
        /// Single quotes are doubled so the path stays inside the literal, and a null path becomes
        /// empty.
        /// </summary>
        public static int KullaniciResimEkle(SqlConnection con, string yol, int kId)
        {
            try
            {
                string sql = string.Format(@"update frKullanici set Resim = (select * from Openrowset(Bulk '{0}', Single_Blob) as d2) where Id = {1}", (yol ?? "").Replace("'", "''"), kId);
                // An UPDATE returns no result set, so Query<int> yields nothing and FirstOrDefault
                // returns 0. A normal run therefore returns 0 and an exception returns -1.
                var i = con.Query<int>(sql).FirstOrDefault();
                return i;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return -1;
            }
        }

        /// <summary>
        /// In one batch, deletes the category's previous frKategoriResim rows, inserts the file at
        /// yol as a new row, and selects SCOPE_IDENTITY() for that insert. The old rows are deleted
        /// first, so after a call the category has one image row from this method.
        /// </summary>
        public static int KategoriResimEkle(SqlConnection con, string yol, int kategId)
        {
            try
            {
                var sql = string.Format(@"delete from frKategoriResim where KategoriId = {0}                                                         
                                                    INSERT INTO frKategoriResim (KategoriId, Resim) 
                                                    SELECT {1}, BulkColumn 
                                                    FROM Openrowset( Bulk '{2}', Single_Blob) as image 
                                                    select SCOPE_IDENTITY()", kategId, kategId, (yol ?? "").Replace("'", "''"));
                var resimId = con.Query<int>(sql).FirstOrDefault();

                // The new image id goes into frKategori.ResimId. The id is returned only when the
                // insert produced an id and the update touched a row. If the category row does not
                // exist, the image row stays and 0 is returned.
                if(resimId > 0)
                {
                    var execSql = con.Execute(string.Format("update frKategori set ResimId = {0} where Id = {1}", resimId, kategId));
                    if(execSql > 0)
                    {
                        return resimId;
                    }
                }
                return 0;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Works the same way as KategoriResimEkle, but for products: replaces the product's
        /// frUrunResim rows with the file at yol and points frUrun.ResimId at the new row. It
        /// returns the new id, or 0 if either step affects nothing or throws.
        /// </summary>
        public static int UrunResimEkle(SqlConnection con, string yol, int urunId)
        {
            try
            {
                var sql = string.Format(@"delete from frUrunResim where UrunId = {0}                                                         
                                                    INSERT INTO frUrunResim (UrunId, Resim) 
                                                    SELECT {1}, BulkColumn 
                                                    FROM Openrowset( Bulk '{2}', Single_Blob) as image 
                                                    select SCOPE_IDENTITY()", urunId, urunId, (yol ?? "").Replace("'", "''"));
                var resimId = con.Query<int>(sql).FirstOrDefault();

                if (resimId > 0)
                {
                    var execSql = con.Execute(string.Format("update frUrun set ResimId = {0} where Id = {1}", resimId, urunId));
                    if (execSql > 0)
                    {
                        return resimId;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Deletes the image only when both its Id and its UrunId match, so an image id belonging
        /// to another product removes nothing and returns false. frUrun.ResimId is not changed
        /// here.
        /// </summary>
        public static bool UrunResimSil(SqlConnection con, int urunId, int resimId)
        {
            try
            {
                var sql = string.Format("delete from frUrunResim where Id = {0} and UrunId = {1}", resimId, urunId);
                var result = con.Execute(sql);
                if(result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Sets the user's Resim to NULL. It returns true whenever a user row with kId exists, even
        /// if the picture was already NULL, because that row still counts as affected.
        /// </summary>
        public static bool KullaniciResimSil(SqlConnection con, int kId)
        {
            try
            {
                string sql = string.Format(@"update frKullanici set Resim = NULL where Id = {0}",  kId);
                var i = con.Execute(sql);
                if (i > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }     
        }

        /// <summary>
        /// Lists every product that has frFis rows for the cari named 'ARAÇ YÜKLEME'. Stok is the
        /// product's total Miktar under that cari minus its total under 'ARAÇ SATIŞ'; for example,
        /// 50 loaded and 32 sold gives 18. Each name lookup uses '=', so if two frCari rows share
        /// one of these names, SQL Server raises an error and the catch returns an empty list.
        /// </summary>
        public static List<frUrun> ListUrunForAracSatis(SqlConnection con)
        {
            try
            {
                string sql = @"select
                                (
                                (select isnull((sum(Miktar)),0) from frFis where CariId = (select Id from frCari where Ad = 'ARAÇ YÜKLEME') and UrunId = u.Id)
                                -
                                (select isnull((sum(Miktar)),0) from frFis where CariId = (select Id from frCari where Ad = 'ARAÇ SATIŞ') and UrunId = u.Id
                                )) as Stok,
                                u.*
                                from frUrun u
                                where Id in (
                                select distinct UrunId from frFis where CariId = (select Id from frCari where Ad = 'ARAÇ YÜKLEME')
                                )";
                var urun = con.Query<frUrun>(sql).ToList();
                return urun;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frUrun>();
            }
        }

        /// <summary>
        /// Returns active products with their barcodes. The left join gives one row per barcode,
        /// and a product with no barcode appears once with Barkod ''. Birim, Kategori and Stok are
        /// fixed values in the SELECT.
        /// </summary>
        public static List<BarkodListeModel> ListMobilBarkod(SqlConnection con)
        {
            try
            {
                string sql = string.Format(@"select
                                u.UrunAdi,
                                'Ad' as Birim,
                                '' as Kategori,
                                0 as Stok,
                                isnull((b.Barkod),'') as Barkod,
                                u.TezgahFiyat 
                                from frUrun u
                                left join frBarkod b on b.UrunId = u.Id
                                where u.Aktif = 1");
                var list = con.Query<BarkodListeModel>(sql).ToList();
                foreach(var l in list)
                {
                    // AramaMetni joins the name and the barcode with a space, so a product "Su"
                    // with barcode "123" gets "Su 123". A product with no barcode gets "Su ".
                    l.AramaMetni = l.UrunAdi + " " + l.Barkod;
                }
                return list;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<BarkodListeModel>();
            }
        }

        /// <summary>
        /// Runs sp_ListUrun with the module type and ApTip, then filters again in memory.
        /// </summary>
        public static List<frUrun> ListUrun(SqlConnection con, int umTip, int apTip)
        {
            try
            {
                var obj = new
                {
                    UrunModuleTip = umTip,
                    ApTip = apTip
                };
                //Sp ile kayıt okuma
                var list = con.Query<frUrun>("sp_ListUrun", obj, null, true, Int32.MaxValue, System.Data.CommandType.StoredProcedure).ToList();

                // apTip 1 keeps only active products and apTip 2 only inactive ones. Any other
                // value returns every row the procedure gave.
                if (apTip == 1) list = list.Where(u => u.Aktif == true).ToList();
                else if (apTip == 2) list = list.Where(u => u.Aktif == false).ToList();

                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frUrun>();
            }
        }

        /// <summary>
        /// Returns the products of one active category that have Pos = 1, are active and have a
        /// TezgahFiyat above 0. They are ordered by SiraNo, with Id breaking ties so that equal
        /// SiraNo values keep a fixed order.
        /// </summary>
        public static List<frUrun> ListUrunForMenu(SqlConnection con, int kategId)
        {
            try
            {
                string sql = string.Format(@"select u.* from frUrun u
                                inner join frKategori k on k.Id = u.KategoriId
                                where u.Pos = 1 and u.TezgahFiyat > 0 and u.Aktif = 1
                                and k.Aktif = 1 and k.Id = {0} order by u.SiraNo, u.Id", kategId);
                var urunler = con.Query<frUrun>(sql).ToList();
                return urunler;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frUrun>();
            }
        }

        /// <summary>
        /// Runs sp_ListMaliyet, always with StokModuleTip 0. When Ayar.MaliyetHesapla is set, it
        /// then overwrites each row's Maliyet. The recipe lookup uses Ayar.SubeId and today's date,
        /// while the subeId argument goes only to the procedure.
        /// </summary>
        public static List<FiyatRaporu> ListFiyatRaporu(SqlConnection con, int umTip, int apTip, int subeId)
        {
            try
            {
                var obj = new
                {
                    Aktiflik = apTip,
                    UrunModuleTip = umTip,
                    SubeId = subeId,
                    StokModuleTip = 0
                };
                var list = con.Query<FiyatRaporu>("sp_ListMaliyet", obj, null, true, Int32.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                if (Ayar.MaliyetHesapla)
                {
                    foreach (var i in list)
                    {
                        // When SonAlis is 0, the cost is the sum of the recipe lines'
                        // BirimMaliyet; lines costing 3.2 and 1.8 give 5.0. Each such row runs
                        // ListReceteDetay with all its nested queries.
                        if (i.SonAlis == 0)
                        {
                            var detay = ListReceteDetay(con, Ayar.SubeId, i.Id, DateTime.Today);
                            // An empty recipe, or a failed ListReceteDetay, which also returns an
                            // empty list, leaves Maliyet as the procedure returned it.
                            if (detay.Count > 0)
                            {
                                i.Maliyet = detay.Sum(u => u.BirimMaliyet);
                            }
                        }
                        else
                        {
                            // A non-zero last purchase price is used as the cost directly, and the
                            // recipe is not read.
                            i.Maliyet = i.SonAlis;
                        }
                    }
                }
                return list;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<FiyatRaporu>();
            }

        }
    }
}
