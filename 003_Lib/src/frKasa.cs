/*
 * Entity-derived type with a Kasa name, a SubeId and an Aktif flag.
 */
namespace Lib
{
	public class frKasa : Entity
	{

		public string Kasa { get; set; }
		public int SubeId { get; set; }
		public bool Aktif { get; set; }

	}
}
