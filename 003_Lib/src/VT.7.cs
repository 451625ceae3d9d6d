/*
 * Builds frSevkiyat lists for the invoice, irsaliye and daily sevkiyat screens, and fills in their
 * KdvOran-based amounts. The list methods read rows with Dapper, narrow them by plasiyer or servis
 * id when those ids are positive, then pass the same objects to SevkDetayHesapla, which writes the
 * net, rate, return and per-rate fields onto them. ListSevkiyat also merges active frCariFiyat
 * rows with the day's stored rows, inserting unmatched ones through DB.EkleSevkiyat before
 * calculating. Every public method catches exceptions, logs them through Log.Yzdb with the class
 * and method name, and returns an empty list instead of throwing.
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
        /// Returns rows for one CariId between bas and bit that have a positive Miktar and an empty
        /// FaturaSeri and FaturaSira. Each row gets its KdvDurumu from frCariFiyat, and its totals
        /// are then filled by SevkDetayHesapla.
        /// </summary>
        public static List<frSevkiyat> ListSevkiyatForFatura(SqlConnection con, DateTime bas, DateTime bit, int plasiyerId, int cariId, bool irsaliyeli)
        {
            try
            {
                // The #kosul# placeholder sits inside the where clause so the irsaliye condition
                // chosen below can be spliced in. The plasiyer filter is appended after the date
                // clause, so it is combined with the rest by "and".
                string sql = string.Format(@"select s.*,
                                        u.UrunAdi as Urun,
                                        b.Birim as Birim,
                                        kd.Oran as KdvOran
                                        from frSevkiyat s
                                        inner join frUrun u on u.Id = s.UrunId
                                        inner join frBirim b on b.Id = u.BirimId
                                        inner join frKdv kd on kd.Id = u.KdvId
                                        where s.Miktar > 0
                                        #kosul#
                                        and s.FaturaSeri = ''
                                        and s.FaturaSira = ''
                                        and s.CariId = {0} 
                                        and s.Tarih between '{1}' and '{2}' ", cariId, bas.ToString("yyyy-MM-dd"), bit.ToString("yyyy-MM-dd"));

                if (plasiyerId > 0)
                    sql += string.Format(" and s.PlasiyerId = {0} ", plasiyerId);

                // By default only rows whose IrsaliyeSeri and IrsaliyeSira are both non-empty are
                // returned. Passing irsaliyeli = true switches this to rows where both are empty.
                string kosul = @"and s.IrsaliyeSeri != ''
                                    and s.IrsaliyeSira != ''";

                if (irsaliyeli)
                    kosul = @"and s.IrsaliyeSeri = ''
                                    and s.IrsaliyeSira = ''";

                // This must run after kosul is chosen. If the literal placeholder stayed in the
                // text, the query would fail, and the catch block would return an empty list.
                sql = sql.Replace("#kosul#", kosul);

                List<frSevkiyat> sevkiyatKontrol = Enumerable.ToList(SqlMapper.Query<frSevkiyat>(con, sql));

                // KdvDurumu starts as true for every row. A separate query per row then looks up
                // the customer/product price row, and when one exists its KdvDahil value replaces
                // the default. With several matching price rows, the first one returned is used.
                foreach (var item in sevkiyatKontrol)
                {
                    item.KdvDurumu = true;
                    string sqlk = string.Format("select * from frCariFiyat where CariId = {0} and UrunId = {1}", item.CariId, item.UrunId);
                    frCariFiyat fiyat = Enumerable.FirstOrDefault(SqlMapper.Query<frCariFiyat>(con, sqlk));
                    if (fiyat != null)
                        item.KdvDurumu = fiyat.KdvDahil;
                }

                // SevkDetayHesapla changes these same objects, so sevkiyatKontrol and the returned
                // list hold the same items.
                var s = SevkDetayHesapla(con, sevkiyatKontrol);
                return Enumerable.ToList(s);
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frSevkiyat>();
            }
        }

        /// <summary>
        /// Returns rows with an empty IrsaliyeSeri and IrsaliyeSira dated on trh, from midnight up
        /// to Tarih.GunSonu(trh), formatted with its time part. Only rows whose customer has a
        /// positive price for the product survive the final filter.
        /// </summary>
        public static List<frSevkiyat> ListSevkiyatForIrsaliye(SqlConnection con, DateTime trh, int plasiyerId, int servisId)
        {
            try
            {
                string sql = string.Format(@"select s.*,
                                        u.UrunAdi as Urun,
                                        b.Birim as Birim,
                                        kd.Oran as KdvOran
                                        from frSevkiyat s
                                        inner join frUrun u on u.Id = s.UrunId
                                        inner join frBirim b on b.Id = u.BirimId
                                        inner join frKdv kd on kd.Id = u.KdvId
                                        where s.IrsaliyeSeri = ''
                                        and s.IrsaliyeSira = ''
                                        and s.Tarih between '{0}' and '{1}' ",
                                        trh.ToString("yyyy-MM-dd"),
                                        Tarih.GunSonu(trh).ToString("yyyy-MM-dd HH:mm:ss"));

                if (plasiyerId > 0)
                    sql += string.Format(" and s.PlasiyerId = {0} ", plasiyerId);

                if (servisId > 0)
                    sql += string.Format(" and s.ServisId = {0} ", servisId);

                List<frSevkiyat> sevkiyatKontrol = Enumerable.ToList(SqlMapper.Query<frSevkiyat>(con, sql));

                var s = SevkDetayHesapla(con, sevkiyatKontrol);

                // The filter runs after the calculation, so the rows it keeps already carry their
                // computed amounts.
                var m = SevkCfOlanlariTirasla(con, s);

                return Enumerable.ToList(m);
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frSevkiyat>();
            }
        }

        /// <summary>
        /// Keeps each item whose CariId/UrunId pair has at least one frCariFiyat row with Fiyat
        /// &gt; 0, preserving the input order. It issues one count query per item. If any query
        /// fails, the partly built list is discarded and an empty list is returned.
        /// </summary>
        public static List<frSevkiyat> SevkCfOlanlariTirasla(SqlConnection con, List<frSevkiyat> sevkiyatKontrol)
        {
            List<frSevkiyat> lst = new List<frSevkiyat>();
            try
            {
                foreach (var item in sevkiyatKontrol)
                {
                    string sqcf = string.Format("select count(Id) from frCariFiyat where CariId = {0} and UrunId = {1} and Fiyat > 0", item.CariId, item.UrunId);
                    // A count query always yields one row. FirstOrDefault would only give 0 if
                    // none came back.
                    int cfsay = Enumerable.FirstOrDefault(SqlMapper.Query<int>(con, sqcf));
                    if (cfsay > 0)
                    {
                        lst.Add(item);
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frSevkiyat>();
            }
        }

        /// <summary>
        /// Turns Fiyat, Miktar, Iade and KdvOran into totals on each item, with kdvss = 1 +
        /// KdvOran/100. When KdvDurumu is true, Fiyat is treated as already including the rate and
        /// is divided by kdvss. When it is false, amounts are multiplied up by kdvss. If an item
        /// throws partway, earlier items stay modified, but the caller gets an empty list.
        /// </summary>
        public static List<frSevkiyat> SevkDetayHesapla(SqlConnection con, List<frSevkiyat> sevkList)
        {
            try
            {
                foreach (var item in sevkList)
                {
                    var kdvOran = Convert.ToDecimal(item.KdvOran);
                    // For example, KdvOran 18 gives kdvss 1.18 and KdvOran 8 gives 1.08.
                    var kdvss = ((decimal)1 + (kdvOran / 100));
                    // The return amount Iade * Fiyat is divided by kdvss and rounded to 5 places.
                    // For Iade 2, Fiyat 10 and rate 18, that is 20 and 16.94915.
                    var iadeYnt1 = item.Iade * item.Fiyat;
                    var iadeYnt2 = iadeYnt1 / kdvss;
                    iadeYnt2 = Math.Round(iadeYnt2, 5);
                    // When KdvDurumu is false, iadeYnt2 becomes exactly the unrounded iadeYnt1,
                    // and iadeYnt1 is raised by the factor. In the same example that gives 20 and
                    // 23.6, so iadeToplam is 23.60 instead of 20.00.
                    if (!item.KdvDurumu)
                    {
                        iadeYnt2 = iadeYnt2 + (iadeYnt1 - iadeYnt2);
                        iadeYnt1 = iadeYnt1 * kdvss;
                    }
                    var iadeToplam = Math.Round(iadeYnt1, 2);

                    // The sale side mirrors the return side. For Miktar 5, Fiyat 10 and rate 18
                    // with KdvDurumu true: satisYnt1 is 50, satisYnt2 is 42.37288, and satisToplam
                    // is 50.00.
                    var satisYnt1 = item.Miktar * item.Fiyat;
                    var satisYnt2 = satisYnt1 / kdvss;
                    // KdvsizFiyat is Fiyat / kdvss, unrounded, in both KdvDurumu cases. For 10 at
                    // rate 18 it is about 8.4746.
                    var kdvsizFiyat = item.Fiyat / kdvss;
                    item.KdvsizFiyat = kdvsizFiyat;
                    satisYnt2 = Math.Round(satisYnt2, 5);
                    // With KdvDurumu false in the example above, satisYnt2 becomes 50 and
                    // satisYnt1 becomes 59, so satisToplam is 59.00.
                    if (!item.KdvDurumu)
                    {
                        satisYnt2 = satisYnt2 + (satisYnt1 - satisYnt2);
                        satisYnt1 = satisYnt1 * kdvss;
                    }
                    var satisToplam = Math.Round(satisYnt1, 2);
                    // Only rates of exactly 1, 8 or 18 fill the matching Kdv1/Kdv8/Kdv18 pair. Any
                    // other rate leaves all of them untouched. On this branch the per-unit amount
                    // is Fiyat minus KdvsizFiyat, and the total is Miktar * Fiyat, neither
                    // rounded.
                    if (item.KdvDurumu)
                    {
                        if (kdvOran == 1)
                        {
                            decimal aynfiy = item.Fiyat - kdvsizFiyat;
                            item.Kdv1 = aynfiy * item.Miktar;
                            item.Kdv1Toplam = item.Miktar * item.Fiyat;
                        }
                        else if (kdvOran == 8)
                        {
                            var aynfiy = item.Fiyat - kdvsizFiyat;
                            item.Kdv8 = aynfiy * item.Miktar;
                            item.Kdv8Toplam = item.Miktar * item.Fiyat;
                        }
                        else if (kdvOran == 18)
                        {
                            var aynfiy = item.Fiyat - kdvsizFiyat;
                            item.Kdv18 = aynfiy * item.Miktar;
                            item.Kdv18Toplam = item.Miktar * item.Fiyat;
                        }
                    }
                    else
                    {
                        // Here the price is grossed up first. For Fiyat 10 at rate 8: fiynew is
                        // 10.8 and the per-unit amount is 0.8, so Miktar 5 gives Kdv8 = 4.0 and
                        // Kdv8Toplam = 54.0.
                        if (kdvOran == 1)
                        {
                            decimal fiynew = item.Fiyat * kdvss;
                            var aynfiy = fiynew - item.Fiyat;
                            var toplam = fiynew * item.Miktar;
                            item.Kdv1 = aynfiy * item.Miktar;
                            item.Kdv1Toplam = toplam;
                        }
                        else if (kdvOran == 8)
                        {
                            decimal fiynew = item.Fiyat * kdvss;
                            var aynfiy = fiynew - item.Fiyat;
                            var toplam = fiynew * item.Miktar;
                            item.Kdv8 = aynfiy * item.Miktar;
                            item.Kdv8Toplam = toplam;
                        }
                        else if (kdvOran == 18)
                        {
                            decimal fiynew = item.Fiyat * kdvss;
                            var aynfiy = fiynew - item.Fiyat;
                            var toplam = fiynew * item.Miktar;
                            item.Kdv18 = aynfiy * item.Miktar;
                            item.Kdv18Toplam = toplam;
                        }
                    }

                    // SatisTutari is the rounded sale total minus the rounded return total. With
                    // rate 18, KdvDurumu true, Miktar 5, Iade 2 and Fiyat 10, that is 50.00 -
                    // 20.00 = 30.00.
                    item.SatisTutari = satisToplam - iadeToplam;
                    // SatisTutariKdvHaric uses Miktar alone, so returns are not subtracted from
                    // it.
                    item.SatisTutariKdvHaric = kdvsizFiyat * item.Miktar;
                    if (item.KdvDurumu)
                    {
                        item.SatisTutariKdvHaric = kdvsizFiyat * item.Miktar;
                    }
                    // KdvTutari is the gross minus the net sale amount, rounded to 2 places: 50 -
                    // 42.37288 gives 7.63 when KdvDurumu is true, and 59 - 50 gives 9.00 when it
                    // is false.
                    item.KdvTutari = Math.Round(satisYnt1 - satisYnt2, 2);
                    item.IadeTutari = iadeToplam;
                    item.KdvEklenmisFiyat = item.Fiyat * kdvss;
                }
                // Returns a new list that holds the same, now modified, item objects.
                return Enumerable.ToList(sevkList);
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frSevkiyat>();
            }
        }

        //Plasiyer miktar bigine tearatboz hareketleri sevkiyata yansıtır
        public static List<frSevkiyat> ListSevkiyat(SqlConnection con, DateTime trh, int plasiyerId, int servisId, bool sevk, int subeId)
        {
            try
            {
                // The stored procedure supplies the rows already saved for the day and branch.
                // When sevk is false, they are returned as they are, filtered but without merging
                // or calculation.
                List<frSevkiyat> lst = new List<frSevkiyat>();
                var pr = new { bas = Tarih.GunBasi(trh), bit = Tarih.GunSonu(trh), subeId = subeId };
                // Dapper's positional arguments here are: no transaction, buffered results, and a
                // command timeout of int.MaxValue seconds.
                var dtlist = Enumerable.ToList(SqlMapper.Query<frSevkiyat>(con, "sp_ListSevkiyat", pr, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure));

                // The plasiyer and servis filters are applied in memory after the procedure
                // returns, not inside it.
                if (plasiyerId > 0)
                    dtlist = Enumerable.ToList(Enumerable.Where(dtlist, u => u.PlasiyerId == plasiyerId));

                if (servisId > 0)
                    dtlist = Enumerable.ToList(Enumerable.Where(dtlist, u => u.ServisId == servisId));

                if (!sevk)
                    return Enumerable.ToList(dtlist);

                // Builds one row for each active customer price with Fiyat > 0, for each plasiyer
                // assigned to that customer in frPlasiyerSira, limited to users of subeId. Bakiye
                // comes from dbo.getCariBakiye, from Tarih.Ezel() to the end of trh, using
                // Ayar.SubeId and the @subeKod parameter.
                string sql = string.Format(@"select
                                        (dbo.getCariBakiye(c.Id,'{0}', '{1}', {2}, @subeKod, 1)) as Bakiye,
                                        c.Id as CariId,
                                        ps.PlasiyerId as PlasiyerId,
                                        u.Id as UrunId,
                                        cf.KdvDahil as KdvDurumu,
                                        cf.Fiyat as Fiyat,
                                        ps.SiraNo,
                                        c.Ad as Cari,
                                        u.UrunAdi as Urun,
                                        b.Birim as Birim,
                                        kdv.Oran as KdvOran,
                                        u.TezgahFiyat as TezgahFiyat,
                                        k.Ad as PlasiyerAdi,
                                        u.SiraNo as UrunSiraNo,
                                        k.SubeId as SubeId
                                        from frCariFiyat cf
                                        inner join frCari c on c.Id = cf.CariId
                                        inner join frUrun u on u.Id = cf.UrunId
                                        inner join frKdv kdv on kdv.Id = u.KdvId
                                        inner join frBirim b on b.Id = u.BirimId
                                        inner join frPlasiyerSira ps on ps.CariId = c.Id
                                        inner join frKullanici k on k.Id = ps.PlasiyerId
                                        where c.Aktif = 1 and cf.Fiyat > 0 and u.Aktif = 1 and u.Sevkiyat = 1 and k.SubeId = {3} ",
                                        Tarih.Ezel(), Tarih.GunSonu(trh).ToString("yyyy-MM-dd HH:mm:ss"), Ayar.SubeId, subeId);

                // This narrows the price rows to the same plasiyer that dtlist was filtered to
                // above.
                if (plasiyerId > 0)
                    sql += string.Format(" and PlasiyerId = {0} ", plasiyerId);

                var list2 = Enumerable.ToList(SqlMapper.Query<frSevkiyat>(con, sql, new { subeKod = Ayar.Subem.Kod }));

                foreach (var item in list2)
                {
                    // An exact match needs customer, product, price, plasiyer and KdvDurumu to
                    // agree. The price row is then kept with its names, SiraNo and Bakiye, and
                    // takes the stored row's Id, document fields, amounts, date, KdvOran and
                    // KdvDurumu.
                    frSevkiyat sevk1 = Enumerable.FirstOrDefault(Enumerable.Where(dtlist, u =>
                    u.CariId == item.CariId &&
                    u.UrunId == item.UrunId &&
                    u.Fiyat == item.Fiyat &&
                    u.PlasiyerId == item.PlasiyerId &&
                    u.KdvDurumu == item.KdvDurumu));

                    if (sevk1 == null)
                    {
                        // When the price or KdvDurumu differs, a stored row for the same customer,
                        // product and plasiyer is reused instead. Its fields are overwritten from
                        // the price row in memory only, and it keeps its nonzero Id, so nothing is
                        // written for it here.
                        frSevkiyat sevk2 = Enumerable.FirstOrDefault(Enumerable.Where(dtlist, u =>
                        u.CariId == item.CariId &&
                        u.UrunId == item.UrunId &&
                        u.PlasiyerId == item.PlasiyerId));

                        if (sevk2 != null)
                        {
                            sevk2.Fiyat = item.Fiyat;
                            sevk2.PlasiyerId = item.PlasiyerId;
                            sevk2.KdvDurumu = item.KdvDurumu;
                            sevk2.PlasiyerAdi = item.PlasiyerAdi;
                            sevk2.Cari = item.Cari;
                            sevk2.Urun = item.Urun;
                            sevk2.Birim = item.Birim;
                            sevk2.Servis = item.Servis;
                            sevk2.FaturaSeri = item.FaturaSeri;
                            sevk2.FaturaSira = item.FaturaSira;
                            sevk2.IrsaliyeSeri = item.IrsaliyeSeri;
                            sevk2.IrsaliyeSira = item.IrsaliyeSira;
                            sevk2.BankaTahsilat = item.BankaTahsilat;
                            sevk2.CekTahsilat = item.CekTahsilat;
                            sevk2.Miktar = item.Miktar;
                            sevk2.Iade = item.Iade;
                            sevk2.ServisId = item.ServisId;
                            sevk2.Tahsilat = item.Tahsilat;
                            sevk2.Tarih = item.Tarih;
                            lst.Add(sevk2);
                        }
                        else
                        {
                            // With no stored row at all, the price row becomes a fresh zero-amount
                            // row for trh and the given servisId. Its Id is left unset so the
                            // insert loop below picks it up.
                            item.FaturaSeri = "";
                            item.FaturaSira = "";
                            item.IrsaliyeSeri = "";
                            item.IrsaliyeSira = "";
                            item.BankaTahsilat = 0;
                            item.CekTahsilat = 0;
                            item.Miktar = 0;
                            item.Iade = 0;
                            item.ServisId = servisId;
                            item.Tahsilat = 0;
                            item.Tarih = trh;
                            lst.Add(item);
                        }
                    }
                    else
                    {
                        item.Id = sevk1.Id;
                        item.FaturaSeri = sevk1.FaturaSeri;
                        item.FaturaSira = sevk1.FaturaSira;
                        item.IrsaliyeSeri = sevk1.IrsaliyeSeri;
                        item.IrsaliyeSira = sevk1.IrsaliyeSira;
                        item.BankaTahsilat = sevk1.BankaTahsilat;
                        item.CekTahsilat = sevk1.CekTahsilat;
                        item.Miktar = sevk1.Miktar;
                        item.Iade = sevk1.Iade;
                        item.ServisId = sevk1.ServisId;
                        item.Tahsilat = sevk1.Tahsilat;
                        item.Tarih = sevk1.Tarih;
                        item.KdvOran = sevk1.KdvOran;
                        item.KdvDurumu = sevk1.KdvDurumu;
                        lst.Add(item);
                    }
                }

                // Rows whose Id is still 0 are inserted one at a time, and each one takes the id
                // returned by DB.EkleSevkiyat. The calculation runs after this, so the inserted
                // values are the uncalculated ones.
                foreach (var item in Enumerable.ToList(Enumerable.Where(lst, u => u.Id == 0)))
                {
                    int id = DB.EkleSevkiyat(con, item);
                    item.Id = id;
                }

                var lst2 = SevkDetayHesapla(con, lst);

                // Sorts by the plasiyer route SiraNo, then CariId, then the product's UrunSiraNo,
                // so each customer's products stay together in route order.
                return Enumerable.ToList(Enumerable.ThenBy(Enumerable.ThenBy(Enumerable.OrderBy(lst2, c => c.SiraNo), c => c.CariId), u => u.UrunSiraNo));
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frSevkiyat>();
            }
        }

        /// <summary>
        /// Returns only rows with Aktif = 1. The pattern is the same in the next two lookups.
        /// </summary>
        public static List<frKdv> ListKdv(SqlConnection con)
        {
            try
            {
                List<frKdv> lst = Enumerable.ToList(SqlMapper.Query<frKdv>(con, "select * from frKdv where Aktif = 1"));
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frKdv>();
            }
        }

        /// <summary>
        /// Active frRaf rows; on failure the error is logged and an empty list is returned.
        /// </summary>
        public static List<frRaf> ListRaf(SqlConnection con)
        {
            try
            {
                List<frRaf> lst = Enumerable.ToList(SqlMapper.Query<frRaf>(con, "select * from frRaf where Aktif = 1"));
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frRaf>();
            }
        }

        /// <summary>
        /// Active frPlasiyerServis rows, with the same log-and-empty-list behaviour on failure.
        /// </summary>
        public static List<frPlasiyerServis> ListServis(SqlConnection con)
        {
            try
            {
                List<frPlasiyerServis> lst = Enumerable.ToList(SqlMapper.Query<frPlasiyerServis>(con, "select * from frPlasiyerServis where Aktif = 1"));
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frPlasiyerServis>();
            }
        }

        /// <summary>
        /// Passes the date range, branch and customer as named parameters to sp_CariFaturaModel,
        /// with an unlimited command timeout.
        /// </summary>
        public static List<CariFaturaModel> ListCariFaturaModel(SqlConnection con, DateTime bas, DateTime bit, int cariId, int subeId)
        {
            try
            {
                var p = new { bas = bas, bit = bit, subeId = subeId, cariId = cariId };
                List<CariFaturaModel> lst = Enumerable.ToList(SqlMapper.Query<CariFaturaModel>(con, "sp_CariFaturaModel", p, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure));
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<CariFaturaModel>();
            }
        }

        /// <summary>
        /// Recomputes ToplamTutar for each invoice from its frFaturaDetay lines. Each line runs
        /// through Genel.IskHesapla before its three discount amounts are read. For example, Toplam
        /// 100 with Isk1Tutari 10 gives Tutar 90. KdvTutari is added only when the invoice's
        /// KdvDahil is false. The list is changed in place and returned.
        /// </summary>
        public static List<frFatura> FaturaIskHesapla(SqlConnection con, List<frFatura> lst)
        {
            try
            {
                foreach (var item in lst)
                {
                    // ToplamTutar is reset first, so calling this twice on the same list does not
                    // add the lines again.
                    item.ToplamTutar = 0;
                    // Toplam and Tutar both start as Miktar * Fiyat, or 0 when that is null. Tutar
                    // is overwritten below once the discounts are known.
                    string sql = string.Format(@"select fd.*, u.UrunAdi, b.Birim, fd.KdvOran as Kdv,
                                ISNULL((select (fd.Miktar * fd.Fiyat)),0) as Toplam,
                                ISNULL((select (fd.Miktar * fd.Fiyat)),0) as Tutar
                                from frFaturaDetay fd 
                                inner join frUrun u on u.Id = fd.UrunId
                                inner join frBirim b on b.Id = fd.BirimId
                                where fd.FaturaId = {0}",item.Id);

                    var dtlist = Enumerable.ToList(SqlMapper.Query<frFaturaDetay>(con, sql));
                    foreach (var dt in dtlist)
                    {
                        Genel.IskHesapla(dt);
                        dt.Tutar = dt.Toplam - dt.Isk1Tutari - dt.Isk2Tutari - dt.Isk3Tutari;
                        item.ToplamTutar += dt.Tutar;
                        if (!item.KdvDahil)
                            item.ToplamTutar += dt.KdvTutari;
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return new List<frFatura>();
            }
        }
    }
}
