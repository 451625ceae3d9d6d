/*
 * Reads the KapiyiTiklatDB table through Dapper, either looking up one row by database name or
 * checking whether the table holds any rows. Errors become sentinel return values instead of being
 * thrown or logged.
 */
using Dapper;
using RestSharp;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace Lib
{
    public class KTServis
    {
        /// <summary>
        /// Returns the first row whose DbName matches ktData, or null when none matches or the
        /// query throws.
        /// </summary>
        public static KapiyiTiklatDB KtSiteByData(SqlConnection con, string ktData)
        {
            try
            {
                var sql = "select * from KapiyiTiklatDB where DbName = @DbName";
                var snc = con.Query<KapiyiTiklatDB>(sql, new { DbName = ktData }).FirstOrDefault();
                if (snc != null)
                {
                    return snc;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns "var" when at least one row exists and "yok" when the table is empty; any other
        /// text is an exception message, meaning the query failed.
        /// </summary>
        public static string KtBaglantiTest(SqlConnection con)
        {
            try
            {
                var sql = "select * from KapiyiTiklatDB";
                var snc = con.Query<KapiyiTiklatDB>(sql).FirstOrDefault();
                if (snc != null)
                {
                    return "var";
                }
                return "yok";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

    }
    public class KapiyiTiklatDB
    {
        public int Id { get; set; }
        public string CustomerName { get; set; }
        public string DbName { get; set; }
        public string SubDomain { get; set; }
        public string Logo { get; set; }

    }
}
