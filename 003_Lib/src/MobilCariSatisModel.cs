/*
 * Bundles a CariId, a UrunId with its frUrun, and three lists; each list and the frUrun are null
 * until assigned.
 */
using System.Collections.Generic;

namespace Lib
{
	public class MobilCariSatisModel
	{
		public int CariId { get; set; }
		public List<frFis> GununSatislari { get; set; }
		public List<frUrun> Urunler { get; set; }
		public List<frCari> OdemeTipleri { get; set; }
		public int UrunId { get; set; }
		public frUrun Urun { get; set; }
	}
}
