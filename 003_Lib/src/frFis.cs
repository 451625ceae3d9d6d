/*
 * Entity-derived line record whose first block holds stored keys, prices, quantities, flags and a
 * DateTime, followed by display fields and six extra price decimals. Detaylari is a List of frFis,
 * so one instance can hold child lines of its own type and form a tree; it stays null until
 * assigned. Pairs such as Tutar and TutarIndirimli, or Miktar and MiktarStr, are independent
 * properties, so a caller that sets one must set the other itself.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Lib
{
	public class frFis : Entity
	{

		public int UrunId { get; set; }
		/// <summary>
		/// SatisFiyat and SatisFiyatIndirimli are separate decimals; nothing here applies YuzdeIsk
		/// or TutarIsk to derive the second.
		/// </summary>
		public decimal SatisFiyat { get; set; }
		public decimal SatisFiyatIndirimli { get; set; }
		public int OdemeId { get; set; }
		public int FisNo { get; set; }
		public decimal Miktar { get; set; }
		public int MasaId { get; set; }
		public DateTime Tarih { get; set; }
		public string Aciklama { get; set; }
		public int Kuver { get; set; }
		public bool Alindi { get; set; }
		public bool Ikram { get; set; }
		public bool Iptal { get; set; }
		public bool Yazdirildi { get; set; }
		public int GarsonId { get; set; }
		public int KasiyerId { get; set; }
		public int CariId { get; set; }
		public int SubeId { get; set; }
		public bool Gon { get; set; }
		public string Seri { get; set; }
		public string Sira { get; set; }
		public bool KdvDahil { get; set; }
		public bool Resmi { get; set; }
		public int DepoId { get; set; }
		public int KdvOran { get; set; }
		public int BirimId { get; set; }

		public string Garson { get; set; }
		public string MiktarStr { get; set; }
		public string UrunAdi { get; set; }
		public string Birim { get; set; }
		public decimal Tutar { get; set; }
		public decimal TutarIndirimli { get; set; }
		public string Masa { get; set; }
		public decimal Nakit { get; set; }
		public decimal Pos { get; set; }
		public bool Tartim { get; set; }
		public bool Secili { get; set; }
		public int MasaTip { get; set; }
		public string Cari { get; set; }
		public decimal Odenen { get; set; }
		public int KoliId { get; set; }

		public decimal YuzdeIsk { get; set; }
		public decimal TutarIsk { get; set; }

		public int GelenSubeId { get; set; }

		public decimal EkFiyat1 { get; set; }
		public decimal EkFiyat2 { get; set; }
		public decimal EkFiyat3 { get; set; }
		public decimal EkFiyat4 { get; set; }
		public decimal EkFiyat5 { get; set; }
		public decimal EkFiyat6 { get; set; }
		public int TepsiSay { get; set; }
		public int KoliSay { get; set; }
		public int KategoriId { get; set; }
		public string Kategori { get; set; }
		/// <summary>
		/// Code walking Detaylari must handle null at every level, since neither this list nor the
		/// children's lists are created here.
		/// </summary>
		public List<frFis> Detaylari { get; set; }
		public string strTarih { get; set; }
		public bool Acik { get; set; }

		public string PavoKdv { get; set; }
		public decimal IlaveliFiyat { get; set; }

		public string strFiyat { get; set; }
		public string strTutar { get; set; }
	}
}
