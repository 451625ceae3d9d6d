/*
 * Entity-derived holder of a single string, AcilisEkran, null until set.
 */
namespace Lib
{
	public class frAcilisEkran:Entity
	{
		public string AcilisEkran { get; set; }
	}
}
