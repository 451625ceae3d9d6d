/*
 * Wraps the restaurant's payment, sale, day-balance and bank-transfer data access in static
 * helpers that share one SqlConnection, the current user in Login.KullaniciId and the branch
 * settings in Ayar. Payment taking runs SatisBilgi to check the receipt, SP_OdemeAl to get a
 * payment id, and then updates the receipt rows in frFis with that id while
 * trg_ListCari_frFis_Update is switched off. Most queries are built with String.Format, run
 * through Dapper, and read back into model classes. Bank-transfer lists join frBankaHareket to
 * frCari for names, types and branch codes, and filter them by the current branch. Every method
 * catches its own exceptions, logs them through Log.Yzdb with the class and method name, and
 * returns false, 0, null or an empty list instead of throwing.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;

namespace Lib
{
    public partial class VT
    {
        // Odeme alma başlangıç

        public static Boolean OdemeAl(SqlConnection con, int fisNo, int odemeYon, int doviztipi, int kuver, decimal mik, int cariId, List<int> secilenIdler, int subeId, Boolean resmi)
        {
            // On any exception, including one thrown by an Exec between a trigger disable and
            // enable, control jumps to the catch, which logs and returns false.
            try
            {
                // A zero or negative receipt number skips all work and falls through to the final
                // return false.
                if (fisNo > 0)
                {
                    // SatisBilgi is only used as an existence check here; its rows are not read,
                    // and subeId is used nowhere else in this method.
                    List<frFis> fisCek = SatisBilgi(con, fisNo, cariId, subeId, false);

                    if (fisCek != null)
                    {
                        // Any positive payment direction forces the official flag on, overriding
                        // what the caller passed; with odemeYon 0 the caller's resmi is kept, so
                        // OdemeAl(con, 5, 2, 1, 0, 100m, 0, null, 1, false) still records Resmi =
                        // true.
                        if (odemeYon > 0)
                        {
                            resmi = true;
                        }

                        // The parameter names must match those of SP_OdemeAl; the branch comes
                        // from Ayar.SubeId and the cashier from the logged-in user, not from the
                        // arguments.
                        var m = new
                        {
                            Miktar = mik,
                            FisNo = fisNo,
                            OdemeYon = odemeYon,
                            KasiyerId = Login.KullaniciId,
                            DovizTipi = doviztipi,
                            KuverNo = kuver,
                            SubeId = Ayar.SubeId,
                            CariId = cariId,
                            Resmi = resmi
                        };

                        // OdemeIdAl yields 0 both when the procedure returns no row and when it
                        // fails; the frFis updates below run either way, and only the final return
                        // checks the id.
                        int odemeId = OdemeIdAl(con, m);

                        // With the RaporV2 setting on, the official flag is also copied onto every
                        // frFis row of this receipt in the configured branch.
                        if (Ayar.RaporV2)
                        {
                            Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                            // Format.Bit turns the Boolean into the literal placed in the SQL
                            // text.
                            Exec(con, String.Format("update frFis set Resmi = {0} where SubeId = {1} and FisNo = {2}", Format.Bit(resmi), Ayar.SubeId, fisNo));
                            Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        }

                        // A positive cariId moves the whole receipt to that account; 0 or less
                        // leaves the stored CariId as it is.
                        if (cariId > 0)
                        {
                            Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                            Exec(con, String.Format("update frFis set CariId = {0} where FisNo = {1} and SubeId = {2}", cariId, fisNo, Ayar.SubeId));
                            Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        }

                        // A non-empty selection means a partial payment: only the listed frFis row
                        // ids get Alindi = 1 plus the payment and cashier ids, each in its own
                        // UPDATE.
                        if (secilenIdler != null)
                        {
                            if (secilenIdler.Count > 0)
                            {
                                // The trigger is disabled once for the whole loop and enabled
                                // again only after the last row is updated.
                                Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");

                                foreach (int i in secilenIdler)
                                {
                                    Exec(con, String.Format(
                                        @"update frFis set Alindi = 1, OdemeId = {0}, KasiyerId = {1} where Id = {2}
                                        and SubeId = {3}", odemeId, Login.KullaniciId, i, Ayar.SubeId));
                                }
                                Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");

                            }
                        }

                        // Null and an empty list are handled the same way: every frFis row with
                        // this receipt number gets the payment and cashier ids, and Alindi is not
                        // touched.
                        if (secilenIdler == null)
                        {
                            Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                            Exec(con, String.Format("update frFis set OdemeId = {0}, KasiyerId = {1} where FisNo = {2} and SubeId = {3}", odemeId, Login.KullaniciId, fisNo, Ayar.SubeId));
                            Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        }
                        if (secilenIdler != null)
                        {
                            if (secilenIdler.Count == 0)
                            {
                                Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                                Exec(con, String.Format("update frFis set OdemeId = {0}, KasiyerId = {1} where FisNo = {2} and SubeId = {3}", odemeId, Login.KullaniciId, fisNo, Ayar.SubeId));
                                Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                            }
                        }

                        // The account refresh runs whenever the receipt was found, even when
                        // cariId is 0.
                        CariListYenileTek(con, cariId);

                        return odemeId > 0 ? true : false;
                    }
                    else
                    {
                        return false;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Payment with an explicit date: SP_OdemeAlWithTarih takes a Tarih parameter but no Resmi
        /// flag, and no frFis rows or triggers are touched here.
        /// </summary>
        public static Boolean OdemeAlWithTarih(SqlConnection con, int fisNo, int odemeYon, int doviztipi, int kuver, decimal mik, DateTime trh, int cariId, int subeId)
        {
            try
            {
                if (fisNo > 0)
                {

                    // As in OdemeAl, the lookup only decides whether to go on; when it returns
                    // null the method falls to return false.
                    List<frFis> fisCek = SatisBilgi(con, fisNo, cariId, subeId, false);

                    if (fisCek != null)
                    {

                        var m = new
                        {
                            Miktar = mik,
                            FisNo = fisNo,
                            OdemeYon = odemeYon,
                            KasiyerId = Login.KullaniciId,
                            DovizTipi = doviztipi,
                            KuverNo = kuver,
                            SubeId = Ayar.SubeId,
                            Tarih = trh,
                            CariId = cariId
                        };


                        // ExecProc reports only whether the call finished without an exception;
                        // any id the procedure might return is not read.
                        Boolean odemeId = ExecProc(con, "SP_OdemeAlWithTarih", m);

                        return odemeId;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        // Odeme alma bitiş

        // Sql sorgu başlangıç
        public static int ExecProcInt(SqlConnection con, string procName, Object param)
        {
            // Runs a stored procedure and reads the first column of its first row as an int.
            try
            {
                // FirstOrDefault gives 0 when the procedure returns no rows, the same value the
                // catch returns, so callers cannot tell an empty result from a failure.
                int tekCevap = con.Query<int>(procName, param,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                return tekCevap;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, procName);
                return 0;
            }
        }

        /// <summary>
        /// Inserts a receipt through SP_FisEkle and returns the int it selects, or 0 on no row or
        /// error.
        /// </summary>
        public static int Sat(SqlConnection con, Object param)
        {
            int tekCevap = 0;
            try
            {
                // The insert trigger is turned off only for the procedure call and turned back on
                // right after it; SatWithTarih makes the same kind of call without touching the
                // trigger.
                Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Insert");
                tekCevap = con.Query<int>("SP_FisEkle", param,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();
                Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Insert");

                return tekCevap;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }

        }

        public static int SatWithTarih(SqlConnection con, Object param)
        {
            int tekCevap = 0;
            try
            {
                // Same contract as Sat but calls SP_FisEkleWithTarih, so the param object must
                // carry the fields that procedure expects.
                tekCevap = con.Query<int>("SP_FisEkleWithTarih", param,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                return tekCevap;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }

        }

        /// <summary>
        /// Calls SP_OdemeAl with the anonymous payment object built in OdemeAl and returns the
        /// first int it selects as the payment id.
        /// </summary>
        public static int OdemeIdAl(SqlConnection con, Object param)
        {
            int tekCevap = 0;
            try
            {
                tekCevap = con.Query<int>("SP_OdemeAl", param,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                return tekCevap;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }

        }

        /// <summary>
        /// Runs a stored procedure for its side effects; sorgu is the procedure name, not SQL text.
        /// </summary>
        public static Boolean ExecProc(SqlConnection con, string sorgu, Object param)
        {
            try
            {
                // The dynamic Query is enumerated through FirstOrDefault so the call runs; true is
                // returned whether or not any row comes back.
                con.Query(sorgu, param,
        commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, sorgu);
                return false;
            }

        }

        // Sql Sorgu bitiş

        public static List<frSalon> AcikSalonlar(SqlConnection con)
        {
            try
            {
                // The joins from receipt to table to hall, plus the GROUP BY, give each hall of
                // type 1 in this branch once, however many receipts it has.
                string sorgu = String.Format(
                    @"select s.Id, s.Salon from frFis f
                                    inner join frMasa m on m.Id = f.MasaId
                                    inner join frSalon s on s.Id = m.SalonId
                                    where s.Tip = 1 and s.SubeId = {0}
                                    group by s.Id, s.Salon", Ayar.SubeId);

                // The three named halls are dropped in memory after the query, with exact
                // case-sensitive string matches.
                return con.Query<frSalon>(sorgu).ToList().Where(u => u.Salon != "ESNAF" && u.Salon != "PERSONEL" && u.Salon != "IDARE").ToList();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frSalon>();
            }
        }

        // Gün hesabı bölümü

        public static frHesapBagla GunHesabi(SqlConnection con, DateTime trh, decimal teslimat, decimal acik, Boolean upd)
        {
            try
            {
                // The lookup compares Tarih to the date formatted as yyyy-MM-dd, so only the day
                // part of trh is used.
                string sorgu = String.Format("select * from frHesapBagla where Tarih = '{0}'", trh.ToString("yyyy-MM-dd"));
                frHesapBagla hb = con.Query<frHesapBagla>(sorgu).FirstOrDefault();

                // When the day has no row yet, one is created with Teslimat and Acik both 0 and
                // then read back with the same query.
                if (hb == null)
                {
                    // yeni hesap yarat

                    string ekle = String.Format(
                        @"INSERT INTO [dbo].[frHesapBagla]
                                   ([Tarih]
                                   ,[Teslimat]
                                   ,[Acik])
                             VALUES
                                   ('{0}'
                                   ,0
                                   ,0) select SCOPE_IDENTITY()", trh.ToString("yyyy-MM-dd"));

                    // Execute returns the affected row count, 1 for a successful insert, and
                    // ignores the SCOPE_IDENTITY result set, so the new row is fetched again by
                    // date.
                    int rs = con.Execute(ekle);

                    if (rs > 0)
                    {
                        hb = con.Query<frHesapBagla>(sorgu).FirstOrDefault();
                    }

                }

                // The update writes teslimat and acik through Format.Dec and targets the row by
                // the Id read above.
                if (upd)
                {
                    // Update şart

                    string guncelle = String.Format(
                        @"UPDATE [dbo].[frHesapBagla]
                               SET [Teslimat] = '{0}'
                                  ,[Acik] = '{1}'
                             WHERE Id = {2}", Format.Dec(teslimat), Format.Dec(acik), hb.Id);

                    int rs = con.Execute(guncelle);
                }

                // hb was read before the UPDATE, so even with upd set the returned object carries
                // the old values, or zeros for a day just created.
                return hb;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static decimal YekunAcik(SqlConnection con, DateTime trh)
        {
            try
            {
                // Sums Acik over all days strictly before trh; isnull turns an empty set into 0.
                // With rows for the 1st, 2nd and 3rd holding 10, -4 and 5 and trh on the 3rd, the
                // result is 6.
                string sorgu = String.Format("select isnull((sum(Acik)),0) from frHesapBagla where Tarih < '{0}'", trh.ToString("yyyy-MM-dd"));
                decimal dr = con.Query<decimal>(sorgu).FirstOrDefault();

                return dr;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        public static Boolean AdisyonYazdirildi(SqlConnection con, int fisNo)
        {
            try
            {
                // The procedure receives the receipt number and the logged-in user id.
                var m = new
                {
                    FisNo = fisNo,
                    KullaniciId = Login.KullaniciId
                };

                int rs = con.Query<int>("sp_AdisyonYazdirildi", m,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                // Any positive int from sp_AdisyonYazdirildi counts as success; 0, no row or an
                // error all give false.
                if (rs > 0)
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
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, fisNo.ToString());
                return false;
            }
        }

        // Gider Masrafı

        public static List<frMasrafTipi> ListMasrafTipi(SqlConnection con)
        {
            try
            {
                // Only expense types with Aktif = 1 are listed.
                string sorgu = "select * from frMasrafTipi where Aktif = 1";

                List<frMasrafTipi> liste = con.Query<frMasrafTipi>(sorgu).ToList();

                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frMasrafTipi>();
            }
        }

        public static frMasrafTipi MasrafTipiBilgi(SqlConnection con, int id)
        {
            try
            {
                // Returns null both when no expense type has this id and when the query fails.
                string sorgu = String.Format("select * from frMasrafTipi where Id = {0}", id);

                frMasrafTipi mTipi = con.Query<frMasrafTipi>(sorgu).FirstOrDefault();

                return mTipi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static List<frBankaHareket> BankaMasrafHareketler(SqlConnection con, DateTime bas, DateTime bit, int bankaId, int subeId)
        {
            try
            {
                // Both bounds go through Tarih.GunBasi and Tarih.GunSonu and are then formatted to
                // the second for the inclusive BETWEEN.
                bas = Tarih.GunBasi(bas);
                bit = Tarih.GunSonu(bit);

                // Only expense rows (Masraf = 1) paid from the given bank in the given branch are
                // returned.
                string sorgu = String.Format(
                    @"select * from frBankaHareket 
                                where KaynakId = {0} 
                                and Tarih between '{1}' 
                                and '{2}'
                                and Masraf = 1 and SubeId = {3}", bankaId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"), subeId);

                var hrk = con.Query<frBankaHareket>(sorgu).ToList();

                return hrk;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frBankaHareket>();
            }
        }

        public static List<frBankaHareket> CariVirmanHareketleri(SqlConnection con, DateTime bas, DateTime bit, int cariId, int subeId)
        {
            try
            {
                bas = Tarih.GunBasi(bas);
                bit = Tarih.GunSonu(bit);

                // Each transfer row is enriched with the type and branch code of both its source
                // and target accounts; isnull supplies 0 or an empty string when the account is
                // missing.
                string sorgu = String.Format(
                    @"select
                                b.*,
                                isnull(((select Tip from frCari where Id = b.KaynakId)),0) as KaynakCariTip,
                                isnull(((select Tip from frCari where Id = b.HedefId)),0) as HedefCariTip,
                                isnull(((select SubeKodu from frCari where Id = b.KaynakId)),'') as KaynakBankaKodu,
                                isnull(((select SubeKodu from frCari where Id = b.HedefId)),'') as HedefBankaKodu
                                from frBankaHareket b
                                where b.KaynakId = {0} 
                                and b.Tarih between '{1}' and '{2}'
                                and b.Masraf = 0 and b.SubeId = {3}", cariId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"), subeId);

                // First pass: non-expense transfers that leave this account.
                var hrk = con.Query<frBankaHareket>(sorgu).ToList();


                // Başka yerdeki virmanları alıyoruz.
                sorgu = sorgu.Replace("KaynakId", "HedefId");
                // Second pass: the same text with the column name swapped, giving transfers that
                // arrive at this account, appended to the first list.
                var hrk2 = con.Query<frBankaHareket>(sorgu).ToList();

                hrk.AddRange(hrk2);

                var hrk3 = new List<frBankaHareket>();

                // The account's own type decides whether the branch-transfer filtering and the
                // salary rows below apply.
                var kasa = CariBilgi(con, cariId);

                foreach (var item in hrk)
                {
                    Boolean eklenmesin = false;

                    // Only type 5 accounts are filtered; rows for every other type go straight
                    // into the result.
                    if (kasa.Tip == 5)
                    {
                        if (item.Masraf == false)
                        {
                            foreach (var item2 in hrk)
                            {
                                // A row is dropped only when both ends are type 5 accounts with
                                // branch codes, both codes resolve to the same type 7 account, and
                                // that account is not the current branch.
                                if (item.KaynakCariTip == 5 && item.HedefCariTip == 5)
                                {
                                    if (item.KaynakBankaKodu != "" && item.HedefBankaKodu != "")
                                    {
                                        var kasaKodu = CariBilgiForKod(con, item.KaynakBankaKodu);
                                        if (kasaKodu != null)
                                        {
                                            if (kasaKodu.Tip == 7)
                                            {
                                                var subeKodu = CariBilgiForKod(con, item.HedefBankaKodu);
                                                if (subeKodu != null)
                                                {
                                                    if (subeKodu.Tip == 7)
                                                    {

                                                        if (kasaKodu.Id == subeKodu.Id)
                                                        {
                                                            // Burayı alma şube transferlerini almayacağız
                                                            // bağlı şubelerin fark başlıklarında görülüyorlar
                                                            // burada çift çiftilik olmasın diye

                                                            if (kasaKodu.Id != Ayar.Subem.Id)
                                                            {
                                                                eklenmesin = true;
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
                    }

                    // Rows not flagged are copied into the result in their original order:
                    // outgoing first, then incoming.
                    if (!eklenmesin)
                    {
                        hrk3.Add(item);
                    }
                }

                // Maaş hesabını ekle

                if (kasa.Tip == 5)
                {
                    // For a type 5 account marked as the salary account, staff payments made
                    // through it are added as extra rows.
                    if (kasa.MaasHesabi)
                    {
                        // ListPersonelHakedis is called with the already widened bas and bit and 0
                        // as its last argument.
                        var person = ListPersonelHakedis(con, bas, bit, 0);

                        foreach (var item in person)
                        {
                            // Only entries paid by bank to this very account count; an entry with
                            // BankaOdeme 1500 and BankaId equal to kasa.Id becomes a row with
                            // Tutar 1500.
                            if (item.BankaOdeme > 0 && item.BankaId == kasa.Id)
                            {
                                var cr = CariBilgi(con, item.CariId);
                                if (cr != null)
                                {
                                    // banka hareketler ekle

                                    var bh = new frBankaHareket
                                    {
                                        Tutar = item.BankaOdeme,
                                        Aciklama = cr.Ad + " Personel Ödeme",
                                        SubeId = subeId,
                                        KaynakId = kasa.Id,
                                        HedefId = cr.Id,
                                        Tarih = item.Tarih,
                                        Masraf = false
                                    };

                                    hrk3.Add(bh);
                                }
                            }
                        }
                    }
                }

                return hrk3;


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frBankaHareket>();
            }
        }

        public static frGelenEfat GelenFatBilgiForGuid(SqlConnection con, string guid)
        {
            try
            {
                string sorgu = "select * from frGelenEfat where GuidNo = @GuidNo";

                // The guid travels as a SQL parameter, and a null guid is sent as an empty string
                // instead of a database NULL.
                frGelenEfat gelen = con.Query<frGelenEfat>(sorgu, new { GuidNo = guid ?? "" }).FirstOrDefault();

                return gelen;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static List<frBankaHareket> CariVirmanHareketleriGelen(SqlConnection con, DateTime bas, DateTime bit, int cariId, int subeId)
        {
            try
            {
                bas = Tarih.GunBasi(bas);
                bit = Tarih.GunSonu(bit);

                // sorgu budur
                string sorgu = String.Format(
                    @"select T.Id, T.Tutar, T.Aciklama, 
                            T.SubeId, T.KaynakId, T.HedefId, T.Tarih, T.Masraf, 
                            T.Kaynak, T.Hedef, T.KaynakCariTip, T.HedefCariTip, 
                            T.KaynakBankaKodu, T.HedefBankaKodu from (
                                    select b.Id, b.Tutar, b.Aciklama, b.SubeId, b.KaynakId, b.HedefId, b.Tarih, b.Masraf,
                                        isnull(((select Ad from frCari where Id = b.KaynakId)),'') as Kaynak,
                                        isnull(((select Ad from frCari where Id = b.HedefId)),'') as Hedef,
                                        isnull(((select Tip from frCari where Id = b.KaynakId)),0) as KaynakCariTip,
                                        isnull(((select Tip from frCari where Id = b.HedefId)),0) as HedefCariTip,
										isnull(((select SubeKodu from frCari where Id = b.KaynakId)),'') as KaynakBankaKodu,
										isnull(((select SubeKodu from frCari where Id = b.HedefId)),'') as HedefBankaKodu
                                        from frBankaHareket b where b.Masraf = 0 and b.SubeId != {0} and b.HedefId = {1}
                                        and b.Tarih between '{2}' and '{3}'
										) as T
										where T.HedefBankaKodu = @SubeKod and T.KaynakBankaKodu != @SubeKod", subeId, cariId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"));


                // SubeKod is bound as a parameter from the current branch's Kod converted to a
                // string.
                var hrk = con.Query<frBankaHareket>(sorgu, new { SubeKod = Convert.ToString(Ayar.Subem.Kod) }).ToList();

                return hrk;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frBankaHareket>();
            }
        }

        public static List<frBankaHareket> CariVirmanHareketleriGG(SqlConnection con, DateTime bas, DateTime bit, int cariId, int subeId, Boolean gelen)
        {
            try
            {
                bas = Tarih.GunBasi(bas);
                bit = Tarih.GunSonu(bit);

                // The other branch's account is looked up by the subeId argument and its Kod is
                // used as one end of the transfer.
                var kasa = CariBilgi(con, subeId);

                // sorgu budur

                var kosul = "";
                var ek = "where T.HedefBankaKodu = @HedefKod and T.KaynakBankaKodu = @KaynakKod";
                var hedefKod = "";
                var kaynakKod = "";

                // With gelen, rows recorded in branch subeId that flow from that branch's code to
                // the current branch's code are returned; otherwise rows recorded under cariId
                // that flow from the current branch's code to the other branch's code.
                if (gelen)
                {
                    kosul = String.Format(" b.SubeId = {0} ", subeId);
                    hedefKod = Convert.ToString(Ayar.Subem.Kod);
                    kaynakKod = Convert.ToString(kasa.Kod);
                }
                else
                {
                    kosul = String.Format(" b.SubeId = {0} ", cariId);
                    hedefKod = Convert.ToString(kasa.Kod);
                    kaynakKod = Convert.ToString(Ayar.Subem.Kod);
                }

                // kosul and the date bounds are formatted into the text, while the two branch
                // codes are bound as the @HedefKod and @KaynakKod parameters.
                string sorgu = String.Format(
                    @"select T.Id, T.Tutar, T.Aciklama, 
                            T.SubeId, T.KaynakId, T.HedefId, T.Tarih, T.Masraf, 
                            T.Kaynak, T.Hedef, T.KaynakCariTip, T.HedefCariTip, 
                            T.KaynakBankaKodu, T.HedefBankaKodu from (
                                    select b.Id, b.Tutar, b.Aciklama, b.SubeId, b.KaynakId, b.HedefId, b.Tarih, b.Masraf,
                                        isnull(((select Ad from frCari where Id = b.KaynakId)),'') as Kaynak,
                                        isnull(((select Ad from frCari where Id = b.HedefId)),'') as Hedef,
                                        isnull(((select Tip from frCari where Id = b.KaynakId)),0) as KaynakCariTip,
                                        isnull(((select Tip from frCari where Id = b.HedefId)),0) as HedefCariTip,
										isnull(((select SubeKodu from frCari where Id = b.KaynakId)),'') as KaynakBankaKodu,
										isnull(((select SubeKodu from frCari where Id = b.HedefId)),'') as HedefBankaKodu
                                        from frBankaHareket b where b.Masraf = 0 and {0}
                                        and b.Tarih between '{1}' and '{2}'
										) as T
										{3}", kosul, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ek);


                var hrk = con.Query<frBankaHareket>(sorgu, new { HedefKod = hedefKod, KaynakKod = kaynakKod }).ToList();

                return hrk;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frBankaHareket>();
            }
        }

        public static List<KasaModel> BankaMasraflari(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                // Only the start bound is passed through Tarih.GunBasi; bit is formatted exactly
                // as given, so the caller sets the end of the range down to the second.
                bas = Tarih.GunBasi(bas);

                List<KasaModel> liste = new List<KasaModel>();
                // banka masraflarını getir
                string masteMasraf = String.Format(
                    @"select b.*,
                                        isnull(((select Ad from frCari where Id = b.KaynakId)),'') as Kaynak,
                                        isnull(((select MasrafTipi from frMasrafTipi where Id = b.HedefId)),'') as Hedef,
                                        isnull(((select Tip from frCari where Id = b.KaynakId)),0) as KaynakCariTip,
                                        98 as HedefCariTip
                                        from frBankaHareket b where b.Masraf = 1 and b.SubeId = {0}
                                        and b.Tarih between '{1}' and '{2}'", subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"));


                List<frBankaHareket> masTable = con.Query<frBankaHareket>(masteMasraf).ToList();

                foreach (var mas in masTable)
                {
                    // Each bank expense becomes an outgoing cash line marked Gider with FisTipiId
                    // 98, no payment type or cash movement id, and SafDeger equal to the amount.
                    var kasaModel = new KasaModel
                    {
                        Aciklama = mas.Aciklama,
                        FisTipiId = 98,
                        IsGiris = false,
                        OdemeTipiId = 0,
                        KasaHareketId = 0,
                        Tutar = mas.Tutar,
                        KaynakId = mas.KaynakId,
                        Hedef = mas.Hedef,
                        Cari = mas.Kaynak,
                        Tarih = mas.Tarih,


                        GelirGider = "Gider",

                        SafDeger = mas.Tutar,
                        Tip = "Banka Masraf",

                        Id = mas.Id,
                        KaynakCariTip = mas.KaynakCariTip,
                        HedefCariTip = mas.HedefCariTip,
                    };

                    liste.Add(kasaModel);
                }

                return liste;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<KasaModel>();
            }
        }
    }
}
