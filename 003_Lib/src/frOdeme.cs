/*
 * Entity-derived record with the same stored fields as Odemeler, followed by OdemeTipi and Doviz
 * name strings and a decimal Toplam.
 */
using System;

namespace Lib
{
	public class frOdeme : Entity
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

		public string OdemeTipi { get; set; }
		public string Doviz { get; set; }
		/// <summary>
		/// Toplam is its own decimal; nothing here sums Tutar into it.
		/// </summary>
		public decimal Toplam { get; set; }

	}
}
