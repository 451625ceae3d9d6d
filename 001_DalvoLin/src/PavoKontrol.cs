/*
 * Sends a receipt's lines and payments to a Pavo device, either by selling directly or through a
 * form. Bak returns false when Ayar.Pavo is off or Hugin.Sahte is set. Otherwise it keeps the
 * listed devices that have a colon in IpNo and a non-empty SeriNo, and corrects the unit prices. A
 * form opens when an official invoice is requested or the total is over the limit. Otherwise, with
 * one device, Pavo.Sat is called directly.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;

using Lib;

namespace DalvoLin
{
    public class PavoKontrol
    {
        public static bool Bak(SqlConnection con, int fisNo, List<frFis> fisBilgi, decimal nakit, decimal kart, decimal iskonto, int odemeTipiId = 0, bool resmi = false)
        {
            try
            {
                if (!Ayar.Pavo) return false;
                if (Hugin.Sahte) return false;

                Log.YazPavo("returnlar geçildi");

                List<frPavo> pavolar = Liste.Pavo(con).Where(u => u.IpNo.Contains(":") && u.SeriNo != "").ToList();

                if (pavolar.Count > 0)
                {
                    Log.YazPavo("pavolar.Count > 0");

                    // Rewrites SatisFiyat so that Miktar times SatisFiyat equals Tutar. For
                    // example, Miktar 3 and Tutar 10 give a price of 10/3. Lines with zero or
                    // negative quantity keep their price. The caller's items are changed in place.
                    foreach (frFis item in fisBilgi)
                        if (item.Miktar * item.SatisFiyat != item.Tutar)
                            if (item.Miktar > 0)
                                item.SatisFiyat = item.Tutar / item.Miktar;

                    if (resmi)
                    {
                        if (pavolar.Count == 1)
                        {
                            frmPavoMusteri frm = new frmPavoMusteri(0, pavolar.FirstOrDefault(), fisNo, fisBilgi, nakit, kart, iskonto);
                            frm.ShowDialog();
                        }
                        else
                        {
                            frmPavoSec frm = new frmPavoSec(fisNo, fisBilgi, nakit, kart, iskonto, true);
                            frm.ShowDialog();
                        }
                    }


                    else
                    {
                        Log.YazPavo("fatura kesilmeyecek");

                        // The limit applies only when it is positive. For example, with a limit of
                        // 5000, nakit 3000 and kart 2500 add up to 5500, which is over the limit,
                        // so a form opens.
                        if (Ayar.PavoFaturaLimit > 0 && nakit + kart > Ayar.PavoFaturaLimit)
                        {
                            if (pavolar.Count == 1)
                            {
                                frmPavoMusteri frm = new frmPavoMusteri(0, pavolar.FirstOrDefault(), fisNo, fisBilgi, nakit, kart, iskonto);
                                frm.ShowDialog();
                            }
                            else
                            {
                                frmPavoSec frm = new frmPavoSec(fisNo, fisBilgi, nakit, kart, iskonto, true);
                                frm.ShowDialog();
                            }
                        }

                        else
                        {
                            if (pavolar.Count == 1)
                            {
                                Log.YazPavo("pavolar.Count == 1");

                                Loader.Ac("Pavo", "bağlanıyor..");
                                string cevap = Pavo.Sat(con, pavolar.FirstOrDefault(), fisNo, fisBilgi, nakit, kart, iskonto, "", "", "", "");
                                Loader.Kapat();
                                // Errors are shown only when the reply text starts with "Hata",
                                // and the method still returns true.
                                if (cevap.StartsWith("Hata")) Msj.HataGoster(cevap);
                            }
                            else
                            {
                                frmPavoSec frm = new frmPavoSec(fisNo, fisBilgi, nakit, kart, iskonto, false);
                                frm.ShowDialog();
                            }
                        }
                    }
                }
                // Also reached when no device passed the filter, so true does not mean anything
                // was sent.
                return true;
            }
            catch (Exception) { return false; }
        }
    }
}
