/*
 * Entity-derived record with stored ids, amount, date and flags, followed by name, type and code
 * fields for both the KaynakId and HedefId sides.
 */
using System;

namespace Lib
{
	public class frBankaHareket : Entity
	{

		public decimal Tutar { get; set; }
		public int KullaniciId { get; set; }
		public string Aciklama { get; set; }
		public int SubeId { get; set; }
		public bool Gon { get; set; }
		public int KaynakId { get; set; }
		public int HedefId { get; set; }
		public DateTime Tarih { get; set; }
		public bool Masraf { get; set; }

		/// <summary>
		/// Each Kaynak field here has a Hedef twin; fill both sides, since nothing ties them to
		/// KaynakId or HedefId.
		/// </summary>
		public string Kaynak { get; set; }
		public string Hedef { get; set; }
		public int HedefCariTip { get; set; }
		public int KaynakCariTip { get; set; }
		public string KaynakBankaKodu { get; set; }
		public string HedefBankaKodu { get; set; }

	}
}
