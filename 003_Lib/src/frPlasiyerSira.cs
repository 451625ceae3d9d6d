/*
 * Links a PlasiyerId to a CariId with a SiraNo, a Secili flag and a name.
 */
namespace Lib
{
	public class frPlasiyerSira : Entity
	{

		public int PlasiyerId { get; set; }
		public int CariId { get; set; }
		public int SiraNo { get; set; }
		public bool Secili { get; set; }

		public string PlasiyerAdi { get; set; }

	}
}
