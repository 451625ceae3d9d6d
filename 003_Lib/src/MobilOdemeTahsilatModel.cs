/*
 * Carries a CariId with its frCari, a list of frCari and an Odeme flag; the object and list start
 * null.
 */
using System.Collections.Generic;

namespace Lib
{
	public class MobilOdemeTahsilatModel
	{
		public int CariId { get; set; }
		public frCari Cari { get; set; }
		public List<frCari> OdemeTipleri { get; set; }
		public bool Odeme { get; set; }
	}
}
