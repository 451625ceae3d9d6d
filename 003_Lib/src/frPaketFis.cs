/*
 * Entity-derived record with stored keys, flags and a GonderimTarihi, then display fields
 * including an frGonderimSaat object and its text form.
 */
using System;

namespace Lib
{
	public class frPaketFis : Entity
	{

		public int FisNo { get; set; }
		public string SiparisNot { get; set; }
		public int CariId { get; set; }
		public int OdemeTipiId { get; set; }
		public int PaketciId { get; set; }
		public int SubeId { get; set; }
		public bool Gon { get; set; }
		/// <summary>
		/// GonderimSaatId is the stored key; the GonderimSaat object further down is null until
		/// something assigns it.
		/// </summary>
		public int GonderimSaatId { get; set; }
		public DateTime GonderimTarihi { get; set; }
		public bool GelAl { get; set; }
		public bool Gonderildi { get; set; }
		public bool Yazdirildi { get; set; }
		public string MaxijettId { get; set; }

		public decimal Odeme { get; set; }
		public string Musteri { get; set; }
		public DateTime Tarih { get; set; }

		public frGonderimSaat GonderimSaat { get; set; }
		/// <summary>
		/// strGonderimSaat is a separate string and does not follow changes to GonderimSaat.
		/// </summary>
		public string strGonderimSaat { get; set; }

	}
}
