/*
 * Entity-derived type with a SubeAdi string and an Aktif flag.
 */
namespace Lib
{
	public class frSube : Entity
	{

		public string SubeAdi { get; set; }
		public bool Aktif { get; set; }

	}
}
