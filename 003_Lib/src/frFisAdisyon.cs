/*
 * Entity-derived record with an int FisNo, a DateTime Tarih and a KullaniciId.
 */
using System;

namespace Lib
{
	public class frFisAdisyon : Entity
	{

		public int FisNo { get; set; }
		public DateTime Tarih { get; set; }
		public int KullaniciId { get; set; }

	}
}
