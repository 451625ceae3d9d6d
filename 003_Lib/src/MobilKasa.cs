/*
 * Holds one row both as display strings and as raw values: TutarString and Saat are text, while
 * Tutar and Tarih keep the decimal and DateTime.
 */
using System;

namespace Lib
{
	public class MobilKasa
	{

		public int Sira { get; set; }
		public string Saat { get; set; }
		public string Kaynak { get; set; }
		public string Hedef { get; set; }
		public string TutarString { get; set; }
		public string GGTip { get; set; }
		public string ParaTipi { get; set; }
		public string icon { get; set; }
		public string renk { get; set; }

		public string Aciklama { get; set; }
		/// <summary>
		/// Tarih reads as DateTime.MinValue when never set, and nothing here keeps Saat in step
		/// with it.
		/// </summary>
		public DateTime Tarih { get; set; }
		public decimal Tutar { get; set; }

	}
}
