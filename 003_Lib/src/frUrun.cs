/*
 * Entity-derived product record with a large first block of stored fields, from prices and
 * category keys through flags, stock levels and label text, and a second block of display and
 * working values. Each price is its own decimal: TezgahFiyat, MasaFiyat, PaketFiyat, OzelFiyat1 to
 * 3 and EkFiyat1 to 6, with no code here choosing among them. Key fields such as KategoriId,
 * BirimId and SatisDepoId sit beside name strings (Kategori, Birim, SatisDepo) that are filled
 * separately.
 */
namespace Lib
{
	public class frUrun : Entity
	{

		public string UrunAdi { get; set; }
		public decimal TezgahFiyat { get; set; }
		public decimal MasaFiyat { get; set; }
		public decimal PaketFiyat { get; set; }
		public decimal OzelFiyat1 { get; set; }
		public decimal OzelFiyat2 { get; set; }
		public decimal OzelFiyat3 { get; set; }
		public int KategoriId { get; set; }
		public int AltKategoriId { get; set; }
		public int BirimId { get; set; }
		public bool Aktif { get; set; }
		public int YaziciId { get; set; }
		public int ResimId { get; set; }
		public bool Pos { get; set; }
		public int KdvId { get; set; }
		public int Tipi { get; set; }
		public string UrunKodu { get; set; }
		public int SiraNo { get; set; }
		/// <summary>
		/// MinSeviye and MaxSeviye are plain decimals; nothing here checks that the first is not
		/// above the second.
		/// </summary>
		public decimal MinSeviye { get; set; }
		public decimal MaxSeviye { get; set; }
		public int TeraziGrup { get; set; }
		public bool Tartim { get; set; }
		public int PluNo { get; set; }
		public bool Sevkiyat { get; set; }
		public bool Uretim { get; set; }
		public bool SatistanUretim { get; set; }
		public int HizliMenuId { get; set; }
		public int RafOmru { get; set; }
		public decimal KatSayi { get; set; }
		public decimal PisirmeFiresi { get; set; }
		public decimal EkFiyat1 { get; set; }
		public decimal EkFiyat2 { get; set; }
		public decimal EkFiyat3 { get; set; }
		public decimal EkFiyat4 { get; set; }
		public decimal EkFiyat5 { get; set; }
		public decimal EkFiyat6 { get; set; }
		public bool SatistaMiktarSor { get; set; }
		public bool AramadaGizle { get; set; }
		public decimal PisirmeFiresiSube { get; set; }
		public int SaklamaDerecesi { get; set; }
		public string UrunAdiEng { get; set; }
		public bool BarkoddaGizle { get; set; }
		public string Gs1 { get; set; }
		public string Icindekiler { get; set; }
		public string AlerjiUyarisi { get; set; }
		public string DepolamaKosullari { get; set; }
		public string TuketimOnerisi { get; set; }
		public string Per { get; set; }
		public string GDAPer { get; set; }
		public string BesinOgeBaslik { get; set; }
		public string Tarif { get; set; }
		public bool IlaveZorunlu { get; set; }
		public int Kisim { get; set; }
		public string QRAciklama { get; set; }
		public bool QRGorunmesin { get; set; }
		public int SatisDepoId { get; set; }
		public string Renk { get; set; }
		public bool BardakBarkod { get; set; }

		/// <summary>
		/// The values from here down stay null for strings and Resim, and zero for numbers, unless
		/// a caller fills them.
		/// </summary>
		public string Kategori { get; set; }
		public string AltKategori { get; set; }
		public string Birim { get; set; }
		public decimal Stok { get; set; }
		public string Yazici { get; set; }
		public byte[] Resim { get; set; }
		/// <summary>
		/// KdvOran is its own int beside KdvId; changing KdvId does not update it.
		/// </summary>
		public int KdvOran { get; set; }
		public string SatisDepo { get; set; }
		public int ReceteSayisi { get; set; }
		public decimal SevkiyatFiyati { get; set; }
		public int UrunId { get; set; }
		public decimal trzMiktar { get; set; }
		public decimal Maliyet { get; set; }
		public decimal Fiyat { get; set; }
		public string Barkod { get; set; }
		public decimal fyt { get; set; }

	}
}
