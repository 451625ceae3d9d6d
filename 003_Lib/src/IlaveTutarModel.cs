/*
 * Plain holder, not derived from Entity, carrying a FisId, an IlaveId and five decimal amounts
 * that each default to zero when unset.
 */
namespace Lib
{
	public class IlaveTutarModel
	{

		public int FisId { get; set; }
		public decimal SatisFiyat { get; set; }
		public int IlaveId { get; set; }
		public decimal IlaveEkleFiyat { get; set; }
		public decimal IlaveCikarFiyat { get; set; }
		public decimal IlaveSabitEkleFiyat { get; set; }
		public decimal IlaveSabitCikarFiyat { get; set; }
	}
}
