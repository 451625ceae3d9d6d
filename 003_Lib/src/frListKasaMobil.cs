/*
 * Entity-derived row with a FirmaId, a DateTime Tarih and a decimal Tutar, plus text fields for
 * display.
 */
using System;

namespace Lib
{
	public class frListKasaMobil : Entity
	{

		public int FirmaId { get; set; }
		public DateTime Tarih { get; set; }

		public string Kaynak { get; set; }
		public string Hedef { get; set; }
		public decimal Tutar { get; set; }
		public string GGTip { get; set; }
		public string Aciklama { get; set; }
		public string ParaTipi { get; set; }

		/// <summary>
		/// TutarString and Saat are text kept alongside Tutar and Tarih; they are set separately
		/// and can drift apart.
		/// </summary>
		public string TutarString { get; set; }
		public int Sira { get; set; }
		public string Saat { get; set; }
		public string icon { get; set; }
		public string renk { get; set; }

	}
}
