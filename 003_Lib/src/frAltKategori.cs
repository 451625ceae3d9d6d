/*
 * Entity-derived type linked to a KategoriId, with an Urunler list of frUrun that stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace Lib
{
	public class frAltKategori : Entity
	{

		public string AltKategori { get; set; }
		public int KategoriId { get; set; }
		public int SiraNo { get; set; }
		public bool Aktif { get; set; }
		public List<frUrun> Urunler { get; set; }
	}
}
