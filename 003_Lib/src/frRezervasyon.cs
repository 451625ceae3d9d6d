/*
 * Entity-derived record with a MasaId, two DateTime fields, contact strings, a KullaniciId, an
 * Aktif flag and display text.
 */
using System;

namespace Lib
{
	public class frRezervasyon : Entity
	{

		public int MasaId { get; set; }
		public DateTime Tarih { get; set; }
		public string AdSoyad { get; set; }
		public string Telefon { get; set; }
		public string Aciklama { get; set; }
		public int KullaniciId { get; set; }
		public DateTime OlusturmaTarihi { get; set; }
		public bool Aktif { get; set; }
		public string Masa { get; set; }
		public string Salon { get; set; }
		/// <summary>
		/// Saat is a string kept beside the DateTime Tarih and is not derived from it here.
		/// </summary>
		public string Saat { get; set; }

	}
}
