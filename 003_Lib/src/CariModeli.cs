/*
 * Pairs one frCari with a list of CariHareket; the list stays null until assigned.
 */
using System.Collections.Generic;

namespace Lib
{
	public class CariModeli
	{
		public frCari Cari { get; set; }
		public List<CariHareket> CariHareket { get; set; }
	}
}
