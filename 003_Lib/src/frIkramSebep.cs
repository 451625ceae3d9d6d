/*
 * Entity-derived type holding an Ad string and an Aktif flag.
 */
namespace Lib
{
	public class frIkramSebep : Entity
	{

		public string Ad { get; set; }
		public bool Aktif { get; set; }

	}
}
