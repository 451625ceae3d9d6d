/*
 * Polls a remote ordering service through RestCek.Veri and turns its replies into local database
 * changes and sound alerts. Every request carries Ayar.MenuFirmaId. An empty reply means nothing
 * to do, and a reply starting with "Hata:" is skipped. QrSiparisSor copies basket rows into
 * frQRSiparis table by table, and QrSor applies call requests to frMasa. Each acknowledges handled
 * ids through UpdateSepet or UpdateIste and then calls SesCal, which plays a wav file from the
 * given folder. PaketBekleyen reads waiting packages, and PaketOnaylandi reports one package
 * together with a fisNo.
 */
using Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Media;
using System.Threading;

namespace Lib
{
    /// <summary>
    /// One basket row from the CekSepet reply; QrSiparisSor uses Id, EpMasaId, EpUrunId, Miktar,
    /// Aciklama and Tarih.
    /// </summary>
    public class CekSepet
    {
        public DateTime Tarih { get; set; }
        public int EpMasaId { get; set; }
        public int EpUrunId { get; set; }
        public string Aciklama { get; set; }
        public bool Alindi { get; set; }
        public int UrunId { get; set; }
        public int Miktar { get; set; }
        public int Id { get; set; }
        public int FirmaId { get; set; }
    }

    /// <summary>
    /// One call request from the CekIste reply. Hesap picks the branch in QrSor, and an OdemeTipi
    /// above 1 selects Genislik 2.
    /// </summary>
    public class CekIste
    {
        public DateTime Tarih { get; set; }
        public int EpMasaId { get; set; }
        public bool Alindi { get; set; }
        public bool Hesap { get; set; }
        public int OdemeTipi { get; set; }
        public int Id { get; set; }
        public int FirmaId { get; set; }
    }

    public class QR
    {
        /// <summary>
        /// Returns an empty list on an empty reply, an error reply or any exception; exceptions are
        /// logged rather than passed on.
        /// </summary>
        public static List<mnPaket> PaketBekleyen()
        {
            try
            {
                string text = RestCek.Veri("https://api.siparis.example/Bey/CekPaketBekleyen?FirmaId=" + Ayar.MenuFirmaId);
                if (text == "")
                {
                    return new List<mnPaket>();
                }
                if (!text.StartsWith("Hata:"))
                {
                    List<mnPaket> list = JsonConvert.DeserializeObject<List<mnPaket>>(text);
                    return list;
                }

                return new List<mnPaket>();
            }
            catch (Exception ex)
            {
                Log.YazTxt("QrSor : " + ex.Message.ToString());
                return new List<mnPaket>();
            }
        }

