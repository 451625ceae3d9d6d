/*
 * Reads and updates point-of-sale rows in SQL Server through Dapper on a connection the caller
 * supplies, and builds one aggregated report model. One group of queries returns a branch's rows
 * whose Gon column is 0 or NULL. TSGonUp sets Gon to 1 on a single row, which moves it out of
 * those queries and into TSListFis. Listing methods call stored procedures or inline SQL, and some
 * replace the customer text on MasaTip 2 rows using PaketCariBilgi. ZModel combines many
 * RaporModel and Z calls into one rprZModel. Every method catches exceptions, logs them through
 * Log.Yzdb and returns an empty list, false or null instead of throwing.
 */
using Dapper;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;



namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Sets Gon = 1 on the row with the given Id in the named table. The table name is pasted
        /// into the SQL text because an identifier cannot be a parameter, so the name is checked
        /// first. Returns true when every statement ran without an exception, and false when the
        /// name is rejected or a statement throws.
        /// </summary>
        public static bool TSGonUp(SqlConnection con, string tablo, int Id)
        {
            try
            {
                // Only letters, digits and '_' pass, so "frFis" is accepted and "frFis;x" or
                // "dbo.frFis" is rejected. Null or empty names also return false, before any SQL
                // is sent. char.IsLetterOrDigit also accepts non-ASCII Unicode letters.
                if (string.IsNullOrEmpty(tablo) || !tablo.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                {
                    return false;
                }

                bool trigDev = false;
                // These five tables have an update trigger named from the table name. For frFis
                // the name is built as trg_ListCari_frFis_Update. Any other valid name skips both
                // ALTER TABLE statements.
                if (tablo == "frFis" || tablo == "frOdeme" || tablo == "frKasaHareket" || tablo == "frBankaHareket" || tablo == "frFatura")
                {
                    trigDev = true;
                }

                // The trigger is disabled before the update so that the trigger does not fire when
                // only the Gon flag changes.
                if (trigDev)
                {
                    Exec(con, string.Format("ALTER TABLE {0} DISABLE TRIGGER trg_ListCari_{1}_Update", tablo, tablo));
                }

                var prm = new { id = Id };
                var sorgu = string.Format(@"update {0} set Gon = 1 where Id = @id", tablo);
                // Only Id is sent as a parameter; the table name is already part of the text.
                var r = con.Execute(sorgu, prm);


                // The trigger is re-enabled after the update, so any later write to the table
                // fires it again.
                if (trigDev)
                {
                    Exec(con, string.Format("ALTER TABLE {0} ENABLE TRIGGER trg_ListCari_{1}_Update", tablo, tablo));
                }

                return true;
            }
            catch (Exception hata)
            {
                // Logs the declaring class name and the method name found through reflection, then
                // reports failure as false.
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Returns this branch's frFis rows whose Gon is 0 or NULL, limited to rows with KasiyerId
        /// greater than 0. A row with a NULL Gon counts as pending, just like Gon = 0.
        /// </summary>
        public static List<frFis> TSFisler(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frFis where (Gon = 0 or Gon IS NULL) and SubeId = @subeId and KasiyerId > 0";
                var rslt = con.Query<frFis>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        /// <summary>
        /// Returns pending frFis rows written by another branch whose CariId equals this branch id.
        /// Here the branch id is used as a customer id. With subeId 5, a row with SubeId 3 and
        /// CariId 5 is returned, but a row with SubeId 5 and CariId 5 is not.
        /// </summary>
        public static List<frFis> TSGelenFisler(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frFis where (Gon = 0 or Gon IS NULL) and SubeId != @subeId and CariId = @subeId and KasiyerId > 0";
                var rslt = con.Query<frFis>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        /// <summary>
        /// Same pending filter as the frFis queries, but on frFisIskonto and with no KasiyerId
        /// condition.
        /// </summary>
        public static List<frFisIskonto> TSFisIskontolar(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frFisIskonto where (Gon = 0 or Gon IS NULL) and SubeId = @subeId";
                var rslt = con.Query<frFisIskonto>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFisIskonto>();
            }
        }

        /// <summary>
        /// Pending frFisIlave rows for the branch, using the same Gon 0 or NULL rule.
        /// </summary>
        public static List<frFisIlave> TSFisIlaveler(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frFisIlave where (Gon = 0 or Gon IS NULL) and SubeId = @subeId";
                var rslt = con.Query<frFisIlave>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFisIlave>();
            }
        }

        /// <summary>
        /// Pending frSayim rows for the branch.
        /// </summary>
        public static List<frSayim> TSSayimlar(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frSayim where (Gon = 0 or Gon IS NULL) and SubeId = @subeId";
                var rslt = con.Query<frSayim>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frSayim>();
            }
        }

        /// <summary>
        /// Pending frFatura rows for the branch. The detail lines come separately from
        /// TSFaturaDetaylar, one invoice at a time.
        /// </summary>
        public static List<frFatura> TSFaturalar(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frFatura where (Gon = 0 or Gon IS NULL) and SubeId = @subeId";
                var rslt = con.Query<frFatura>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFatura>();
            }
        }

        /// <summary>
        /// Has no Gon or branch filter. It returns every frFaturaDetay line whose FaturaId matches,
        /// and an empty list for an id with no lines.
        /// </summary>
        public static List<frFaturaDetay> TSFaturaDetaylar(SqlConnection con, int faturaId)
        {
            try
            {
                var prm = new { faturaId = faturaId };
                var sorgu = "select * from frFaturaDetay where FaturaId = @faturaId";
                var rslt = con.Query<frFaturaDetay>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFaturaDetay>();
            }
        }

        /// <summary>
        /// Pending frUretim rows for the branch.
        /// </summary>
        public static List<frUretim> TSUretim(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frUretim where (Gon = 0 or Gon IS NULL) and SubeId = @subeId";
                var rslt = con.Query<frUretim>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frUretim>();
            }
        }

        /// <summary>
        /// The counterpart of TSFisler: frFis rows with Gon exactly 1. Rows with a NULL Gon appear
        /// in neither this list nor a list for Gon = 1.
        /// </summary>
        public static List<frFis> TSListFis(SqlConnection con, int subeId)
        {
            try
            {
                var prm = new { subeId = subeId };
                var sorgu = "select * from frFis where KasiyerId > 0 and Gon = 1 and SubeId = @subeId";
                var rslt = con.Query<frFis>(sorgu, prm).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        /// <summary>
        /// Runs sp_ListSatisFis with the branch, the date pair as tarih1/tarih2, and the customer
        /// id. The command timeout is int.MaxValue seconds, so a slow procedure is effectively
        /// never cut off on the client side. When Modul.Paket is set, each row with MasaTip 2 costs
        /// one extra PaketCariBilgi call.
        /// </summary>
        public static List<frFis> ListeleFis(SqlConnection con, DateTime bas, DateTime bit, int subeId, int cariId)
        {
            try
            {
                var prm = new
                {
                    subeId = subeId,
                    tarih1 = bas,
                    tarih2 = bit,
                    cariId = cariId
                };
                var rslt = con.Query<frFis>("sp_ListSatisFis", prm, commandType: System.Data.CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();

                if (Modul.Paket)
                {
                    foreach (var p in rslt)
                    {
                        if (p.MasaTip == 2)
                        {
                            // Overwrites the Cari text from the procedure with the name
                            // PaketCariBilgi returns for this FisNo. If PaketCariBilgi returns
                            // null, the procedure's value is kept.
                            var cari = PaketCariBilgi(con, p.FisNo);
                            if (cari != null)
                            {
                                p.Cari = cari.Ad;
                                // An empty name falls back to the address. A null name does not
                                // equal "", so Cari stays null in that case.
                                if (p.Cari == "")
                                {
                                    p.Cari = cari.Adres;
                                }
                            }
                        }
                    }
                }

                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        /// <summary>
        /// Collects packaged receipts for one customer. It reads the frPaketFis rows for cariId
        /// with FisNo above 0, then runs one aggregate query per row. The branch filter in both
        /// queries is Ayar.SubeId. With N frPaketFis rows, this makes N + 1 database round trips,
        /// plus one PaketCariBilgi call per MasaTip 2 result.
        /// </summary>
        public static List<frFis> ListelePaketFis(SqlConnection con, DateTime bas, DateTime bit, int subeId, int cariId)
        {
            try
            {
                List<frFis> rslt = new List<frFis>();
                var prm1 = new { cariId = cariId, subeId = Ayar.SubeId };
                var sorgu1 = "select * from frPaketFis where CariId = @cariId and FisNo > 0 and SubeId = @subeId";
                var rslt1 = con.Query<frPaketFis>(sorgu1, prm1).ToList();

                foreach (var p in rslt1)
                {
                    var prm = new
                    {
                        subeId = Ayar.SubeId,
                        fisno = p.FisNo
                    };

                    // The inner query works on one frFis line per row. It sums percentage
                    // discounts (Yuzde = 1) and amount discounts (Yuzde = 0) for the receipt,
                    // taking only positive Tutar. It looks up the customer name, the hall Tip
                    // through frMasa and frSalon (0 when there is no table), and the table name.
                    // Cash is frOdeme with OdemeTipiId 0 and card is any other type except 99,
                    // both only where CariId = 0. The line Tutar is sum(SatisFiyat) times
                    // sum(Miktar) over the single row with that Id, which equals SatisFiyat *
                    // Miktar.
                    var sorgu = @"select
                                        E.YuzdeIsk,
                                        E.TutarIsk,
                                        E.FisNo,
                                        E.Masa,
                                        max(E.Tarih) as Tarih,
                                        E.MasaTip,
                                        E.Cari,
                                        E.Seri,
                                        E.Sira,
                                        (E.Tutar - E.YuzdeIsk - E.TutarIsk) as Tutar,
                                        (E.Nakit) as Nakit,
                                        (E.Pos) as Pos
                                        from
                                        (
                                        select
                                        T.YuzdeIsk,
                                        T.TutarIsk,
                                        T.FisNo,
                                        T.Nakit,
                                        T.Pos,
                                        (CASE
                                            WHEN T.MasaTip = 0 THEN 'HIZLI SATIS'
                                            ELSE T.Masa
                                        END) as Masa,
                                        max(T.Tarih) as Tarih, T.MasaTip, T.Cari, T.Seri, T.Sira, sum(T.Tutar) as Tutar from
                                        (
                                        select
                                        (select isnull(((select isnull((sum(Tutar)),0) from frFisIskonto
                                        where FisNo = f.FisNo and Yuzde = 1 and Tutar > 0 and SubeId = @subeId)),0)) as YuzdeIsk,
                                        (select isnull(((select isnull((sum(Tutar)),0) from frFisIskonto
                                        where FisNo = f.FisNo and Yuzde = 0 and Tutar > 0 and SubeId = @subeId)),0)) as TutarIsk,
                                        f.FisNo,
                                        f.Tarih,
                                        f.Seri,
                                        f.Sira,
                                        isnull(((select Ad from frCari where Id = f.CariId)),'') as Cari,
                                        ISNULL(((select s.Tip from frMasa m
                                        inner join frSalon s on s.Id = m.SalonId
                                        where m.Id = f.MasaId)),0) as MasaTip,
                                        isnull(((select isnull((Masa), '') from frMasa where Id = f.MasaId)),'') as Masa,
                                        isnull(((select CAST((sum(SatisFiyat) * sum(Miktar)) as decimal(18,8)) from frFis where Id = f.Id and SubeId = @subeId)),0) as Tutar,
                                        isnull(((select isnull((sum(Tutar)),0) from frOdeme where OdemeTipiId = 0 and SubeId = @subeId and FisNo = f.FisNo and CariId = 0)),0) as Nakit,
                                        isnull(((select isnull((sum(Tutar)),0) from frOdeme where OdemeTipiId > 0 and OdemeTipiId != 99 and SubeId = @subeId and FisNo = f.FisNo and CariId = 0)),0) as Pos
                                        from frFis f where f.SubeId = @subeId and f.Tarih between '2020-01-01' and '2050-01-01' and f.FisNo = @fisno
                                        ) as T
                                        group by T.FisNo, T.Masa, T.MasaTip, T.Cari, T.Seri, T.Sira, T.YuzdeIsk, T.TutarIsk, T.Nakit, T.Pos
                                        ) as E
                                        group by E.FisNo, E.Masa, E.MasaTip, E.Cari, E.Seri, E.Sira, E.Tutar, E.YuzdeIsk, E.TutarIsk, E.Nakit, E.Pos";

                    var rslt2 = con.Query<frFis>(sorgu, prm).ToList();

                    foreach (var t in rslt2)
                    {
                        // Here the MasaTip 2 override runs whether or not Modul.Paket is set.
                        if (t.MasaTip == 2)
                        {
                            var cari = PaketCariBilgi(con, t.FisNo);
                            if (cari != null)
                            {
                                t.Cari = cari.Ad;
                                if (t.Cari == "")
                                {
                                    t.Cari = cari.Adres;
                                }
                            }
                        }
                    }

                    // Results are appended in frPaketFis order, and each FisNo adds whatever rows
                    // its grouping produced.
                    rslt.AddRange(rslt2);
                }
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        /// <summary>
        /// Same flow as ListeleFis, but the rows come from sp_ListSatisFisSilinen.
        /// </summary>
        public static List<frFis> ListeleFisSilinen(SqlConnection con, DateTime bas, DateTime bit, int subeId, int cariId)
        {
            try
            {
                var prm = new
                {
                    subeId = subeId,
                    tarih1 = bas,
                    tarih2 = bit,
                    cariId = cariId
                };
                var rslt = con.Query<frFis>("sp_ListSatisFisSilinen", prm, commandType: System.Data.CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();

                if (Modul.Paket)
                {
                    foreach (var p in rslt)
                    {
                        if (p.MasaTip == 2)
                        {
                            var cari = PaketCariBilgi(con, p.FisNo);
                            if (cari != null)
                            {
                                p.Cari = cari.Ad;
                                if (p.Cari == "")
                                {
                                    p.Cari = cari.Adres;
                                }
                            }
                        }
                    }
                }

                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        /// <summary>
        /// Returns sp_ListGununSatislari rows as they are, with no customer override.
        /// </summary>
        public static List<frFis> ListGununSatislari(SqlConnection con, DateTime bas, DateTime bit, int subeId, int cariId)
        {
            try
            {
                var prm = new
                {
                    subeId = subeId,
                    tarih1 = bas,
                    tarih2 = bit,
                    cariId = cariId
                };
                var rslt = con.Query<frFis>("sp_ListGununSatislari", prm, commandType: System.Data.CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        public static List<frSubeKodsuzList> ListSubeKodsuzlar(SqlConnection con)
        {
            try
            {
                // The inner join drops any row whose SubeId has no frCari record. The highest Id
                // comes first.
                var sorgu = "select l.*, c.Ad as SubeAdi from frSubeKodsuzList l inner join frCari c on c.Id = l.SubeId order by l.Id desc";
                var rslt = con.Query<frSubeKodsuzList>(sorgu).ToList();

                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frSubeKodsuzList>();
            }
        }

        /// <summary>
        /// Builds the report with many separate queries on the same connection, each taking the
        /// period and the branch. It returns null when IstatistikProc yields null or when any step
        /// throws, so callers must check for null before using the result.
        /// </summary>
        public static rprZModel ZModel(SqlConnection con, DateTime bas, DateTime bit, int subeId, bool nakitDus)
        {
            try
            {
                var rslt = new rprZModel();

                rslt.MasrafToplam = decimal.Zero;
                rslt.VeresiyeDetaylar = RaporModel.VeresiyeDetaylar(con, bas, bit, subeId);
                rslt.TransferDetaylar = RaporModel.TransferDetaylar(con, bas, bit, subeId);
                rslt.CariTransferler = RaporModel.CariTransferDetaylar(con, bas, bit, subeId);
                rslt.MasrafDetaylar = RaporModel.MasrafDetaylar(con, bas, bit, subeId);
                rslt.CariGiderler = Z.ZCariGiderler(con, bas, bit, subeId);
                rslt.CariGelirler = RaporModel.CariGelirler(con, bas, bit, subeId);

                // MasrafToplam stays zero when there are no expense rows.
                if (rslt.MasrafDetaylar.Count > 0) rslt.MasrafToplam = rslt.MasrafDetaylar.Sum(u => u.Tutar);

                rslt.TezgahTutar = RaporModel.SatisOdemeYeriToplam(con, bas, bit, SatisOdemeYeri.Tezgah, subeId);
                rslt.MasaTutar = RaporModel.SatisOdemeYeriToplam(con, bas, bit, SatisOdemeYeri.Masa, subeId);
                rslt.PaketTutar = RaporModel.SatisOdemeYeriToplam(con, bas, bit, SatisOdemeYeri.Paket, subeId);

                // nakitDus decides whether NakitSatis is the raw cash sales figure or a net cash
                // figure.
                rslt.NakitSatis = RaporModel.SatisOdemeTipiToplam(con, bas, bit, SatisOdemeTuru.Nakit, subeId, true, true);

                // Expenses are taken out of cash before the customer movements are applied.
                if (nakitDus)
                {
                    rslt.NakitSatis -= rslt.MasrafToplam;
                }

                // Going by the variable names, the first flag picks incoming (true) or outgoing
                // (false) and the second picks cash (true) or card (false).
                var cariGelisNakit = RaporModel.CariGG(con, bas, bit, subeId, true, true);
                var cariGidisNakit = RaporModel.CariGG(con, bas, bit, subeId, false, true);
                var cariGelisPos = RaporModel.CariGG(con, bas, bit, subeId, true, false);
                var cariGidisPos = RaporModel.CariGG(con, bas, bit, subeId, false, false);

                // These totals include both cash and card, whatever nakitDus is.
                rslt.CariGelir = cariGelisNakit + cariGelisPos;
                rslt.CariGider = cariGidisNakit + cariGidisPos;

                // Example: cash sales 1000, expenses 150, customer cash out 200, customer cash in
                // 50 gives 1000 − 150 − 200 + 50 = 700. Without nakitDus the figure stays 1000.
                if (nakitDus)
                {
                    rslt.NakitSatis -= cariGidisNakit;
                    rslt.NakitSatis += cariGelisNakit;
                }


                rslt.KKSatis = RaporModel.SatisOdemeTipiToplam(con, bas, bit, SatisOdemeTuru.KrediKarti, subeId, true, true);

                // Additions are the variable plus fixed extra prices, and removals are the
                // variable plus fixed deduction prices. For example, 30 + 10 added and 5 removed
                // changes IlaveToplam by +35 from the value the new rprZModel starts with.
                var proc = RaporModel.IlaveHesapla(con, bas, bit, subeId);

                var ilaveTop = proc.Sum(u => u.IlaveEkleFiyat) + proc.Sum(u => u.IlaveSabitEkleFiyat);
                var ilaveCikTop = proc.Sum(u => u.IlaveCikarFiyat) + proc.Sum(u => u.IlaveSabitCikarFiyat);

                rslt.IlaveToplam += ilaveTop;
                rslt.IlaveToplam -= ilaveCikTop;
                rslt.KategoriCirolar = RaporModel.KategoriCirolar(con, bas, bit, "kateg", subeId);
                rslt.OdemeTipleriCirolar = RaporModel.OdemeTipleriCirolar(con, bas, bit, subeId);
                rslt.IptalDetaylar = RaporModel.IptalDetaylar(con, bas, bit, subeId);
                rslt.IkramDetaylar = RaporModel.IkramDetaylar(con, bas, bit, subeId);

                rslt.UrunSatisDetaylar = RaporModel.UrunSatisDetay(con, bas, bit, subeId);
                rslt.GarsonDetaylar = RaporModel.GarsonDetaylar(con, bas, bit, subeId);

                // The POS list is fetched for today's date and for the configured branch from
                // Ayar.SubeId.
                var tmp = ListelePosIslem(con, DateTime.Today);
                // Names are compared exactly. Rows marked "Cari Transfer" go only to
                // PosTransferler. Rows marked "İkram" are left out of both lists.
                rslt.PosIslemDetaylari = tmp.Where(u => (u.Islem != "Cari Transfer" && u.Islem != "İkram")).ToList();
                rslt.PosTransferler = tmp.Where(u => u.Islem == "Cari Transfer").ToList();

                var istat = RaporModel.IstatistikProc(con, bas, bit, subeId);

                if (istat != null)
                {
                    istat.VeresiyeToplam = rslt.VeresiyeDetaylar.Sum(u => u.Tutar);
                    istat.VeresiyeToplam = rslt.TransferDetaylar.Sum(u => u.Tutar);
                    istat.CariTransferToplam = rslt.CariTransferler.Sum(u => u.Tutar);

                    rslt.Istatistikler = istat;

                    // Built from the three sales-location totals plus additions minus removals.
                    // For example, 500 + 300 + 200 + 40 − 5 = 1035. It is only set when the
                    // statistics exist.
                    rslt.ToplamTutar = rslt.TezgahTutar + rslt.MasaTutar + rslt.PaketTutar;
                    rslt.ToplamTutar += ilaveTop;
                    rslt.ToplamTutar -= ilaveCikTop;

                    return rslt;
                }
                else
                {
                    // A missing statistics result discards everything gathered above, and the
                    // caller receives null.
                    return null;
                }
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// Runs sp_ZPosIslemleri for the given period, with the branch taken from Ayar.SubeId
        /// rather than from a parameter.
        /// </summary>
        public static List<PosIslemDetayModel> ListeleZPosIslem(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                var prm = new
                {
                    bas = bas,
                    bit = bit,
                    subeId = Ayar.SubeId
                };
                var rslt = con.Query<PosIslemDetayModel>("sp_ZPosIslemleri", prm, commandType: System.Data.CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<PosIslemDetayModel>();
            }
        }
        /// <summary>
        /// Runs sp_PosIslemleri for one date, with the branch taken from Ayar.SubeId.
        /// </summary>
        public static List<PosIslemDetayModel> ListelePosIslem(SqlConnection con, DateTime trh)
        {
            try
            {
                var prm = new
                {
                    trh = trh,
                    subeId = Ayar.SubeId
                };
                var rslt = con.Query<PosIslemDetayModel>("sp_PosIslemleri", prm, commandType: System.Data.CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<PosIslemDetayModel>();
            }
        }

        /// <summary>
        /// Returns the cancelled lines (Iptal = 1) of one receipt in one branch. The inner join on
        /// frUrun drops lines whose product row is missing. The left join gives an empty Garson
        /// when no user matches. Tutar and Odenen come back as 0, and Miktar is cast to three
        /// decimals.
        /// </summary>
        public static List<frFis> FisIptalleri(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                var prm = new { fisNo = fisNo, subeId = subeId };
                var sorgu = @"select f.*,
                            isnull((grs.Ad),'') as Garson,
                            u.UrunAdi,
                            u.EkFiyat1,
                            u.EkFiyat2,
                            u.EkFiyat3,
                            u.EkFiyat4,
                            u.EkFiyat5,
                            u.EkFiyat6,
                            u.Id as UrunId,
                            CAST((f.Miktar) as decimal(18,3)) as Miktar,
                            f.Alindi,
                            0 as Tutar,
                            0 as Odenen,
                            f.Ikram
                            from frFis f
                            inner join frUrun u on u.Id = f.UrunId
                            left join frKullanici grs on grs.Id = f.GarsonId
                            where f.FisNo = @fisNo
                            and f.Iptal = 1
                            and f.SubeId = @subeId";

                var rslt = con.Query<frFis>(sorgu, prm).ToList();
                foreach (var r in rslt)
                {
                    // Marks each name for display. A null UrunAdi becomes just "İPTAL - ", because
                    // concatenating with null adds nothing.
                    r.UrunAdi = "İPTAL - " + r.UrunAdi;
                }
                return rslt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }
    

        /// <summary>
        /// Receipts other branches put on this branch's account in a period (incoming transfers),
        /// newest first.
        /// </summary>
        public static List<GelenTransferListModel> ListGelenTransfer(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var sorgu = @"select max(f.Tarih) as Tarih, max(f.Tarih) as Saat, c.Ad as Gonderen, f.FisNo, sum(f.SatisFiyat * f.Miktar) as Tutar
                            from frFis f inner join frCari c on c.Id = f.SubeId
                            where f.CariId = @subeId and f.SubeId <> @subeId and f.Iptal = 0 and f.Tarih between @bas and @bit
                            group by f.FisNo, c.Ad order by max(f.Tarih) desc";
                return con.Query<GelenTransferListModel>(sorgu, new { bas, bit, subeId }).ToList();
            }
            catch (Exception hata)
            {
                // On error the caller gets an empty list, the same result as a period with no
                // transfers.
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<GelenTransferListModel>();
            }
        }
    }


}
