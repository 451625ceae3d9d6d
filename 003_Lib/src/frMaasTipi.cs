/*
 * Entity-derived type with one string property, Tip.
 */
namespace Lib
{
	public class frMaasTipi:Entity
	{

		public string Tip { get; set; }

	}
}
