/*
 * Entity-derived type with one Ad string and one Aktif flag.
 */
namespace Lib
{
	public class frIptalSebep : Entity
	{

		public string Ad { get; set; }
		public bool Aktif { get; set; }

	}
}
