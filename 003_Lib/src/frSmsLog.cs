/*
 * Entity-derived log row with a DateTime, a CariId, phone and message text, an Iletildi flag, a
 * KullaniciId and the SmsKimlik and Tipi strings.
 */
using System;

namespace Lib
{
	public class frSmsLog : Entity
	{

		public DateTime Tarih { get; set; }
		public int CariId { get; set; }
		public string Telefon { get; set; }
		public string Mesaj { get; set; }
		public bool Iletildi { get; set; }
		public int KullaniciId { get; set; }
		public string SmsKimlik { get; set; }
		public string Tipi { get; set; }

	}
}
