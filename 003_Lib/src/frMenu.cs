/*
 * Entity-derived row pairing a UserId and a Menu string with a bool Durum.
 */
namespace Lib
{
	public class frMenu:Entity
	{
		public int UserId { get; set; }
		public string Menu { get; set; }
		public bool Durum { get; set; }
	}
}
