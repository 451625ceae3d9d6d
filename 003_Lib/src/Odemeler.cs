/*
 * Entity-derived record whose first block holds stored ids, an amount, a date and flags, and whose
 * second block adds name strings and a FisSatirSayisi count.
 */
using System;

namespace Lib
{
	public class Odemeler : Entity
	{
		public int OdemeTipiId { get; set; }
		public decimal Tutar { get; set; }
		public DateTime Tarih { get; set; }
		public int FisNo { get; set; }
		public int DovizTipiId { get; set; }
		public int SubeId { get; set; }
		public bool Gon { get; set; }
		public int CariId { get; set; }
		public bool Resmi { get; set; }

		/// <summary>
		/// The fields from here on hold names and a count beside the ids above; they stay null or
		/// zero unless filled.
		/// </summary>
		public string SubeAdi { get; set; }
		public string CariAdi { get; set; }
		public string OdemeTipi { get; set; }
		public int FisSatirSayisi { get; set; }

	}
}
