/*
 * Declares its own int Id instead of deriving from Entity, and holds source, target and product
 * keys, two decimals, a Donusum flag, a date and name strings.
 */
using System;

namespace Lib
{
	public class frDepoTransfer
	{
		public int Id { get; set; }
		public int KaynakId { get; set; }
		public int HedefId { get; set; }
		public int UrunId { get; set; }
		public decimal Miktar { get; set; }
		public decimal Maliyet { get; set; }
		public bool Donusum { get; set; }
		/// <summary>
		/// OrjUrunId is a second product key beside UrunId; the two are set independently.
		/// </summary>
		public int OrjUrunId { get; set; }
		public DateTime Tarih { get; set; }
		public string KaynakDepo { get; set; }
		public string HedefDepo { get; set; }
		public string HedefUrun { get; set; }
		public string UrunAdi { get; set; }

	}
}
