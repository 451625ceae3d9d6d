/*
 * Flat row, not derived from Entity, holding a FisId and FisNo, a DateTime Saat, several text
 * columns and the Iptal and Ilaveli flags.
 */
using System;

namespace Lib
{
	public class MutfakTakipModel
	{
		#region Ozellikler

		public int FisId { get; set; }
		/// <summary>
		/// Saat is a full DateTime, so it carries a date part too; unset, it reads as
		/// DateTime.MinValue.
		/// </summary>
		public DateTime Saat { get; set; }
		public int FisNo { get; set; }
		public string Masa { get; set; }
		public string UrunAdi { get; set; }
		public decimal Miktar { get; set; }
		public string Birim { get; set; }
		public string GarsonAdi { get; set; }
		public string Aciklama { get; set; }
		public bool Iptal { get; set; }
		public bool Ilaveli { get; set; }

		#endregion
	}
}