        /// <summary>
        /// Any non-empty reply counts as success, even one starting with "Hata:". Only an empty
        /// reply or an exception gives false.
        /// </summary>
        public static bool PaketOnaylandi(int fisNo,int paketId)
        {
            try
            {
                string text = RestCek.Veri("https://api.siparis.example/Bey/PaketOnaylandi?FirmaId=" + Ayar.MenuFirmaId + "&DalvoLinFisId="+fisNo+"&Id="+paketId);
                if (text == "")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.YazTxt("QrSor : " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns false on every path; its effect lies in the rows inserted, the table updates,
        /// the acknowledgements and the sound.
        /// </summary>
        public static bool QrSiparisSor(SqlConnection con,string yol)
        {
            try
            {
                string text = RestCek.Veri("https://api.siparis.example/Bey/CekSepet?FirmaId=" + Ayar.MenuFirmaId);
                if (text == "")
                {
                    return false;
                }
                if (!text.StartsWith("Hata:"))
                {
                    List<CekSepet> list = JsonConvert.DeserializeObject<List<CekSepet>>(text);
                    if (list != null)
                    {
                        if (list.Count > 0)
                        {
                            // Rows are grouped by EpMasaId, so each table is looked up once and
                            // acknowledged with a single comma-separated id list.
                            List<IGrouping<int, CekSepet>> masalar = list.GroupBy((CekSepet u) => u.EpMasaId).ToList();

                            foreach (var mas in masalar)
                            {
                                if (mas != null)
                                {
                                    if (mas.ToList().Count() > 0)
                                    {
                                        CekSepet han = mas.FirstOrDefault();
                                        if (han != null)
                                        {
                                            // With no local table for the EpMasaId, the group's
                                            // ids are acknowledged without inserting anything, so
                                            // those rows are not brought in.
                                            frMasa masa = Bilgi.Masa(con, han.EpMasaId);

                                            if (masa == null)
                                            {
                                                List<CekSepet> sepetler = mas.ToList();
                                                string bll = "";
                                                foreach (CekSepet siparis in sepetler)
                                                {
                                                    // Joins the ids with commas and cuts the last one;
                                                    // ids 7 and 9 give "7,9".
                                                    bll = bll + siparis.Id + ",";
                                                }
                                                if (bll.EndsWith(","))
                                                {
                                                    bll = bll.Substring(0, bll.Length - 1);
                                                }
                                                string gel = RestCek.Veri("https://api.siparis.example/Bey/UpdateSepet?FirmaId=" + Ayar.MenuFirmaId + "&Id=" + bll);
                                            }
                                            else if (masa != null)
                                            {
                                                List<CekSepet> sepetler = mas.ToList();
                                                int okunan = 0;
                                                // Each row becomes an frQRSiparis with Onaylandi and
                                                // Vazgecildi false; EpUrunId goes to UrunId and
                                                // EpMasaId to MasaId. okunan counts the inserts that
                                                // returned a positive id.
                                                foreach (CekSepet siparis in sepetler)
                                                {
                                                    frQRSiparis ekle = new frQRSiparis
                                                    {
                                                        Aciklama = siparis.Aciklama,
                                                        MasaId = siparis.EpMasaId,
                                                        Miktar = siparis.Miktar,
                                                        Onaylandi = false,
                                                        Tarih = siparis.Tarih,
                                                        UrunId = siparis.EpUrunId,
                                                        Vazgecildi = false
                                                    };

                                                    int eklid = Ekle.QRSiparis(con, ekle);
                                                    if (eklid > 0)
                                                    {
                                                        okunan += 1;
                                                    }
                                                }

                                                // The table gets DurumId 3 only if at least one
                                                // insert succeeded, and the ids are acknowledged
                                                // only if that update succeeds. In that case every
                                                // id of the group is sent, including rows whose
                                                // insert failed; otherwise nothing is acknowledged
                                                // for this table.
                                                if (okunan > 0)
                                                {
                                                    bool guncellendi = VT.Exec(con, string.Format("update frMasa set DurumId = 3 where Id = {0}", han.EpMasaId));
                                                    if (guncellendi)
                                                    {
                                                        string gidenstr = "";
                                                        foreach (CekSepet siparis in sepetler)
                                                        {
                                                            gidenstr = gidenstr + siparis.Id + ",";
                                                        }
                                                        if (gidenstr.EndsWith(","))
                                                        {
                                                            gidenstr = gidenstr.Substring(0, gidenstr.Length - 1);
                                                        }
                                                        // The reply is kept in a local variable but is not
                                                        // checked.
                                                        string gelen = RestCek.Veri("https://api.siparis.example/Bey/UpdateSepet?FirmaId="+Ayar.MenuFirmaId+"&Id=" + gidenstr);

                                                        SesCal(yol, "siparis");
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
                return false;
            }
            catch (Exception ex)
            {
                Log.YazTxt("QrSiparisSor : " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns false on every path. For each request it may update frMasa, acknowledge through
        /// UpdateIste and play a sound.
        /// </summary>
        public static bool QrSor(SqlConnection con,string yol)
        {
            try
            {
                string text = RestCek.Veri("https://api.siparis.example/Bey/CekIste?FirmaId=" + Ayar.MenuFirmaId);
                if (text == "")
                {
                    return false;
                }
                if (!text.StartsWith("Hata:"))
                {
                    List<CekIste> list = JsonConvert.DeserializeObject<List<CekIste>>(text);
                    if (list != null)
                    {
                        if (list.Count > 0)
                        {
                            foreach (CekIste ist in list)
                            {
                                if (ist.Hesap)
                                {
                                    // Counts receipts on this table that still have a balance. Per
                                    // FisNo, Tutar is the sum of Miktar times SatisFiyat, less the
                                    // frFisIskonto total and the frOdeme total. Only active
                                    // tables, non-cancelled rows, FisNo above 0 and SubeId 1 are
                                    // included. Example: Tutar 150, Isk 20 and Odenen 100 leave
                                    // 30, so that receipt counts.
                                    string kontrol = string.Format(@"select count(E.Id) from (
                                                        select T.Id, T.Masa,  T.FisNo, T.MasaId, T.Tutar, T.Odenen from (
                                                        select m.Id, m.Masa,
	                                                        f.FisNo, f.MasaId,
	                                                        sum(f.Miktar * f.SatisFiyat) as Tutar,
	                                                        isnull(((select isnull((SUM(Tutar)),0) from frFisIskonto where FisNo = f.FisNo)),0) as Isk,
	                                                        isnull(((select isnull((sum(Tutar)),0) from frOdeme where FisNo = f.FisNo)),0) as Odenen
	                                                         from frFis f
		                                                        inner join frMasa m on m.Id = f.MasaId
		                                                         where m.Aktif = 1 and f.Iptal = 0 and f.SubeId = 1 and m.SubeId = 1  and f.MasaId = {0}
		                                                         and f.FisNo > 0
		                                                         group by f.MasaId, f.FisNo, m.Id, m.Masa, m.SalonId
		                                                         ) as T where ((T.Tutar - T.Isk) - T.Odenen) > 0
		                                                         ) as E", ist.EpMasaId);

                                    int sayi = VT.ExecInt(con, kontrol);
                                    // With a balance, the table gets DurumId 2 and Genislik 1, or
                                    // Genislik 2 when OdemeTipi is above 1. The request is
                                    // acknowledged and hesap plays only if the update succeeds, so
                                    // a failed update leaves it unacknowledged.
                                    if (sayi > 0)
                                    {
                                        string sql = string.Format("update frMasa set DurumId = 2, Genislik = 1 where Id = {0}", ist.EpMasaId);
                                        if (ist.OdemeTipi > 1)
                                        {
                                            sql = string.Format("update frMasa set DurumId = 2, Genislik = 2 where Id = {0}", ist.EpMasaId);
                                        }
                                        bool guncelle = VT.Exec(con, sql);
                                        if (guncelle)
                                        {
                                            string cevap = RestCek.Veri("https://api.siparis.example/Bey/UpdateIste?FirmaId=" + Ayar.MenuFirmaId + "&Id=" + ist.Id);

                                            SesCal(yol, "hesap");
                                        }
                                    }
                                    else
                                    {
                                        // Without any open balance, the request is acknowledged
                                        // with no table change and no sound.
                                        string cevap = RestCek.Veri("https://api.siparis.example/Bey/UpdateIste?FirmaId=" + Ayar.MenuFirmaId + "&Id=" + ist.Id);
                                    }
                                }
                                else
                                {
                                    // A request without Hesap sets DurumId 1 and is acknowledged
                                    // even if the update fails; garson plays only when the update
                                    // succeeds.
                                    bool guncelle = VT.Exec(con, string.Format("update frMasa set DurumId = 1 where Id = {0}", ist.EpMasaId));
                                    string cevap = RestCek.Veri("https://api.siparis.example/Bey/UpdateIste?FirmaId=" + Ayar.MenuFirmaId + "&Id=" + ist.Id);
                                    if (guncelle)
                                    {
                                        SesCal(yol, "garson");
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.YazTxt("QrSor : " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Plays the file ses.wav from the folder yol. With QrUyariSayisi at 0 or below nothing
        /// plays, yet true is still returned. Errors raised while playing are logged and give
        /// false, which the callers here ignore.
        /// </summary>
        private static bool SesCal(string yol, string ses)
        {
            try
            {
                SoundPlayer soundPlayer = new SoundPlayer();
                string text = yol + "\\" + ses + ".wav";
                soundPlayer.SoundLocation = text;
                if (Ayar.QrUyariSayisi == 1)
                {
                    soundPlayer.Play();
                }
                else
                {
                    // Play returns without waiting for the sound to finish, so the sleep is what
                    // spaces the repeats. The sleep blocks the polling thread and also follows the
                    // last play; for example, 3 alerts 2 seconds apart hold the thread for 6
                    // seconds.
                    for (int i = 0; i < Ayar.QrUyariSayisi; i++)
                    {
                        soundPlayer.Play();
                        if (Ayar.QrUyariAralikSaniye > 0)
                        {
                            Thread.Sleep(Ayar.QrUyariAralikSaniye * 1000);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTxt("Qr SesCal : " + ex.Message.ToString());
                Log.YazTxt(ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// The text of a table's QR card: the firm's QR menu at the table, which the service knows by
        /// its local id (mnMasa.EpId in MenuGuncelle, EpMasaId in the baskets it returns).
        /// </summary>
        public static string MasaAdres(int masaId)
        {
            // masaId is appended as given; for example, 12 ends the text with &EpMasaId=12.
            return "https://api.siparis.example/Bey/Menu?FirmaId=" + Ayar.MenuFirmaId + "&EpMasaId=" + masaId;
        }
    }
}
