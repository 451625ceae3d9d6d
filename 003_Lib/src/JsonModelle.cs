/*
 * Converts request models to JSON text and parses JSON answers back into result models with
 * Newtonsoft.Json default settings. Every method wraps its single call in a try block. On failure
 * it logs the exception through Log.Yzdb with the connection, this class name and the method name,
 * then returns a sentinel: an empty string from the serializers and null from the parsers. The
 * connection is used only for that logging, so no database work happens on the success path.
 */
using RestSharp;
using System;
using System.Data.SqlClient;
using System.Net.Http;
using System.Reflection;

namespace Lib
{
    public class JsonModelle
    {
        /// <summary>
        /// Serializing a null model yields the text null rather than an empty string, so an empty
        /// result means serialization threw.
        /// </summary>
        public static string Ticari1EAdisyon(SqlConnection con,
                                            ticari1Adisyon sonucum
                                            )
        {
            try
            {
                var serializer = Newtonsoft.Json.JsonConvert.SerializeObject(sonucum);
                return serializer;
            }
            catch (Exception Ex)
            {
                Log.Yzdb(con, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name);
                return "";

            }
        }
        /// <summary>
        /// Same pattern as Ticari1EAdisyon for the RootEIrs model; an empty return marks a failed
        /// serialization.
        /// </summary>
        public static string Ticari1EIrsaliye(SqlConnection con,
                                            RootEIrs sonucum
                                            )
        {
            try
            {
                var serializer = Newtonsoft.Json.JsonConvert.SerializeObject(sonucum);
                return serializer;
            }
            catch (Exception Ex)
            {
                Log.Yzdb(con, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name);
                return "";

            }
        }
        /// <summary>
        /// Returns null both when the answer cannot be parsed and when the answer is the JSON
        /// literal null, so the result alone cannot tell these apart; only the failure case writes
        /// a log entry.
        /// </summary>
        public static RootTicari1EAdisyonSonuc Ticari1EAdisyonCevap(SqlConnection con,
                                            string cevap
                                            )
        {
            try
            {
                var dcCevap = Newtonsoft.Json.JsonConvert.DeserializeObject<RootTicari1EAdisyonSonuc>(cevap);
                return dcCevap;
            }
            catch (Exception Ex)
            {
                Log.Yzdb(con, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name);
                return null;

            }
        }
        /// <summary>
        /// A null answer string throws inside the try, so it comes back as null after being logged.
        /// </summary>
        public static RootTicari1EAdisyonPdfSonuc Ticari1EAdisyonPdfCevap(SqlConnection con,
                                           string cevap
                                           )
        {
            try
            {
                var dcCevap = Newtonsoft.Json.JsonConvert.DeserializeObject<RootTicari1EAdisyonPdfSonuc>(cevap);
                return dcCevap;
            }
            catch (Exception Ex)
            {
                Log.Yzdb(con, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name);
                return null;

            }
        }
        public static string Ticari1Fatura(SqlConnection con,
                                            Ticari1EFaturaGonderModel model
                                           )
        {
            try
            {
                var serializer = Newtonsoft.Json.JsonConvert.SerializeObject(model);
                return serializer;
            }
            catch (Exception Ex)
            {
                Log.Yzdb(con, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name);
                return "";

            }
        }
        /// <summary>
        /// Members missing from the JSON keep their default values, while malformed text is logged
        /// and yields null.
        /// </summary>
        public static Ticari1FaturaCevap Ticari1FaturaCevap(SqlConnection con,
                                          string cevap
                                          )
        {
            try
            {
                var dcCevap = Newtonsoft.Json.JsonConvert.DeserializeObject<Ticari1FaturaCevap>(cevap);
                return dcCevap;
            }
            catch (Exception Ex)
            {
                Log.Yzdb(con, Ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                           MethodBase.GetCurrentMethod().Name);
                return null;

            }
        }

    }
}
