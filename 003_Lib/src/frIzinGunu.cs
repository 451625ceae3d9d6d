/*
 * Entity-derived type with one string property, Gun.
 */
namespace Lib
{
	public class frIzinGunu : Entity
	{

		public string Gun { get; set; }

	}
}
