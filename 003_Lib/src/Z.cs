/*
 * Builds end-of-day "Z" sales reports in two separate families that do not call each other. The
 * desktop path (ZCek, or ZDetaysizCek for totals only) runs stored procedures for one branch id
 * and a date window, fills a ZModel with income, waiter, category, product, open-account, expense,
 * table and deleted-receipt lists, can reduce and blank it when the sahte flag is set, and stores
 * the result in Genel.Z. The mobile path (ZCekMobil, azposZCekMobil and the per-section ZCekMobil*
 * methods) reads precomputed frZ*Mobil tables by firm id, merges duplicate rows per key, and
 * formats amounts as text with a currency sign. Every method catches its own exceptions, logs them
 * and returns null or an empty list, so callers see missing data rather than an exception.
 */
namespace Lib
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Linq;
	using Dapper;

	/// <summary>
	/// Contains only static methods and no fields of its own. Each call uses the open SqlConnection
	/// the caller passes in, so the caller owns the connection's lifetime. The shared state is
	/// external: Ayar settings are read throughout, ZCek writes Genel.Z, and Yuzdele can write
	/// Ayar.RaporYuzde.
	/// </summary>
	public class Z
	{
		/// <summary>
		/// Builds the full mobile report for one firm. It reads the frZMobil summary rows whose
		/// period lies inside the window and sums them into one frZMobil. It then fills every
		/// detail list through its own query method. It returns null when no summary row exists or
		/// when any step throws.
		/// </summary>
		public static frZMobil ZCekMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				// Keeps only rows that start at or after bas and end at or before bit, so a stored
				// row that straddles either edge of the window is left out. Both dates are written
				// into the SQL text as yyyy-MM-dd HH:mm:ss.
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";

				// When firmaId is 1913, the summary is read across the six FirmaId values listed
				// instead of 1913 itself, so the totals combine those firms. Of the detail loaders
				// below, only ZGelirlerMobil, ZGarsonMobil, ZKategoriCirolarMobil,
				// ZUrunSatisDetaylarMobil, ZSilinenler and ZMasalarSatis make the same
				// substitution. The other detail lists are still read for 1913 directly.
				if (firmaId == 1913)
				{
					proc = $"select * from frZMobil where FirmaId in (1787, 1788, 1789, 1791, 1795, 1796) and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				}

				// Materialised to a list because the initializer below enumerates it once for
				// every summed column.
				var l = con.Query<frZMobil>(proc).ToList();

				// An empty result means no summary exists for the window. In that case the method
				// returns null without running any detail query.
				if (l.Count > 0)
				{
					// Each numeric field is the sum over all summary rows. Each str field is that
					// sum in "n2" form (two decimals, current culture) followed by the ₺ sign.
					// Iskonto, NakitGider and IkramToplam get a leading minus and NakitGelir a
					// leading plus. AcikFisSayisi and strAcikFisTutari come from the last row of
					// the list, while the numeric AcikFisTutari is summed. Example: NakitGelir
					// rows of 150 and 250 give NakitGelir 400 and strNakitGelir "+400.00 ₺"
					// (decimal separator per culture).
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						strAcikHesap = l.Sum(u => u.AcikHesap).ToString("n2") + " ₺",
						strCariNakitGelir = l.Sum(u => u.CariNakitGelir).ToString("n2") + " ₺",
						strCariBankaGelir = l.Sum(u => u.CariBankaGelir).ToString("n2") + " ₺",
						strCariGider = l.Sum(u => u.CariGider).ToString("n2") + " ₺",
						strCiroFis = l.Sum(u => u.CiroFis).ToString("n2") + " ₺",
						strIskonto = "-" + l.Sum(u => u.Iskonto).ToString("n2") + " ₺",
						strMasa = l.Sum(u => u.Masa).ToString("n2") + " ₺",
						strMasraf = l.Sum(u => u.Masraf).ToString("n2") + " ₺",
						strNakitGelir = "+" + l.Sum(u => u.NakitGelir).ToString("n2") + " ₺",
						strIptalTutari = l.Sum(u => u.IptalTutari).ToString("n2") + " ₺",
						strPaket = l.Sum(u => u.Paket).ToString("n2") + " ₺",
						strTezgah = l.Sum(u => u.Tezgah).ToString("n2") + " ₺",
						strNakitKalan = l.Sum(u => u.NakitKalan).ToString("n2") + " ₺",
						strToplam = l.Sum(u => u.Toplam).ToString("n2") + " ₺",
						strNakitGider = "-" + l.Sum(u => u.NakitGider).ToString("n2") + " ₺",
						strAcikFisTutari = l.LastOrDefault().AcikFisTutari.ToString("n2") + " ₺",
						strIkramToplam = "-" + l.Sum(u => u.IkramToplam).ToString("n2") + " ₺",

						AcikFisSayisi = l.LastOrDefault().AcikFisSayisi,
						FisSayisi = l.Sum(u => u.FisSayisi),
						IkramSayisi = l.Sum(u => u.IkramSayisi),
						IptalSayisi = l.Sum(u => u.IptalSayisi),
						AcikFisTutari = l.Sum(u => u.AcikFisTutari),
						AcikHesap = l.Sum(u => u.AcikHesap),
						CariNakitGelir = l.Sum(u => u.CariNakitGelir),
						CariBankaGelir = l.Sum(u => u.CariBankaGelir),
						CariGider = l.Sum(u => u.CariGider),
						Masraf = l.Sum(u => u.Masraf),
						Masa = l.Sum(u => u.Masa),
						Iskonto = l.Sum(u => u.Iskonto),
						NakitKalan = l.Sum(u => u.NakitKalan),
						CiroFis = l.Sum(u => u.CiroFis),
						IkramToplam = l.Sum(u => u.IkramToplam),
						Tezgah = l.Sum(u => u.Tezgah),
						IptalTutari = l.Sum(u => u.IptalTutari),
						NakitGelir = l.Sum(u => u.NakitGelir),
						NakitGider = l.Sum(u => u.NakitGider),
						Paket = l.Sum(u => u.Paket),
						Toplam = l.Sum(u => u.Toplam),

						frZAcikHesapSatislarMobil = ZAcikHesapSatislarMobil(con, bas, bit, firmaId),
						frZCariGelirlerMobil = ZCariGelirlerMobil(con, bas, bit, firmaId),
						frZCariGiderlerMobil = ZCariGiderlerMobil(con, bas, bit, firmaId),
						frZGarsonMobil = ZGarsonMobil(con, bas, bit, firmaId),
						frZGelirlerMobil = ZGelirlerMobil(con, bas, bit, firmaId),
						frZIptalIkramMobil = ZIptalIkramlarMobil(con, bas, bit, firmaId),
						frZKategoriCirolarMobil = ZKategoriCirolarMobil(con, bas, bit, firmaId),
						frZMasrafDetaylarMobil = ZMasraflarMobil(con, bas, bit, firmaId),
						frZUrunSatisDetaylarMobil = ZUrunSatisDetaylarMobil(con, bas, bit, firmaId),
						frZSilinenFisMobil = ZSilinenler(con, bas, bit, firmaId),
						frZMasalarSatis = ZMasalarSatis(con, bas, bit, firmaId),
						frZStokHareket = azposZStokHareket(con, bas, bit, firmaId),

						pieGarsonlar = "",
						pieKategCirolar = "",
						pieNakitKK = "",
						pieTezgahMasaPaket = "",
					};
					// Runs after the initializer because it reads the income list that the
					// initializer has just filled. Total income is therefore the sum of the merged
					// frZGelirlerMobil amounts, not a column of the summary rows. Detail loaders
					// return empty lists on failure, so a failed section adds 0 here instead of
					// throwing.
					rapor.strToplamGelir = rapor.frZGelirlerMobil.Sum(u => u.Tutar).ToString("n2") + " ₺";
					// Total expense adds the cari-expense rows and the expense-detail rows.
					// Example: cari expenses of 120 and 80 plus expense details of 50 give "250.00
					// ₺".
					rapor.strToplamGider = (rapor.frZCariGiderlerMobil.Sum(u => u.Tutar) + rapor.frZMasrafDetaylarMobil.Sum(u => u.Tutar)).ToString("n2") + " ₺";
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				// Logs through the report connection, with the firm id as context and the class
				// and method names found by reflection. The caller gets null, just as for an empty
				// result, so the return value alone does not tell the two cases apart.
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Income-and-expense slice of the mobile report. It builds the same summed totals as
		/// ZCekMobil but loads only the income, expense-detail and cari-expense lists, which are
		/// enough to compute strToplamGelir and strToplamGider. Its own summary query has no 1913
		/// substitution, although ZGelirlerMobil still applies one.
		/// </summary>
		public static frZMobil ZCekMobilGelirler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				// The summary query also works as a gate. With no summary row in the window the
				// method returns null, even if the detail tables hold rows for that window.
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						strAcikHesap = l.Sum(u => u.AcikHesap).ToString("n2") + " ₺",
						strCariNakitGelir = l.Sum(u => u.CariNakitGelir).ToString("n2") + " ₺",
						strCariBankaGelir = l.Sum(u => u.CariBankaGelir).ToString("n2") + " ₺",
						strCariGider = l.Sum(u => u.CariGider).ToString("n2") + " ₺",
						strCiroFis = l.Sum(u => u.CiroFis).ToString("n2") + " ₺",
						strIskonto = "-" + l.Sum(u => u.Iskonto).ToString("n2") + " ₺",
						strMasa = l.Sum(u => u.Masa).ToString("n2") + " ₺",
						strMasraf = l.Sum(u => u.Masraf).ToString("n2") + " ₺",
						strNakitGelir = "+" + l.Sum(u => u.NakitGelir).ToString("n2") + " ₺",
						strIptalTutari = l.Sum(u => u.IptalTutari).ToString("n2") + " ₺",
						strPaket = l.Sum(u => u.Paket).ToString("n2") + " ₺",
						strTezgah = l.Sum(u => u.Tezgah).ToString("n2") + " ₺",
						strNakitKalan = l.Sum(u => u.NakitKalan).ToString("n2") + " ₺",
						strToplam = l.Sum(u => u.Toplam).ToString("n2") + " ₺",
						strNakitGider = "-" + l.Sum(u => u.NakitGider).ToString("n2") + " ₺",
						strAcikFisTutari = l.LastOrDefault().AcikFisTutari.ToString("n2") + " ₺",
						strIkramToplam = "-" + l.Sum(u => u.IkramToplam).ToString("n2") + " ₺",

						AcikFisSayisi = l.LastOrDefault().AcikFisSayisi,
						FisSayisi = l.Sum(u => u.FisSayisi),
						IkramSayisi = l.Sum(u => u.IkramSayisi),
						IptalSayisi = l.Sum(u => u.IptalSayisi),
						AcikFisTutari = l.Sum(u => u.AcikFisTutari),
						AcikHesap = l.Sum(u => u.AcikHesap),
						CariNakitGelir = l.Sum(u => u.CariNakitGelir),
						CariBankaGelir = l.Sum(u => u.CariBankaGelir),
						CariGider = l.Sum(u => u.CariGider),
						Masraf = l.Sum(u => u.Masraf),
						Masa = l.Sum(u => u.Masa),
						Iskonto = l.Sum(u => u.Iskonto),
						NakitKalan = l.Sum(u => u.NakitKalan),
						CiroFis = l.Sum(u => u.CiroFis),
						IkramToplam = l.Sum(u => u.IkramToplam),
						Tezgah = l.Sum(u => u.Tezgah),
						IptalTutari = l.Sum(u => u.IptalTutari),
						NakitGelir = l.Sum(u => u.NakitGelir),
						NakitGider = l.Sum(u => u.NakitGider),
						Paket = l.Sum(u => u.Paket),
						Toplam = l.Sum(u => u.Toplam),

						frZGelirlerMobil = ZGelirlerMobil(con, bas, bit, firmaId),
						frZMasrafDetaylarMobil = ZMasraflarMobil(con, bas, bit, firmaId),
						frZCariGiderlerMobil = ZCariGiderlerMobil(con, bas, bit, firmaId),

						pieNakitKK = "",
					};
					// Same derivation as in ZCekMobil. The three lists read here are the only ones
					// this slice loads.
					rapor.strToplamGelir = rapor.frZGelirlerMobil.Sum(u => u.Tutar).ToString("n2") + " ₺";
					rapor.strToplamGider = (rapor.frZCariGiderlerMobil.Sum(u => u.Tutar) + rapor.frZMasrafDetaylarMobil.Sum(u => u.Tutar)).ToString("n2") + " ₺";
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// This and the following ZCekMobil* section methods run the same summary query only as an
		/// existence check. Each returns a frZMobil that carries the window, the firm id and a
		/// single detail list, with every total left at its default. Here the list is the expense
		/// details from ZMasraflarMobil.
		/// </summary>
		public static frZMobil ZCekMobilMasraflar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZMasrafDetaylarMobil = ZMasraflarMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Category-turnover section; it fills only frZKategoriCirolarMobil. ZKategoriCirolarMobil
		/// substitutes the six firm ids for 1913, but this gate query does not, so for 1913 the
		/// gate looks for summary rows stored under 1913 itself.
		/// </summary>
		public static frZMobil ZCekMobilKategoriCirolar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZKategoriCirolarMobil = ZKategoriCirolarMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Waiter section; it fills only frZGarsonMobil, merged per Garson and given percentage
		/// shares.
		/// </summary>
		public static frZMobil ZCekMobilGarsonCirolar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZGarsonMobil = ZGarsonMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Cancellation and complimentary section; it fills only frZIptalIkramMobil, ordered by
		/// date.
		/// </summary>
		public static frZMobil ZCekMobilIkramIptal(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZIptalIkramMobil = ZIptalIkramlarMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Open-account sales section; it fills only frZAcikHesapSatislarMobil, in the order the
		/// query returns.
		/// </summary>
		public static frZMobil ZCekMobilCariVerilenler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZAcikHesapSatislarMobil = ZAcikHesapSatislarMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Cari income section; it fills only frZCariGelirlerMobil, ordered by date.
		/// </summary>
		public static frZMobil ZCekMobilCariGelirler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZCariGelirlerMobil = ZCariGelirlerMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Cari expense section; it fills only frZCariGiderlerMobil, ordered by date.
		/// </summary>
		public static frZMobil ZCekMobilCariGiderler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZCariGiderlerMobil = ZCariGiderlerMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Product-sales section; it fills only frZUrunSatisDetaylarMobil, merged per product name
		/// and ordered by quantity.
		/// </summary>
		public static frZMobil ZCekMobilUrunSatislari(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZUrunSatisDetaylarMobil = ZUrunSatisDetaylarMobil(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Deleted-receipt section; it fills only frZSilinenFisMobil, newest order date first.
		/// </summary>
		public static frZMobil ZCekMobilSilinenler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZSilinenFisMobil = ZSilinenler(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Table-based sales section; it fills only frZMasalarSatis, merged per Masa.
		/// </summary>
		public static frZMobil ZCekMobilMasaBazliSatislar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZMasalarSatis = ZMasalarSatis(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// General-information section. It builds the same summed totals as ZCekMobil plus the
		/// three lists needed for total income and total expense. Of the pie strings, only
		/// pieTezgahMasaPaket is set.
		/// </summary>
		public static frZMobil ZCekMobilGenelBilgiler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						strAcikHesap = l.Sum(u => u.AcikHesap).ToString("n2") + " ₺",
						strCariNakitGelir = l.Sum(u => u.CariNakitGelir).ToString("n2") + " ₺",
						strCariBankaGelir = l.Sum(u => u.CariBankaGelir).ToString("n2") + " ₺",
						strCariGider = l.Sum(u => u.CariGider).ToString("n2") + " ₺",
						strCiroFis = l.Sum(u => u.CiroFis).ToString("n2") + " ₺",
						strIskonto = "-" + l.Sum(u => u.Iskonto).ToString("n2") + " ₺",
						strMasa = l.Sum(u => u.Masa).ToString("n2") + " ₺",
						strMasraf = l.Sum(u => u.Masraf).ToString("n2") + " ₺",
						strNakitGelir = "+" + l.Sum(u => u.NakitGelir).ToString("n2") + " ₺",
						strIptalTutari = l.Sum(u => u.IptalTutari).ToString("n2") + " ₺",
						strPaket = l.Sum(u => u.Paket).ToString("n2") + " ₺",
						strTezgah = l.Sum(u => u.Tezgah).ToString("n2") + " ₺",
						strNakitKalan = l.Sum(u => u.NakitKalan).ToString("n2") + " ₺",
						strToplam = l.Sum(u => u.Toplam).ToString("n2") + " ₺",
						strNakitGider = "-" + l.Sum(u => u.NakitGider).ToString("n2") + " ₺",
						strAcikFisTutari = l.LastOrDefault().AcikFisTutari.ToString("n2") + " ₺",
						strIkramToplam = "-" + l.Sum(u => u.IkramToplam).ToString("n2") + " ₺",

						AcikFisSayisi = l.LastOrDefault().AcikFisSayisi,
						FisSayisi = l.Sum(u => u.FisSayisi),
						IkramSayisi = l.Sum(u => u.IkramSayisi),
						IptalSayisi = l.Sum(u => u.IptalSayisi),
						AcikFisTutari = l.Sum(u => u.AcikFisTutari),
						AcikHesap = l.Sum(u => u.AcikHesap),
						CariNakitGelir = l.Sum(u => u.CariNakitGelir),
						CariBankaGelir = l.Sum(u => u.CariBankaGelir),
						CariGider = l.Sum(u => u.CariGider),
						Masraf = l.Sum(u => u.Masraf),
						Masa = l.Sum(u => u.Masa),
						Iskonto = l.Sum(u => u.Iskonto),
						NakitKalan = l.Sum(u => u.NakitKalan),
						CiroFis = l.Sum(u => u.CiroFis),
						IkramToplam = l.Sum(u => u.IkramToplam),
						Tezgah = l.Sum(u => u.Tezgah),
						IptalTutari = l.Sum(u => u.IptalTutari),
						NakitGelir = l.Sum(u => u.NakitGelir),
						NakitGider = l.Sum(u => u.NakitGider),
						Paket = l.Sum(u => u.Paket),
						Toplam = l.Sum(u => u.Toplam),

						frZGelirlerMobil = ZGelirlerMobil(con, bas, bit, firmaId),
						frZCariGiderlerMobil = ZCariGiderlerMobil(con, bas, bit, firmaId),
						frZMasrafDetaylarMobil = ZMasraflarMobil(con, bas, bit, firmaId),

						pieTezgahMasaPaket = "",
					};
					rapor.strToplamGelir = rapor.frZGelirlerMobil.Sum(u => u.Tutar).ToString("n2") + " ₺";
					rapor.strToplamGider = (rapor.frZCariGiderlerMobil.Sum(u => u.Tutar) + rapor.frZMasrafDetaylarMobil.Sum(u => u.Tutar)).ToString("n2") + " ₺";
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Stock-movement section; it fills only frZStokHareket, through azposZStokHareket.
		/// </summary>
		public static frZMobil ZCekMobilStokIslemleri(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId)
		{
			try
			{
				var proc = $"select * from frZMobil where FirmaId = {firmaId} and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						frZStokHareket = azposZStokHareket(con, bas, bit, firmaId),
					};
					return rapor;
				}
				return null;
			}
			catch (Exception e)
			{
				Log.YazMobil(con, e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Variant of ZCekMobil that writes every amount with the ₼ sign and loads its details
		/// through the azpos* methods, none of which substitute firm ids. It also fills
		/// frZGarsonFaiz, frZKuverMobil and frZPaketciRaporuMobil. diller and dil go to the expense
		/// and deleted-receipt loaders, which pass their type texts through D.C.
		/// </summary>
		public static frZMobil azposZCekMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, Int32 firmaId, List<frAzposDil> diller, string dil)
		{
			try
			{
				var proc = $@"select * from frZMobil 
                                where FirmaId = {firmaId} 
                                and Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'";
				// Same window and firm filter as ZCekMobil, without the 1913 branch.
				var l = con.Query<frZMobil>(proc).ToList();

				if (l.Count > 0)
				{
					var rapor = new frZMobil
					{
						Bas = bas,
						Bit = bit,
						FirmaId = firmaId,

						strAcikHesap = l.Sum(u => u.AcikHesap).ToString("n2") + " ₼",
						strCariNakitGelir = l.Sum(u => u.CariNakitGelir).ToString("n2") + " ₼",
						strCariBankaGelir = l.Sum(u => u.CariBankaGelir).ToString("n2") + " ₼",
						strCariGider = l.Sum(u => u.CariGider).ToString("n2") + " ₼",
						strCiroFis = l.Sum(u => u.CiroFis).ToString("n2") + " ₼",
						strIskonto = "-" + l.Sum(u => u.Iskonto).ToString("n2") + " ₼",
						strMasa = l.Sum(u => u.Masa).ToString("n2") + " ₼",
						strMasraf = l.Sum(u => u.Masraf).ToString("n2") + " ₼",
						strNakitGelir = "+" + l.Sum(u => u.NakitGelir).ToString("n2") + " ₼",
						strIptalTutari = l.Sum(u => u.IptalTutari).ToString("n2") + " ₼",
						strPaket = l.Sum(u => u.Paket).ToString("n2") + " ₼",
						strTezgah = l.Sum(u => u.Tezgah).ToString("n2") + " ₼",
						strNakitKalan = l.Sum(u => u.NakitKalan).ToString("n2") + " ₼",
						strToplam = l.Sum(u => u.Toplam).ToString("n2") + " ₼",
						strNakitGider = "-" + l.Sum(u => u.NakitGider).ToString("n2") + " ₼",
						strAcikFisTutari = l.LastOrDefault().AcikFisTutari.ToString("n2") + " ₼",
						strIkramToplam = "-" + l.Sum(u => u.IkramToplam).ToString("n2") + " ₼",

						AcikFisSayisi = l.LastOrDefault().AcikFisSayisi,
						FisSayisi = l.Sum(u => u.FisSayisi),
						IkramSayisi = l.Sum(u => u.IkramSayisi),
						IptalSayisi = l.Sum(u => u.IptalSayisi),
						AcikFisTutari = l.Sum(u => u.AcikFisTutari),
						AcikHesap = l.Sum(u => u.AcikHesap),
						CariNakitGelir = l.Sum(u => u.CariNakitGelir),
						CariBankaGelir = l.Sum(u => u.CariBankaGelir),
						CariGider = l.Sum(u => u.CariGider),
						Masraf = l.Sum(u => u.Masraf),
						Masa = l.Sum(u => u.Masa),
						Iskonto = l.Sum(u => u.Iskonto),
						NakitKalan = l.Sum(u => u.NakitKalan),
						CiroFis = l.Sum(u => u.CiroFis),
						IkramToplam = l.Sum(u => u.IkramToplam),
						Tezgah = l.Sum(u => u.Tezgah),
						IptalTutari = l.Sum(u => u.IptalTutari),
						NakitGelir = l.Sum(u => u.NakitGelir),
						NakitGider = l.Sum(u => u.NakitGider),
						Paket = l.Sum(u => u.Paket),
						Toplam = l.Sum(u => u.Toplam),

						frZAcikHesapSatislarMobil = azposZAcikHesapSatislarMobil(con, bas, bit, firmaId),
						frZCariGelirlerMobil = azposZCariGelirlerMobil(con, bas, bit, firmaId),
						frZCariGiderlerMobil = azposZCariGiderlerMobil(con, bas, bit, firmaId),
						frZGarsonMobil = azposZGarsonMobil(con, bas, bit, firmaId),
						frZGelirlerMobil = azposZGelirlerMobil(con, bas, bit, firmaId),
						frZIptalIkramMobil = azposZIptalIkramlarMobil(con, bas, bit, firmaId),
						frZKategoriCirolarMobil = azposZKategoriCirolarMobil(con, bas, bit, firmaId),
						frZMasrafDetaylarMobil = azposZMasraflarMobil(con, bas, bit, firmaId, diller, dil),
						frZUrunSatisDetaylarMobil = azposZUrunSatisDetaylarMobil(con, bas, bit, firmaId),
						frZGarsonFaiz = azposZGarsonFaiz(con, bas, bit, firmaId),
						frZMasalarSatis = azposZMasalarSatis(con, bas, bit, firmaId),
						frZStokHareket = azposZStokHareket(con, bas, bit, firmaId),
						frZSilinenFisMobil = azposZSilinenler(con, bas, bit, firmaId, diller, dil),
						frZKuverMobil = azposZKuverMobil(con, bas, bit, firmaId),
						frZPaketciRaporuMobil = azposZPaketciRaporu(con, bas, bit, firmaId),

						pieGarsonlar = "",
						pieKategCirolar = "",
						pieNakitKK = "",
						pieTezgahMasaPaket = "",
					};
					// Same derivation as in ZCekMobil, from the azpos lists and with the ₼ sign.
					rapor.strToplamGelir = rapor.frZGelirlerMobil.Sum(u => u.Tutar).ToString("n2") + " ₼";
					rapor.strToplamGider = (rapor.frZCariGiderlerMobil.Sum(u => u.Tutar) + rapor.frZMasrafDetaylarMobil.Sum(u => u.Tutar)).ToString("n2") + " ₼";
					return rapor;
				}
				else
				{
					// Unlike the other mobile builders, this one logs an empty summary. Both this
					// log and the exception log below go through a new connection from
					// dbHelper().conLog(), not through the report connection con.
					Log.YazMobil(new dbHelper().conLog(), "lst boş geldi", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
					return null;
				}
			}
			catch (Exception e)
			{
				Log.YazMobil(new dbHelper().conLog(), e, "firmaId : " + firmaId, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return null;
			}
		}

		/// <summary>
		/// Totals-only desktop report. It runs sp_Z with branch id, start and end, and returns the
		/// first row, or null when the procedure returns no row or throws. No detail list is loaded
		/// and Genel.Z is not touched. The bn parameter object carries three values, while ZCek
		/// passes sahte as a fourth.
		/// </summary>
		public static ZModel ZDetaysizCek(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				// Dapper arguments: no transaction, buffered results, a command timeout of
				// int.MaxValue seconds, and the StoredProcedure command type so the name runs as a
				// procedure. The same pattern recurs in every sp_* call below.
				var q = con.Query<ZModel>("sp_Z", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).FirstOrDefault();
				return q;
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return null;
			}
		}

		/// <summary>
		/// Scales an amount to the configured report percentage: tt × RaporYuzde / 100. Example:
		/// with RaporYuzde 30, 1000 becomes 300 and 45.50 becomes 13.65.
		/// </summary>
		public static decimal Yuzdele(decimal tt)
		{
			// A zero setting is replaced by 30 in Ayar itself, so the first call changes the
			// shared value that every later reader of Ayar.RaporYuzde sees.
			if (Ayar.RaporYuzde == 0) Ayar.RaporYuzde = 30;
			return (tt) * Ayar.RaporYuzde / 100;
		}

		/// <summary>
		/// Builds the full desktop report for one branch, in this order: sp_Z supplies the totals
		/// row, each list comes from its own method, optional stock and POS sections follow, the
		/// sahte branch may reduce and blank the report, and cash totals are derived last. The
		/// finished model is stored in Genel.Z as well as returned. When sp_Z yields no row,
		/// nothing is stored and null is returned.
		/// </summary>
		public static ZModel ZCek(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, bool sahte)
		{
			try
			{
			// sahte goes to sp_Z here and, through ZGelirler, to sp_ZGelir. The other procedures
			// get only branch id and window.
			bo<Int32, DateTime, DateTime, bool> prm = new bo<Int32, DateTime, DateTime, bool>(subeId, bas, bit, sahte);
			Log.YazTxt("ZCek girdi");
			var q = con.Query<ZModel>("sp_Z", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).FirstOrDefault();
			if (q != null)
			{
				Log.YazTxt("sp_z null gelmedi");
				// ZGelirler receives sahte and applies Yuzdele to its own amounts. That is why the
				// sahte block below scales Tezgah, Masa, Paket and Toplam but leaves Gelirler
				// alone.
				q.Gelirler = ZGelirler(con, bas, bit, subeId, sahte);
				q.GarsonCirolar = ZGarson(con, bas, bit, subeId);
				// Complimentary and cancelled lines come from the same procedure and are split by
				// the exact Tip text "IKRAM" or "IPTAL", so the case must match what
				// sp_ZIptalIkram returns. Each of these two lines makes its own procedure call.
				q.Ikramlar = ZIptalIkramlar(con, bas, bit, subeId).Where(u => u.Tip == "IKRAM").ToList();
				q.Iptaller = ZIptalIkramlar(con, bas, bit, subeId).Where(u => u.Tip == "IPTAL").ToList();
				q.KategoriCirolar = ZKategoriCirolar(con, bas, bit, subeId);
				q.UrunSatislari = ZUrunSatisDetaylar(con, bas, bit, subeId);
				q.AcikHesapSatislar = ZAcikHesapSatislar(con, bas, bit, subeId);
				// ZAcikHesapSatislarCariBazli calls sp_ZAcikHesapSatislar again itself and groups
				// the rows by cari name.
				q.AcikHesapSatislarCariBazli = ZAcikHesapSatislarCariBazli(con, bas, bit, subeId);
				q.Masraflar = ZMasraflar(con, bas, bit, subeId);
				q.CariGelirler = ZCariGelirler(con, bas, bit, subeId);
				q.CariGiderler = ZCariGiderler(con, bas, bit, subeId);
				q.MasaBazliSatislar = ZMasaBazliSatislar(con, bas, bit, subeId);

				// Deleted receipts come from Liste.SilinenFis, which receives only the window and
				// no branch id. Each is copied field by field into a frZSilinenFisMobil, the same
				// row type the mobile report uses.
				var silinen = Liste.SilinenFis(con, bas, bit);
				var lsil = new List<frZSilinenFisMobil>();
				foreach (var item in silinen)
				{
					var sil = new frZSilinenFisMobil
					{
						SiparisTarihi = item.SiparisTarihi,
						PcAdi = item.PcAdi,
						PcKullanici = item.PcKullanici,
						LocalIp = item.LocalIp,
						Miktar = item.Miktar,
						Iptal = item.Iptal,
						Ikram = item.Ikram,
						SalonMasa = item.SalonMasa,
						GarsonAdi = item.GarsonAdi,
						Fiyat = item.Fiyat,
						FisNo = item.FisNo,
						FisId = item.FisId,
						SilenKasiyer = item.SilenKasiyer,
						SilinmeTarihi = item.SilinmeTarihi,
						CariAdi = item.CariAdi,
						Birim = item.Birim,
						Tipi = item.Tipi,
						UrunAdi = item.UrunAdi,
						Yazdirildi = item.Yazdirildi,
						Aciklama = item.Aciklama,
					};
					lsil.Add(sil);
				}
				q.SilinenFisler = lsil;

				// Stoklar starts as an empty list so it is never null when the setting is off or
				// the catalogue is too large.
				q.Stoklar = new List<StokModel>();
				if (Ayar.ZStoklar)
				{
					// The stock list is built only when fewer than 1000 active products exist in
					// frUrun; at 1000 or more it stays empty. It counts as of DateTime.Now and
					// uses Ayar.SubeId, not the subeId argument. It then keeps only items with a
					// positive EskiMiktar, largest first.
					var count = VT.ExecInt(con, "select count(Id) from frUrun where Aktif = 1");
					if (count < 1000)
					{
						q.Stoklar = VT.ListStokSay(con, DateTime.Now, 1, Ayar.SubeId, 0, 0);
						q.Stoklar = q.Stoklar.Where(u => u.EskiMiktar > 0).ToList().OrderByDescending(u => u.EskiMiktar).ToList();
					}
				}

				// POS-operation details load only when Ayar.ZStokIslemleri is set. Rows whose
				// Islem is exactly "Cari Transfer" or "İkram" are dropped.
				q.PosIslemDetaylari = new List<PosIslemDetayModel>();
				if (Ayar.ZStokIslemleri)
				{
					var pr = VT.ListeleZPosIslem(con, bas, bit);
					q.PosIslemDetaylari = pr.Where(u => u.Islem != "Cari Transfer" && u.Islem != "İkram").ToList();
				}

				// In sahte mode, the four channel totals are scaled with Yuzdele unless
				// Ayar.RaporV2 is set. Receipt counts, discounts, open receipts, complimentary
				// totals and most lists are then cleared. Gelirler, MasaBazliSatislar and
				// SilinenFisler stay as loaded. Example: Toplam 2000 with RaporYuzde 30 becomes
				// 600.
				if (sahte)
				{
					if (!Ayar.RaporV2)
					{
						q.Tezgah = Yuzdele(q.Tezgah);
						q.Masa = Yuzdele(q.Masa);
						q.Paket = Yuzdele(q.Paket);
						q.Toplam = Yuzdele(q.Toplam);
					}

					q.CiroFis = 0;
					q.FisSay = 0;
					q.GarsonCirolar = new List<ZGarson>();
					q.CariGelirler = new List<ZCariGelirler>();
					q.AcikHesapSatislar = new List<ZAcikHesapSatislar>();
					q.AcikHesapSatislarCariBazli = new List<ZAcikHesapSatislarCariBazli>();
					q.AcikFisTutari = 0;
					q.AcikFisSayisi = 0;
					q.CariGiderler = new List<ZCariGiderler>();
					q.Ikramlar = new List<ZIptalIkram>();
					q.IkramToplam = 0;
					q.Iptaller = new List<ZIptalIkram>();
					q.Iskonto = 0;
					q.KategoriCirolar = new List<ZKategoriCirolar>();
					q.Masraflar = new List<ZMasrafDetaylar>();
					q.UrunSatislari = new List<ZUrunSatisDetaylar>();
					q.Stoklar = new List<StokModel>();
					q.PosIslemDetaylari = new List<PosIslemDetayModel>();
				}

				// These totals are computed after the sahte block. In sahte mode the cleared
				// Masraflar, CariGiderler and CariGelirler therefore add 0, and only the cash
				// income from Gelirler remains. Only rows whose Tip is exactly "Nakit" count as
				// cash.
				q.tplNakitMasraf = q.Masraflar.Where(u => u.Tip == "Nakit").Sum(u => u.Tutar);
				// tplNakitGider is all cari expenses, whatever their type, plus the cash-type
				// expense details.
				q.tplNakitGider = q.CariGiderler.Sum(u => u.Tutar) + q.Masraflar.Where(u => u.Tip == "Nakit").Sum(u => u.Tutar);

				q.strTplNakitGider = "-" + q.tplNakitGider.ToString("n2");
				q.strTplNakitGelir = "+" + q.CariGelirler.Where(u => u.Tip == "Nakit").Sum(u => u.Tutar).ToString("n2");
				// Cash remaining = cash income − cash expense + cash cari income. Example: cash
				// income 1000, cari expenses 200, cash expense details 50 and cash cari income 100
				// give tplNakitGider 250 and tplNakitKalan 850, and strTplNakitGider reads
				// "-250.00" (decimal separator per culture).
				q.tplNakitKalan = q.Gelirler.Where(u => u.Tip == "Nakit").Sum(u => u.Tutar) - q.tplNakitGider + q.CariGelirler.Where(u => u.Tip == "Nakit").Sum(u => u.Tutar);
				q.strIskonto = "-" + q.Iskonto.ToString("n2");
				q.strIkramToplam = "-" + q.IkramToplam.ToString("n2");
				// Stores the finished report in the shared Genel.Z, replacing any earlier one. On
				// the null and exception paths, the previous value stays.
				Genel.Z = q;
			}
			else Log.YazTxt("proc null geldi");
				return q;
			}
			catch (Exception ex)
			{
				// The error goes both to the text log and to Log.Yzdb, and the method returns
				// null. Genel.Z keeps its previous value.
				Log.YazTxt("z zcek exc : " + ex.Message.ToString());
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return null;
			}
		}

		/// <summary>
		/// Per-table sales for branch subeId in the window. The SQL below computes net receipt
		/// amounts from the receipt tables, and C# then merges them by table name: Sayi counts
		/// receipts and Tutar sums their net amounts, largest Tutar first. Example: receipts of 100
		/// and 50 at table "A" and 80 at "B" give A (Sayi 2, Tutar 150), then B (Sayi 1, Tutar 80).
		/// </summary>
		public static List<ZMasaBazliSatis> ZMasaBazliSatislar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				List<ZMasaBazliSatis> tmp = new List<ZMasaBazliSatis>();
				// The innermost query yields one row per frFis line in the window. Each row
				// carries the receipt's percentage-type (Yuzde = 1) and fixed (Yuzde = 0) discount
				// sums, the cari name, the salon Tip as MasaTip, and the table name. It also
				// carries the line amount, SatisFiyat × Miktar, when the line is neither
				// complimentary nor cancelled and both values are positive, else 0. Finally it
				// carries the receipt's cash payments (OdemeTipiId 0, no cari) and other payments
				// (OdemeTipiId above 0 and not 99, no cari). Discounts and payments are per
				// receipt, so they repeat on each line and form part of the grouping key.
				var proc = $@"select Y.Masa, Y.Tutar, Y.FisNo from (
                                select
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
                                where FisNo = f.FisNo and Yuzde = 1 and Tutar > 0 and SubeId = {subeId})),0)) as YuzdeIsk,
                                (select isnull(((select isnull((sum(Tutar)),0) from frFisIskonto
                                where FisNo = f.FisNo and Yuzde = 0 and Tutar > 0 and SubeId = {subeId})),0)) as TutarIsk,
                                f.FisNo,
                                f.Tarih,
                                f.Seri,
                                f.Sira,
                                isnull(((select Ad from frCari where Id = f.CariId)),'') as Cari,
                                ISNULL(((select s.Tip from frMasa m
                                inner join frSalon s on s.Id = m.SalonId
                                where m.Id = f.MasaId)),0) as MasaTip,
                                isnull(((select isnull((Masa), '') from frMasa where Id = f.MasaId)),'') as Masa,
                                isnull(((select CAST((sum(SatisFiyat) * sum(Miktar)) as decimal(18,8)) from frFis where Id = f.Id and SubeId = {subeId} and f.Ikram = 0 and f.Iptal = 0 and f.SatisFiyat > 0 and f.Miktar > 0)),0) as Tutar,
                                isnull(((select isnull((sum(Tutar)),0) from frOdeme where OdemeTipiId = 0 and SubeId = {subeId} and FisNo = f.FisNo and CariId = 0)),0) as Nakit,
                                isnull(((select isnull((sum(Tutar)),0) from frOdeme where OdemeTipiId > 0 and OdemeTipiId != 99 and SubeId = {subeId} and FisNo = f.FisNo and CariId = 0)),0) as Pos
                                from frFis f where f.SubeId = {subeId} and f.Tarih between '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                ) as T
                                group by T.FisNo, T.Masa, T.MasaTip, T.Cari, T.Seri, T.Sira, T.YuzdeIsk, T.TutarIsk, T.Nakit, T.Pos
                                ) as E
                                group by E.FisNo, E.Masa, E.MasaTip, E.Cari, E.Seri, E.Sira, E.Tutar, E.YuzdeIsk, E.TutarIsk, E.Nakit, E.Pos
                                ) as Y where Y.MasaTip = 1 and ((Y.Nakit + Y.Pos) = Y.Tutar) and Y.Tutar > 0";
				// The middle level sums line amounts per receipt and labels MasaTip 0 as HIZLI
				// SATIS. The outer level subtracts both discount sums. A receipt is returned only
				// if its salon Tip is 1, its cash plus other payments equal the net amount
				// exactly, and the net amount is positive. A receipt paid partly on account, or
				// left unpaid, therefore does not appear.
				var liste = con.Query<ZMasaBazliSatis>(proc).ToList();
				foreach (var item in liste)
				{
					// A linear search over the merged list, keyed on Masa. A table's first receipt
					// row becomes its entry, and later rows add to its Sayi and Tutar. Every other
					// field, such as FisNo, keeps the first receipt's value.
					var varOlanKayit = tmp.Where(u => u.Masa == item.Masa).FirstOrDefault();
					if (varOlanKayit == null)
					{
						item.Sayi = 1;
						tmp.Add(item);
					}
					else
					{
						varOlanKayit.Sayi = varOlanKayit.Sayi + 1;
						varOlanKayit.Tutar = varOlanKayit.Tutar + item.Tutar;
					}
				}
				// Sorting happens after merging, so the order reflects table totals, not single
				// receipts.
				return tmp.OrderByDescending(u => u.Tutar).ToList();
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZMasaBazliSatis>();
			}
		}

		/// <summary>
		/// Income rows by payment type for the desktop report, from sp_ZGelir with the sahte flag.
		/// Each row gets a sort number that puts Tip "Nakit" first and the others by descending
		/// amount, and a percentage share of the total.
		/// </summary>
		public static List<ZGelir> ZGelirler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId, bool sahte)
		{
			try
			{
				bo<Int32, DateTime, DateTime, bool> prm = new bo<Int32, DateTime, DateTime, bool>(subeId, bas, bit, sahte);
				var q = con.Query<ZGelir>("sp_ZGelir", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
				// In sahte mode without RaporV2, each amount is scaled before the shares are
				// computed. The shares are therefore unchanged while the amounts drop; e.g. 500 at
				// 30 percent becomes 150.
				if (sahte && !Ayar.RaporV2)
				{
					foreach (var item in q)
					{
						item.Tutar = Yuzdele(item.Tutar);
					}
				}
				Int32 ss = 0;

				// Every Nakit row gets SiraNo 0, because ss is not incremented in this loop. The
				// remaining rows get 1, 2, 3… from largest to smallest amount. Example: Nakit 300,
				// type B 500 and type C 100 give Nakit 0, B 1, C 2.
				foreach (var item in q.Where(u => u.Tip == "Nakit").ToList())
				{
					item.SiraNo = ss;
				}
				foreach (var item in q.Where(u => u.Tip != "Nakit").ToList().OrderByDescending(u => u.Tutar).ToList())
				{
					item.SiraNo = ++ss;
				}

				// Shares are set only when the total is positive; with a zero or negative total,
				// Oran and strOran keep their loaded values. Example: Nakit 300 and Kart 100 give
				// 75 and 25, shown as "%75.00" and "%25.00" (decimal separator per culture).
				var toplam = q.Sum(u => u.Tutar);
				if (toplam > 0)
				{
					foreach (var item in q)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
					}
				}

				// OrderBy is stable, so several Nakit rows sharing SiraNo 0 stay in procedure
				// order.
				return q.OrderBy(u => u.SiraNo).ToList();
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZGelir>();
			}
		}

		/// <summary>
		/// Mobile income list. It reads frZGelirlerMobil rows inside the window for the firm, or
		/// for the six listed firms when firmaId is 1913. Rows with the same Tip are merged by
		/// summing Tutar, then given the same Nakit-first numbering and percentage shares as
		/// ZGelirler.
		/// </summary>
		public static List<frZGelirlerMobil> ZGelirlerMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZGelirlerMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				if (firmaId == 1913)
				{
					proc = $@"select * from frZGelirlerMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId in (1787, 1788, 1789, 1791, 1795, 1796)";
				}
				var l = con.Query<frZGelirlerMobil>(proc).ToList();

				var lst = new List<frZGelirlerMobil>();
				foreach (var item in l)
				{
					// The first row of each Tip becomes the merged entry and is changed in place,
					// so its other columns come from that first row. Example: two Kart rows of 40
					// and 60 become one Kart row with Tutar 100.
					var f = lst.Where(u => u.Tip == item.Tip).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Tutar = f.Tutar + item.Tutar;
				}

				Int32 ss = 0;
				foreach (var item in lst.Where(u => u.Tip == "Nakit").ToList())
				{
					item.SiraNo = ss;
				}
				foreach (var item in lst.Where(u => u.Tip != "Nakit").ToList().OrderByDescending(u => u.Tutar).ToList())
				{
					item.SiraNo = ++ss;
				}

				var toplam = lst.Sum(u => u.Tutar);

				if (toplam > 0)
				{
					foreach (var item in lst)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
						// strTutar is set only in the positive-total branch. With a total of 0 or
						// below, the rows keep whatever strTutar the query returned.
						item.strTutar = item.Tutar.ToString("n2") + " ₺";
					}
				}

				return lst.OrderBy(u => u.SiraNo).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZGelirlerMobil>();
			}
		}

		/// <summary>
		/// ₼ version of ZGelirlerMobil, without the 1913 substitution.
		/// </summary>
		public static List<frZGelirlerMobil> azposZGelirlerMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZGelirlerMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZGelirlerMobil>(proc).ToList();

				var lst = new List<frZGelirlerMobil>();
				foreach (var item in l)
				{
					var f = lst.Where(u => u.Tip == item.Tip).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Tutar = f.Tutar + item.Tutar;
				}

				Int32 ss = 0;
				foreach (var item in lst.Where(u => u.Tip == "Nakit").ToList())
				{
					item.SiraNo = ss;
				}
				foreach (var item in lst.Where(u => u.Tip != "Nakit").ToList().OrderByDescending(u => u.Tutar).ToList())
				{
					item.SiraNo = ++ss;
				}

				var toplam = lst.Sum(u => u.Tutar);

				if (toplam > 0)
				{
					foreach (var item in lst)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
						item.strTutar = item.Tutar.ToString("n2") + " ₼";
					}
				}

				// Runs after numbering and ordering keys are set, so a renamed cash row keeps
				// SiraNo 0 and still sorts first; only its Tip text changes from "Nakit" to
				// "Nağd".
				foreach (var item in lst)
				{
					if (item.Tip == "Nakit")
					{
						item.Tip = "Nağd";
					}
				}

				return lst.OrderBy(u => u.SiraNo).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZGelirlerMobil>();
			}
		}

		/// <summary>
		/// Cari income rows from sp_ZCariGelirler, ordered by Tarih. ZCek filters them on Tip
		/// "Nakit" for strTplNakitGelir and tplNakitKalan.
		/// </summary>
		public static List<ZCariGelirler> ZCariGelirler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				var q = con.Query<ZCariGelirler>("sp_ZCariGelirler", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
				return q.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZCariGelirler>();
			}
		}

		/// <summary>
		/// Mobile cari income rows for the firm, each given a dd.MM.yyyy HH:mm date text and a ₺
		/// amount text, ordered by date. Rows are not merged.
		/// </summary>
		public static List<frZCariGelirlerMobil> ZCariGelirlerMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZCariGelirlerMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZCariGelirlerMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₺";
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZCariGelirlerMobil>();
			}
		}

		/// <summary>
		/// ₼ version of ZCariGelirlerMobil, used by azposZCekMobil.
		/// </summary>
		public static List<frZCariGelirlerMobil> azposZCariGelirlerMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZCariGelirlerMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZCariGelirlerMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₼";
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZCariGelirlerMobil>();
			}
		}

		/// <summary>
		/// Cover rows from frZKuverMobil. Only a date text is added, then the rows are ordered by
		/// date; amounts get no text form here.
		/// </summary>
		public static List<frZKuverMobil> azposZKuverMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZKuverMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZKuverMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZKuverMobil>();
			}
		}

		/// <summary>
		/// Cari expenses come from cash-register movements, not a procedure. A movement is kept
		/// when its target type is not "Masraf", it is outgoing (IsGiris false), it falls in
		/// bas..bit inclusive, and its FisTipiId is not 99. Each kept movement becomes a
		/// ZCariGiderler whose CariAdi is the movement's Hedef. Expense-targeted movements are kept
		/// out here; ZCek adds cash expenses from ZMasraflar separately.
		/// </summary>
		public static List<ZCariGiderler> ZCariGiderler(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				var lst = VT.KasaHareketleri(con,bas,bit,0,subeId).Where(u => u.HedefTipi != "Masraf").ToList();
				// The date test is applied again in memory, so any movement that KasaHareketleri
				// returns outside the window is still dropped.
				var l = lst.Where(u => !u.IsGiris && u.Tarih >= bas && u.Tarih <= bit && u.FisTipiId != 99).ToList();
				var lm = new List<ZCariGiderler>();
				foreach (var item in l)
				{
					var adi = item.Hedef;
					var cari = new ZCariGiderler
					{
						Tarih = item.Tarih,
						CariAdi = adi,
						Tutar = item.Tutar,
						Aciklama = item.Aciklama
					};
					lm.Add(cari);
				}
				return lm;
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZCariGiderler>();
			}
		}

		/// <summary>
		/// Mobile cari-expense rows with date and ₺ amount text, ordered by date. ZCekMobil and its
		/// slices sum their Tutar into strToplamGider.
		/// </summary>
		public static List<frZCariGiderlerMobil> ZCariGiderlerMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZCariGiderlerMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZCariGiderlerMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₺";
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZCariGiderlerMobil>();
			}
		}

		/// <summary>
		/// ₼ version of ZCariGiderlerMobil, used by azposZCekMobil.
		/// </summary>
		public static List<frZCariGiderlerMobil> azposZCariGiderlerMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZCariGiderlerMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZCariGiderlerMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₼";
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZCariGiderlerMobil>();
			}
		}

		/// <summary>
		/// Expense-detail rows from sp_ZMasraf, ordered by date. ZCek filters them on Tip "Nakit"
		/// for the cash totals.
		/// </summary>
		public static List<ZMasrafDetaylar> ZMasraflar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				var q = con.Query<ZMasrafDetaylar>("sp_ZMasraf", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
				return q.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZMasrafDetaylar>();
			}
		}

		/// <summary>
		/// Mobile expense-detail rows for the firm with date and ₺ amount text, ordered by date.
		/// Their Tutar is summed into strToplamGider.
		/// </summary>
		public static List<frZMasrafDetaylarMobil> ZMasraflarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZMasrafDetaylarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZMasrafDetaylarMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₺";
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZMasrafDetaylarMobil>();
			}
		}

		/// <summary>
		/// ₼ version that also replaces each row's Tip with the result of D.C(con, diller, dil,
		/// Tip), one call per row.
		/// </summary>
		public static List<frZMasrafDetaylarMobil> azposZMasraflarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId, List<frAzposDil> diller, string dil)
		{
			try
			{
				var proc = $@"select * from frZMasrafDetaylarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZMasrafDetaylarMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₼";
					item.Tip = D.C(con, diller, dil, item.Tip);
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZMasrafDetaylarMobil>();
			}
		}

		/// <summary>
		/// Desktop product sales from sp_ZUrunSatislar, merged per UrunAdi by summing amount and
		/// quantity, ordered by quantity descending, with a quantity text added.
		/// </summary>
		public static List<ZUrunSatisDetaylar> ZUrunSatisDetaylar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				var q = con.Query<ZUrunSatisDetaylar>("sp_ZUrunSatislar", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();

				var lst = new List<ZUrunSatisDetaylar>();
				foreach (var item in q)
				{
					// Merging matches on the exact UrunAdi text. The first row for a name is kept
					// and its other columns stay as loaded.
					var f = lst.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
					if (f == null) lst.Add(item);
					else
					{
						f.Tutar = f.Tutar + item.Tutar;
						f.Miktar = f.Miktar + item.Miktar;
					}
				}

				lst = lst.OrderByDescending(u => u.Miktar).ToList();
				foreach (var item in lst)
				{
					// The quantity text uses three decimals and then removes ",000". In a culture
					// with a comma decimal separator, 5 shows as "5" while 2.5 stays "2,500".
					item.strMiktar = item.Miktar.ToString("n3").Replace(",000", "");
				}
				return lst;
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZUrunSatisDetaylar>();
			}
		}

		/// <summary>
		/// Mobile product sales, with the 1913 substitution, merged per product name and sorted by
		/// quantity. Every merged row gets both a quantity text and a ₺ amount text.
		/// </summary>
		public static List<frZUrunSatisDetaylarMobil> ZUrunSatisDetaylarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZUrunSatisDetaylarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				if (firmaId == 1913)
				{
					proc = $@"select * from frZUrunSatisDetaylarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId in (1787, 1788, 1789, 1791, 1795, 1796)";
				}
				var l = con.Query<frZUrunSatisDetaylarMobil>(proc).ToList();

				var lst = new List<frZUrunSatisDetaylarMobil>();
				foreach (var item in l)
				{
					// The same product under two spellings stays as two rows. Example: rows for
					// one name with Miktar 2 and 3 and Tutar 20 and 30 merge into Miktar 5 and
					// Tutar 50.
					var f = lst.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
					if (f == null) lst.Add(item);
					else
					{
						f.Tutar = f.Tutar + item.Tutar;
						f.Miktar = f.Miktar + item.Miktar;
					}
				}
				lst = lst.OrderByDescending(u => u.Miktar).ToList();
				foreach (var item in lst)
				{
					item.strMiktar = item.Miktar.ToString("n3").Replace(",000", "");
					item.strTutar = item.Tutar.ToString("n2") + " ₺";
				}

				return lst;
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZUrunSatisDetaylarMobil>();
			}
		}

		/// <summary>
		/// ₼ version of ZUrunSatisDetaylarMobil, without the 1913 substitution.
		/// </summary>
		public static List<frZUrunSatisDetaylarMobil> azposZUrunSatisDetaylarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZUrunSatisDetaylarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZUrunSatisDetaylarMobil>(proc).ToList();

				var lst = new List<frZUrunSatisDetaylarMobil>();
				foreach (var item in l)
				{
					var f = lst.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
					if (f == null) lst.Add(item);
					else
					{
						f.Tutar = f.Tutar + item.Tutar;
						f.Miktar = f.Miktar + item.Miktar;
					}
				}
				lst = lst.OrderByDescending(u => u.Miktar).ToList();
				foreach (var item in lst)
				{
					item.strMiktar = item.Miktar.ToString("n3").Replace(",000", "");
					item.strTutar = item.Tutar.ToString("n2") + " ₼";
				}

				return lst;
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZUrunSatisDetaylarMobil>();
			}
		}

		/// <summary>
		/// Waiter turnover from sp_ZGarson, with percentage shares of a positive total, ordered by
		/// amount descending. Rows are not merged.
		/// </summary>
		public static List<ZGarson> ZGarson(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				var q = con.Query<ZGarson>("sp_ZGarson", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();

				var toplam = q.Sum(u => u.Tutar);
				if (toplam > 0)
				{
					foreach (var item in q)
					{
						// Example: waiters with 600 and 400 get Oran 60 and 40.
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
					}
				}

				return q.OrderByDescending(u => u.Tutar).ToList();
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZGarson>();
			}
		}

		/// <summary>
		/// Mobile waiter turnover, with the 1913 substitution. Rows with the same Garson are merged
		/// by summing Tutar before the shares are computed.
		/// </summary>
		public static List<frZGarsonMobil> ZGarsonMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZGarsonMobil>();
				var proc = $@"select * from frZGarsonMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				if (firmaId == 1913)
				{
					proc = $@"select * from frZGarsonMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId in (1787, 1788, 1789, 1791, 1795, 1796)";
				}

				var q = con.Query<frZGarsonMobil>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Garson == item.Garson).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Tutar = f.Tutar + item.Tutar;
				}

				// Shares use the merged totals: Garson X rows of 100 and 200 plus Y at 100 give X
				// 300 (75%) and Y 100 (25%). strTutar is set only when the total is positive.
				var toplam = lst.Sum(u => u.Tutar);
				if (toplam > 0)
				{
					foreach (var item in lst)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
						item.strTutar = item.Tutar.ToString("n2") + " ₺";
					}
				}

				return lst.OrderByDescending(u => u.Tutar).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZGarsonMobil>();
			}
		}

		/// <summary>
		/// Per-table rows from frZMasalarSatis, merged on Masa by summing Toplam, each given a ₼
		/// total text. Sayi is not summed; each table keeps its first row's Sayi, and the list is
		/// ordered by it, descending.
		/// </summary>
		public static List<frZMasalarSatis> azposZMasalarSatis(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZMasalarSatis>();
				var proc = $@"select * from frZMasalarSatis 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var q = con.Query<frZMasalarSatis>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Masa == item.Masa).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Toplam = f.Toplam + item.Toplam;
				}

				foreach (var item in lst)
				{
					item.strToplam = item.Toplam.ToString("n2") + " ₼";
				}

				return lst.OrderByDescending(u => u.Sayi).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZMasalarSatis>();
			}
		}

		/// <summary>
		/// Per-Paketci rows from frZPaketciRaporuMobil, merged by summing Tutar, Nakit, Kart and
		/// Sayi, given ₼ texts, then ordered by Sayi descending. Example: two rows for one Paketci
		/// with Sayi 3 and 2 and Tutar 90 and 60 merge into Sayi 5 and Tutar 150.
		/// </summary>
		public static List<frZPaketciRaporuMobil> azposZPaketciRaporu(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZPaketciRaporuMobil>();
				var proc = $@"select * from frZPaketciRaporuMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var q = con.Query<frZPaketciRaporuMobil>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Paketci == item.Paketci).FirstOrDefault();
					if (f == null) lst.Add(item);
					else
					{
						f.Tutar = f.Tutar + item.Tutar;
						f.Nakit = f.Nakit + item.Nakit;
						f.Kart = f.Kart + item.Kart;
						f.Sayi = f.Sayi + item.Sayi;
					}
				}

				foreach (var item in lst)
				{
					item.strTutar = item.Tutar.ToString("n2") + " ₼";
					item.strNakit = item.Nakit.ToString("n2") + " ₼";
					item.strKart = item.Kart.ToString("n2") + " ₼";
				}

				return lst.OrderByDescending(u => u.Sayi).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZPaketciRaporuMobil>();
			}
		}

		/// <summary>
		/// ₺ version of azposZMasalarSatis with the 1913 substitution. It uses the same merge on
		/// Masa and the same ordering by the first row's Sayi.
		/// </summary>
		public static List<frZMasalarSatis> ZMasalarSatis(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZMasalarSatis>();
				var proc = $@"select * from frZMasalarSatis 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				if (firmaId == 1913)
				{
					proc = $@"select * from frZMasalarSatis 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId in (1787, 1788, 1789, 1791, 1795, 1796)";
				}
				var q = con.Query<frZMasalarSatis>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Masa == item.Masa).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Toplam = f.Toplam + item.Toplam;
				}

				foreach (var item in lst)
				{
					item.strToplam = item.Toplam.ToString("n2") + " ₺";
				}

				return lst.OrderByDescending(u => u.Sayi).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZMasalarSatis>();
			}
		}

		/// <summary>
		/// Deleted receipt lines for the firm, with the 1913 substitution. Each line gets text
		/// versions of quantity, price and both dates, and the list is ordered by order date,
		/// newest first.
		/// </summary>
		public static List<frZSilinenFisMobil> ZSilinenler(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZSilinenFisMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				if (firmaId == 1913)
				{
					proc = $@"select * from frZSilinenFisMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId in (1787, 1788, 1789, 1791, 1795, 1796)";
				}

				var l = con.Query<frZSilinenFisMobil>(proc).ToList();
				foreach (var item in l)
				{
					// The quantity text removes every "0,000" and "0.000" run from the
					// three-decimal form, whichever separator the culture uses. The price text has
					// two decimals and the ₺ sign.
					item.strMiktar = item.Miktar.ToString("n3").Replace("0,000", "").Replace("0.000", "");
					item.strFiyat = item.Fiyat.ToString("n2") + " ₺";
					item.strSilinmeTarihi = item.SilinmeTarihi.ToString("dd.MM.yyyy HH:mm");
					item.strSiparisTarihi = item.SiparisTarihi.ToString("dd.MM.yyyy HH:mm");
				}
				return l.OrderByDescending(u => u.SiparisTarihi).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZSilinenFisMobil>();
			}
		}

		/// <summary>
		/// ₼ version without the substitution. After formatting, each Tipi is replaced by D.C(con,
		/// diller, dil, Tipi). dil defaults to "az" when the caller omits it.
		/// </summary>
		public static List<frZSilinenFisMobil> azposZSilinenler(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId, List<frAzposDil> diller, string dil = "az")
		{
			try
			{
				var proc = $@"select * from frZSilinenFisMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZSilinenFisMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strMiktar = item.Miktar.ToString("n3").Replace("0,000", "").Replace("0.000", "");
					item.strFiyat = item.Fiyat.ToString("n2") + " ₼";
					item.strSilinmeTarihi = item.SilinmeTarihi.ToString("dd.MM.yyyy HH:mm");
					item.strSiparisTarihi = item.SiparisTarihi.ToString("dd.MM.yyyy HH:mm");
				}
				foreach (var item in l)
				{
					item.Tipi = D.C(con, diller, dil, item.Tipi);
				}
				return l.OrderByDescending(u => u.SiparisTarihi).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZSilinenFisMobil>();
			}
		}

		/// <summary>
		/// Stock-movement rows for the firm, with a three-decimal quantity text stripped of
		/// "0,000", ordered by Tip descending. azposZStokHareket below has the same body.
		/// </summary>
		public static List<frZStokHareket> ZStokHareket(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZStokHareket 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZStokHareket>(proc).ToList();
				foreach (var item in l)
				{
					item.strMiktar = item.Miktar.ToString("n3").Replace("0,000", "");
				}
				return l.OrderByDescending(u => u.Tip).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZStokHareket>();
			}
		}

		/// <summary>
		/// The stock-movement loader that ZCekMobil, ZCekMobilStokIslemleri and azposZCekMobil all
		/// call. No currency text is added.
		/// </summary>
		public static List<frZStokHareket> azposZStokHareket(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZStokHareket 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZStokHareket>(proc).ToList();
				foreach (var item in l)
				{
					item.strMiktar = item.Miktar.ToString("n3").Replace("0,000", "");
				}
				return l.OrderByDescending(u => u.Tip).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZStokHareket>();
			}
		}

		/// <summary>
		/// Per-waiter rows from frZGarsonFaiz, merged on Garson by summing Toplam, given a ₼ text
		/// and ordered by Toplam descending. No shares are computed.
		/// </summary>
		public static List<frZGarsonFaiz> azposZGarsonFaiz(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZGarsonFaiz>();
				var proc = $@"select * from frZGarsonFaiz 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var q = con.Query<frZGarsonFaiz>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Garson == item.Garson).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Toplam = f.Toplam + item.Toplam;
				}

				foreach (var item in lst)
				{
					item.strToplam = item.Toplam.ToString("n2") + " ₼";
				}

				return lst.OrderByDescending(u => u.Toplam).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZGarsonFaiz>();
			}
		}

		/// <summary>
		/// ₼ version of ZGarsonMobil, without the 1913 substitution.
		/// </summary>
		public static List<frZGarsonMobil> azposZGarsonMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZGarsonMobil>();
				var proc = $@"select * from frZGarsonMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var q = con.Query<frZGarsonMobil>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Garson == item.Garson).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Tutar = f.Tutar + item.Tutar;
				}

				var toplam = lst.Sum(u => u.Tutar);
				if (toplam > 0)
				{
					foreach (var item in lst)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
						item.strTutar = item.Tutar.ToString("n2") + " ₼";
					}
				}

				return lst.OrderByDescending(u => u.Tutar).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZGarsonMobil>();
			}
		}

		/// <summary>
		/// Category turnover from sp_ZKategoriCirolar, with shares of a positive total. Each
		/// category whose name matches an active category from VT.ListKateg also gets a
		/// sub-category list.
		/// </summary>
		public static List<ZKategoriCirolar> ZKategoriCirolar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				var q = con.Query<ZKategoriCirolar>("sp_ZKategoriCirolar", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();

				var toplam = q.Sum(u => u.Tutar);
				if (toplam > 0)
				{
					foreach (var item in q)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
					}
				}

				var alt = VT.ListKateg(con).Where(u => u.Aktif).ToList();
				foreach (var item in q)
				{
					// Matching is by Kategori name, and the first active match wins. A category
					// with no active match keeps ZAltKategoriCirolar as loaded. Each match costs
					// one sp_ZAltKategoriCirolar call.
					var kat = alt.Where(u => u.Kategori == item.Kategori).FirstOrDefault();

					if (kat != null)
					{
						// This parameter object lists start, end, branch id and category id in
						// that order, unlike the branch-first order of the other procedure calls
						// here.
						var prm2 = new r<DateTime, DateTime, Int32, Int32>(bas, bit, subeId, kat.Id);
						var altKat = con.Query<ZAltKategoriCirolar>("sp_ZAltKategoriCirolar", prm2, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
						item.ZAltKategoriCirolar = altKat.OrderByDescending(u => u.Tutar).ToList();
					}
				}

				return q.OrderByDescending(u => u.Tutar).ToList();
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZKategoriCirolar>();
			}
		}

		/// <summary>
		/// Mobile category turnover, with the 1913 substitution, merged by Kategori, given shares
		/// and ₺ text, and sorted by amount descending.
		/// </summary>
		public static List<frZKategoriCirolarMobil> ZKategoriCirolarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZKategoriCirolarMobil>();
				var proc = $@"select * from frZKategoriCirolarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				if (firmaId == 1913)
				{
					proc = $@"select * from frZKategoriCirolarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId in (1787, 1788, 1789, 1791, 1795, 1796)";
				}

				var q = con.Query<frZKategoriCirolarMobil>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Kategori == item.Kategori).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Tutar = f.Tutar + item.Tutar;
				}

				var toplam = lst.Sum(u => u.Tutar);
				if (toplam > 0)
				{
					foreach (var item in lst)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
						item.strTutar = item.Tutar.ToString("n2") + " ₺";
					}
				}

				return lst.OrderByDescending(u => u.Tutar).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZKategoriCirolarMobil>();
			}
		}

		/// <summary>
		/// ₼ version of ZKategoriCirolarMobil, without the 1913 substitution.
		/// </summary>
		public static List<frZKategoriCirolarMobil> azposZKategoriCirolarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var lst = new List<frZKategoriCirolarMobil>();
				var proc = $@"select * from frZKategoriCirolarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var q = con.Query<frZKategoriCirolarMobil>(proc).ToList();
				foreach (var item in q)
				{
					var f = lst.Where(u => u.Kategori == item.Kategori).FirstOrDefault();
					if (f == null) lst.Add(item);
					else f.Tutar = f.Tutar + item.Tutar;
				}

				var toplam = lst.Sum(u => u.Tutar);
				if (toplam > 0)
				{
					foreach (var item in lst)
					{
						var oran = item.Tutar / toplam;
						oran *= (decimal)100;
						item.Oran = oran;
						item.strOran = "%" + item.Oran.ToString("n2");
						item.strTutar = item.Tutar.ToString("n2") + " ₼";
					}
				}

				return lst.OrderByDescending(u => u.Tutar).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZKategoriCirolarMobil>();
			}
		}

		/// <summary>
		/// Cancelled and complimentary lines from sp_ZIptalIkram, ordered by date. ZCek calls this
		/// twice and splits the result by Tip.
		/// </summary>
		public static List<ZIptalIkram> ZIptalIkramlar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				var q = con.Query<ZIptalIkram>("sp_ZIptalIkram", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
				return q.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZIptalIkram>();
			}
		}

		/// <summary>
		/// Mobile cancelled and complimentary rows with date and ₺ texts, ordered by date and not
		/// merged.
		/// </summary>
		public static List<frZIptalIkramMobil> ZIptalIkramlarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZIptalIkramMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZIptalIkramMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₺";
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZIptalIkramMobil>();
			}
		}

		/// <summary>
		/// ₼ version of ZIptalIkramlarMobil.
		/// </summary>
		public static List<frZIptalIkramMobil> azposZIptalIkramlarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZIptalIkramMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZIptalIkramMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₼";
				}
				return l.OrderBy(u => u.Tarih).ToList();
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZIptalIkramMobil>();
			}
		}

		/// <summary>
		/// Open-account sales from sp_ZAcikHesapSatislar, kept in procedure order.
		/// ZAcikHesapSatislarCariBazli also uses this method as its source.
		/// </summary>
		public static List<ZAcikHesapSatislar> ZAcikHesapSatislar(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				bn<Int32, DateTime, DateTime> prm = new bn<Int32, DateTime, DateTime>(subeId, bas, bit);
				var q = con.Query<ZAcikHesapSatislar>("sp_ZAcikHesapSatislar", prm, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
				return q;
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZAcikHesapSatislar>();
			}
		}

		/// <summary>
		/// Mobile open-account sales rows with date and ₺ texts, kept in query order.
		/// </summary>
		public static List<frZAcikHesapSatislarMobil> ZAcikHesapSatislarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZAcikHesapSatislarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZAcikHesapSatislarMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₺";
				}
				return l;
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZAcikHesapSatislarMobil>();
			}
		}

		/// <summary>
		/// ₼ version of ZAcikHesapSatislarMobil.
		/// </summary>
		public static List<frZAcikHesapSatislarMobil> azposZAcikHesapSatislarMobil(SqlConnection con, DateTime bas, DateTime bit, Int32 firmaId)
		{
			try
			{
				var proc = $@"select * from frZAcikHesapSatislarMobil 
                                where Bas >= '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and Bit <= '{bit.ToString("yyyy-MM-dd HH:mm:ss")}'
                                and FirmaId = {firmaId}";
				var l = con.Query<frZAcikHesapSatislarMobil>(proc).ToList();
				foreach (var item in l)
				{
					item.strTarih = item.Tarih.ToString("dd.MM.yyyy HH:mm");
					item.strTutar = item.Tutar.ToString("n2") + " ₼";
				}
				return l;
			}
			catch (Exception ex)
			{
				Log.YazMobil(con, ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", "", firmaId);
				return new List<frZAcikHesapSatislarMobil>();
			}
		}

		/// <summary>
		/// Groups the open-account sales by CariAdi into one ZAcikHesapSatislarCariBazli per
		/// distinct name, in order of first appearance, each holding that name's rows in AcikHesap.
		/// Only the row list is set. Example: rows for cari A, B, A give two entries, A with two
		/// rows and B with one. If ZAcikHesapSatislar fails it returns an empty list, so this
		/// returns an empty list too.
		/// </summary>
		public static List<ZAcikHesapSatislarCariBazli> ZAcikHesapSatislarCariBazli(SqlConnection con, DateTime bas, DateTime bit, Int32 subeId)
		{
			try
			{
				var lst = new List<ZAcikHesapSatislarCariBazli>();

				var dt = ZAcikHesapSatislar(con, bas, bit, subeId);

				var lgp = dt.GroupBy(u => u.CariAdi).ToList();

				foreach (var item in lgp)
				{
					var g = new ZAcikHesapSatislarCariBazli();
					g.AcikHesap = item.ToList();
					var v = g;
					lst.Add(v);
				}

				return lst;
			}
			catch (Exception ex)
			{
				Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
				return new List<ZAcikHesapSatislarCariBazli>();
			}
		}
	}
}
