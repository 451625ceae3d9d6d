/*
 * Entity-derived type with name, order and flag fields, a byte array Resim and an Urunler list;
 * both of those are null until assigned.
 */
using System.Collections.Generic;

namespace Lib
{
	public class frKategori : Entity
	{

		public string Kategori { get; set; }
		public int SiraNo { get; set; }
		public bool Aktif { get; set; }
		public string VergiKateg { get; set; }
		public byte[] Resim { get; set; }
		public bool Hizli { get; set; }

		public List<frUrun> Urunler { get; set; }

	}
}
