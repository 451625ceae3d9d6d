/*
 * Declares an Entity row with FisNo and a Yazdirildi flag, a dated Entity row with four decimal
 * totals, and KasaDetay, a per-SubeId, per-date bundle of KasaModel lists and decimal totals.
 * KasaDetay only stores values; none of its totals is computed from its lists.
 */
using System;
using System.Collections.Generic;
using Dapper;

namespace Lib
{
    public class frTabletAdisyon : Entity
    {
        public int FisNo { get; set; }
        public bool Yazdirildi { get; set; }
    }

    public class frKasaDevir : Entity
    {
        public DateTime Tarih { get; set; }
        public decimal NakitGelir { get; set; }
        public decimal NakitGider { get; set; }
        public decimal BankaGelir { get; set; }
        public decimal BankaGider { get; set; }
        public int SubeId { get; set; }
    }
    public class KasaDetay
    {
        public int SubeId { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// All List members are null until assigned.
        /// </summary>
        public List<KasaModel> KasaHareketleri { get; set; }
        public List<KasaModel> VirmanHareketleri { get; set; }
        public List<KasaModel> BankaMasraflari { get; set; }
        public List<KasaModel> CekOdemeleri { get; set; }
        /// <summary>
        /// Many members start lower-case, like posNakit and devir, unlike the rest; any mapping by
        /// name must match that spelling.
        /// </summary>
        public decimal posNakit { get; set; }
        public List<rprCiroOdemeTipleri> kkCirolar { get; set; }
        /// <summary>
        /// None of these decimals are tied to each other here: for example gunBakiye is not derived
        /// from gunGelir and gunGider, so the code filling KasaDetay must set each one.
        /// </summary>
        public decimal eskiGirisToplam { get; set; }
        public decimal eskiCikisToplam { get; set; }
        public decimal gunGelir { get; set; }
        public decimal gunGider { get; set; }
        public decimal gunBakiye { get; set; }
        public decimal devir { get; set; }
        public decimal bankaGiris { get; set; }
        public decimal bankaCikis { get; set; }
        public decimal bankaDevir { get; set; }
        public decimal bankaBakiye { get; set; }
        public List<KasaModel> gunGelirHareketler { get; set; }
        public List<KasaModel> gunGiderHareketler { get; set; }

        public List<KasaModel> bankaGirisHareketler { get; set; }

        public List<KasaModel> bankaCikisHareketler { get; set; }

    }
}
