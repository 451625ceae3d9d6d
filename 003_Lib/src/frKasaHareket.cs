/*
 * Entity-derived record with a DateTime, a decimal amount, a description, several int keys and the
 * IsGiris and Gon flags, each at its default when unset.
 */
using System;

namespace Lib
{
	public class frKasaHareket : Entity
	{

		public DateTime Tarih { get; set; }
		public int KullaniciId { get; set; }
		public decimal Tutar { get; set; }
		public string Aciklama { get; set; }
		public int OdemeTipiId { get; set; }
		public bool IsGiris { get; set; }
		public int FisTipiId { get; set; }
		public int KaynakId { get; set; }
		public int SubeId { get; set; }
		public bool Gon { get; set; }

	}
}
