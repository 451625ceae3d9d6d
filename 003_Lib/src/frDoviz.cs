/*
 * Entity-derived record with stored fields up to Simge, then Tutar, Indirim and Toplam decimals
 * that default to zero.
 */
namespace Lib
{
	public class frDoviz : Entity
	{

		public string Tipi { get; set; }
		public decimal Kur { get; set; }
		/// <summary>
		/// Icon is a raw byte array and is null until assigned.
		/// </summary>
		public byte[] Icon { get; set; }
		public bool Aktif { get; set; }
		public int SiraNo { get; set; }
		public bool VarsayilanKur { get; set; }
		public string Simge { get; set; }

		public decimal Tutar { get; set; }
		public decimal Indirim { get; set; }
		public decimal Toplam { get; set; }

	}
}
