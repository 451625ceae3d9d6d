/*
 * Four string settings, not derived from Entity, each null until assigned.
 */
namespace Lib
{
	public class VatanSmsAyar
	{

		public string MusteriNo { get; set; }
		public string KullaniciAdi { get; set; }
		public string Sifre { get; set; }
		public string Orjinator { get; set; }

	}
}
