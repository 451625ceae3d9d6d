/*
 * Entity-derived row mixing integer keys (FaturaId, CariId, UrunId, BirimId, DepoId, RafId) with
 * text fields that carry names for some of them, such as CariAdi, UrunAdi, Birim, Depo and Raf.
 */
using System;

namespace Lib
{
	public class StokHareket : Entity
	{

		public DateTime Tarih { get; set; }
		public string CariAdi { get; set; }
		public int FaturaId { get; set; }
		public int CariId { get; set; }
		public int UrunId { get; set; }
		public int BirimId { get; set; }
		public decimal Miktar { get; set; }
		public decimal Fiyat { get; set; }
		public int EvrakTipi { get; set; }
		public string SeriNo { get; set; }
		public string SiraNo { get; set; }
		public int Tip { get; set; }
		public int OlusturanId { get; set; }
		public string UrunAdi { get; set; }
		public string Birim { get; set; }
		/// <summary>
		/// Tutar is a separately stored value; no code here derives it from Miktar and Fiyat, so
		/// setting one does not update the others.
		/// </summary>
		public decimal Tutar { get; set; }
		public string Aciklama { get; set; }
		public int DepoId { get; set; }
		public int RafId { get; set; }
		public string Depo { get; set; }
		public string Raf { get; set; }
		/// <summary>
		/// The underscore-prefixed strings sit beside the int Tip and EvrakTipi; nothing here keeps
		/// the text and the numbers in step.
		/// </summary>
		public string _IslemTipi { get; set; }
		public string _EvrakTipi { get; set; }

	}
}
