/*
 * Entity-derived type whose Oran is an int, so it holds whole numbers only, plus an Aktif flag.
 */
namespace Lib
{
	public class frKdv : Entity
	{

		public int Oran { get; set; }
		public bool Aktif { get; set; }
	}
}
