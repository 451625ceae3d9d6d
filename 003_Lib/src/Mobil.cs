/*
 * Turns rows from several database views into lists for a mobile client, all filtered by one firm
 * id and read with Dapper over a connection the caller supplies. azposSatisGrafik builds chart
 * series by running one summing query per day or per month. The list methods map view rows to
 * objects and fill their display-only string fields. Every method catches any exception, logs it
 * through Log.YazMobil with the firm id and method name, and returns an empty list, so an empty
 * result can mean either no data or a failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dapper;

namespace Lib
{
    public class Mobil
    {
        /// <summary>
        /// Returns one integer total per period, oldest first, with the current period last:
        /// "hafta" gives 7 daily totals, "ay" 30 daily totals, "yil" 12 monthly totals and "tumu"
        /// 20 monthly totals. Any other tip falls through every branch and returns an empty list.
        /// </summary>
        public static List<int> azposSatisGrafik(System.Data.SqlClient.SqlConnection con, frApiFirma firma,string tip)
        {
            try
            {
                List<int> ayEdit = new List<int>();
                string strSql = "";
                
                // Each window starts at the firm's opening time on one day and ends at the same
                // time on the next day. For example, the first pass uses gun = 6, so the window
                // runs from six days before today to five days before today. The last pass uses
                // gun = 0, so it runs from today to tomorrow.
                if(tip == "hafta")
                {
                    #region Gunler
                    int gun = 6;
                    for (int i = 0; i < 7; i++)
                    {
                        // The query counts only rows whose own Bas and Bit both fall inside the
                        // window, and isnull turns the empty sum into 0 when no row matches.
                        strSql = @"select isnull((SUM(Toplam)),0) from frZMobil 
                        where FirmaId = @FirmaId and Bas >= @Bas and Bit <= @Bit";
                        // AcilisSaati becomes part of the date format pattern itself.
                        // DateTime.Today has a zero time, so ":ss" always adds ":00".
                        decimal result = con.Query<decimal>(strSql, new { FirmaId = firma.Id, Bas = DateTime.Today.AddDays(-gun).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss"), Bit = DateTime.Today.AddDays(-gun + 1).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss") }).FirstOrDefault();
                        // Convert.ToInt32 rounds the decimal sum to the nearest whole number,
                        // sending ties to the even one. A sum too large for an int throws, and the
                        // catch then returns an empty list for the whole series.
                        int sonuc = Convert.ToInt32(result);
                        ayEdit.Add(sonuc);
                        gun -= 1;
                    }
                    #endregion
                }
                if (tip == "ay")
                {
                    #region Aylar
                    int ay = 29;
                    for (int i = 0; i < 30; i++)
                    {
                        strSql = @"select isnull((SUM(Toplam)),0) from frZMobil 
                        where FirmaId = @FirmaId and Bas >= @Bas and Bit <= @Bit";
                        decimal result = con.Query<decimal>(strSql, new { FirmaId = firma.Id, Bas = DateTime.Today.AddDays(-ay).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss"), Bit = DateTime.Today.AddDays(-ay + 1).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss") }).FirstOrDefault();
                        int sonuc = Convert.ToInt32(result);
                        ayEdit.Add(sonuc);
                        ay -= 1;
                    }
                    #endregion
                }
                if(tip == "yil")
                {
                    #region Yıllar
                    // The yearly view uses month-wide windows from AddMonths, not day windows. The
                    // same holds for "tumu" below, which simply reaches 20 months back.
                    int yil = 11;
                    for (int i = 0; i < 12; i++)
                    {
                        strSql = @"select isnull((SUM(Toplam)),0) from frZMobil 
                        where FirmaId = @FirmaId and Bas >= @Bas and Bit <= @Bit";
                        decimal result = con.Query<decimal>(strSql, new { FirmaId = firma.Id, Bas = DateTime.Today.AddMonths(-yil).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss"), Bit = DateTime.Today.AddMonths(-yil + 1).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss") }).FirstOrDefault();
                        int sonuc = Convert.ToInt32(result);
                        ayEdit.Add(sonuc);
                        yil -= 1;
                    }
                    #endregion
                }
                if(tip == "tumu")
                {
                    #region tumu
                    int gun = 19;
                    for (int i = 0; i < 20; i++)
                    {
                        strSql = @"select isnull((SUM(Toplam)),0) from frZMobil 
                        where FirmaId = @FirmaId and Bas >= @Bas and Bit <= @Bit";
                        decimal result = con.Query<decimal>(strSql, new { FirmaId = firma.Id, Bas = DateTime.Today.AddMonths(-gun).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss"), Bit = DateTime.Today.AddMonths(-gun + 1).ToString("yyyy-MM-dd " + firma.AcilisSaati + ":ss") }).FirstOrDefault();
                        int sonuc = Convert.ToInt32(result);
                        ayEdit.Add(sonuc);
                        gun -= 1;
                    }
                    #endregion
                }
                return ayEdit;
            }
            catch (Exception ex)
            {
                Log.YazMobil(con, ex, "firmaId : " + firma.Id, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<int>();
            }
        }
        /// <summary>
        /// Reads the customer rows for the firm and derives a status text, a formatted balance and
        /// a compacted name for each row.
        /// </summary>
        public static List<frListCariMobil> CariList(System.Data.SqlClient.SqlConnection con, int firmaId)
        {
            try
            {
                string strSql = $"select * from frListCariMobil where FirmaId = {firmaId}";
                List<frListCariMobil> cariList = con.Query<frListCariMobil>(strSql).ToList();
                foreach (var item in cariList)
                {
                    // The status starts at "Bakiyesi Yok" for a zero balance. A positive balance
                    // changes it to "Borçlu" and a negative one to "Alacaklı".
                    item.BaDurum = "Bakiyesi Yok";
                    if (item.Bakiye > 0) item.BaDurum = "Borçlu";
                    if (item.Bakiye < 0) item.BaDurum = "Alacaklı";
                    // The "n2" format follows the current culture, so the thousands and decimal
                    // separators depend on it.
                    item.strBakiye = item.Bakiye.ToString("n2") + " ₺";
                    // Lowercases the name and removes every plain space. A null CariAdi throws
                    // here, so the catch returns an empty list for all customers.
                    item.strAd = item.CariAdi.ToLower().Replace(" ", "").Trim().Replace("  ","").Replace(" ","");
                }
                return cariList;
            }
            catch (Exception ex)
            {
                Log.YazMobil(con, ex, "firmaId : " + firmaId, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frListCariMobil>();
            }
        }
        public static List<frZUrunler> azposUrunList(System.Data.SqlClient.SqlConnection con, int firmaId)
        {
            try
            {
                string strSql = $"select * from frZUrunler where FirmaId = {firmaId}";
                List<frZUrunler> uruns = con.Query<frZUrunler>(strSql).ToList();
                foreach(var item in uruns)
                {
                    // Prices here carry the ₼ sign, while dalvolinUrunList uses ₺ over the same
                    // query.
                    item.strFiyat = item.Fiyat.ToString("n2") + " ₼";
                    // Under a culture that uses a comma as the decimal separator, such as Turkish,
                    // a stock of 5 formats as "5,000" and becomes "5", while 2.5 stays "2,500".
                    item.strStok = item.Stok.ToString("n3").Replace(",000","");
                }
                return uruns;
            }
            catch (Exception ex)
            {
                Log.YazMobil(con, ex, "firmaId : " + firmaId, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frZUrunler>();
            }
        }
        /// <summary>
        /// Uses the same query and stock formatting as azposUrunList. The only difference is the
        /// currency sign added to the price.
        /// </summary>
        public static List<frZUrunler> dalvolinUrunList(System.Data.SqlClient.SqlConnection con, int firmaId)
        {
            try
            {
                string strSql = $"select * from frZUrunler where FirmaId = {firmaId}";
                List<frZUrunler> uruns = con.Query<frZUrunler>(strSql).ToList();
                foreach (var item in uruns)
                {
                    item.strFiyat = item.Fiyat.ToString("n2") + " ₺";
                    item.strStok = item.Stok.ToString("n3").Replace(",000", "");
                }
                return uruns;
            }
            catch (Exception ex)
            {
                Log.YazMobil(con, ex, "firmaId : " + firmaId, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frZUrunler>();
            }
        }
        public static List<frListKasaMobil> KasaList(System.Data.SqlClient.SqlConnection con,int firmaId,DateTime bas,DateTime bit)
        {
            try
            {
                // Between includes both ends, so rows dated exactly at bas or at bit are returned.
                // The rows are returned without any further processing.
                string strSql = $"select * from frListKasaMobil where FirmaId = {firmaId} and Tarih between {Format.Trh(bas, true)} and {Format.Trh(bit, true)}";
                List<frListKasaMobil> kasas = con.Query<frListKasaMobil>(strSql).ToList();
                return kasas;
            }
            catch (Exception ex)
            {
                Log.YazMobil(con, ex, "firmaId : " + firmaId, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frListKasaMobil>();
            }
        }
        public static List<frListVarliklar> VarliklarList(System.Data.SqlClient.SqlConnection con,int firmaId)
        {
            try
            {
                string strSql = $"select * from frListVarliklar where FirmaId = {firmaId}";
                List<frListVarliklar> varliks = con.Query<frListVarliklar>(strSql).ToList();
                foreach (var item in varliks)
                {
                    // BakiyeStr comes from the view already formatted, and only the currency sign
                    // is added here. A null value becomes " ₺", because C# string concatenation
                    // treats null as empty.
                    item.BakiyeStr += " ₺";
                }
                return varliks;
            }
            catch (Exception ex)
            {
                Log.YazMobil(con, ex, "firmaId : " + firmaId, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frListVarliklar>();
            }
        }

    }
}
