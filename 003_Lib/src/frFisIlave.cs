/*
 * Entity-derived row linking a FisId and FisNo to UrunId, IlaveId and IlaveUrunId keys, with a
 * Fiyat, SubeId, Gon flag and two name strings.
 */
namespace Lib
{
	public class frFisIlave : Entity
	{

		public int FisId { get; set; }
		public int FisNo { get; set; }
		public int UrunId { get; set; }
		public decimal Fiyat { get; set; }
		public int IlaveId { get; set; }
		public int SubeId { get; set; }
		public bool Gon { get; set; }
		public int IlaveUrunId { get; set; }
		public string UrunAdi { get; set; }
		public string IlaveAdi { get; set; }

	}
}
