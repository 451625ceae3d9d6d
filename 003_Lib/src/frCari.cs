/*
 * Entity-derived record with a block of stored properties (names, contact strings, bank fields,
 * flags, limits and keys such as SubeId and UstCari), a second block of balance and note fields,
 * and a third block of display values. Nothing in the type computes one property from another, so
 * Bakiye, BorcBakiye, AlacakBakiye and BakiyeString only agree if the code filling them keeps them
 * so.
 */
using System;

namespace Lib
{
	public class frCari : Entity
	{

		public bool Secili { get; set; }
		public string Ad { get; set; }
		public string Kod { get; set; }
		public string Unvan { get; set; }
		public string VD { get; set; }
		public string VN { get; set; }
		public string FaturaAdresi { get; set; }
		public string IrsaliyeAdresi { get; set; }
		public string Il { get; set; }
		public string Ilce { get; set; }
		public string Gsm1 { get; set; }
		public string Gsm2 { get; set; }
		public string Gsm3 { get; set; }
		public string Tel1 { get; set; }
		public string Tel2 { get; set; }
		public string Tel3 { get; set; }
		public string Mail1 { get; set; }
		public string Mail2 { get; set; }
		public string Mail3 { get; set; }
		public string Web { get; set; }
		public string Iban { get; set; }
		public string SubeKodu { get; set; }
		public string SubeAdi { get; set; }
		public string HesapNo { get; set; }
		public string Yetkili { get; set; }
		public string KullaniciAdi { get; set; }
		public string Parola { get; set; }
		public int Tip { get; set; }
		public bool Aktif { get; set; }
		public string Adres { get; set; }
		public decimal RiskLimiti { get; set; }
		public int SubeId { get; set; }
		public string WebSifre { get; set; }
		public bool YazarkasayaGonderme { get; set; }
		public int SiraNo { get; set; }
		/// <summary>
		/// UstCari is an int key; its name travels separately in UstCariAdi further down.
		/// </summary>
		public int UstCari { get; set; }
		public bool PosOdemeTipi { get; set; }
		public int EkFiyatTipi { get; set; }
		public string TicaretSicilNo { get; set; }
		public string MersisNo { get; set; }
		public int VergiTipi { get; set; }
		public decimal Maas { get; set; }
		public bool MaasHesabi { get; set; }
		public string Plaka { get; set; }
		public bool MasterSube { get; set; }

		/// <summary>
		/// The balances below are plain decimals defaulting to zero, so an unfilled record reads as
		/// a zero balance rather than as missing data.
		/// </summary>
		public decimal Bakiye { get; set; }
		public decimal BorcBakiye { get; set; }
		public decimal AlacakBakiye { get; set; }
		public decimal DevirBakiye { get; set; }
		public string SiparisNot { get; set; }
		public string OdemeTipi { get; set; }

		/// <summary>
		/// Tarih reads as DateTime.MinValue when never set.
		/// </summary>
		public DateTime Tarih { get; set; }
		public string UstCariAdi { get; set; }
		public string TipAciklama { get; set; }
		public decimal AA { get; set; }
		public decimal AB { get; set; }
		/// <summary>
		/// BakiyeString is text kept beside the decimal Bakiye and is not derived from it here.
		/// </summary>
		public string BakiyeString { get; set; }
		public string BaDurum { get; set; }

	}
}
