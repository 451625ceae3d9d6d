/*
 * One Entity object bundling a whole set of figures for a FirmaId between Bas and Bit. It holds
 * decimal totals and int counts, a text copy of most amounts, one list for each detail row type,
 * four pie strings and three date texts. No member has code, so every total, text copy and list is
 * filled separately by whoever builds the object. A list left unset stays null.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
    public class frZMobil : Entity
    {
        #region falan

        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        /// <summary>
        /// Amounts are decimal and the counts (FisSayisi, IkramSayisi, IptalSayisi, AcikFisSayisi)
        /// are int. No field is computed from another, so nothing checks Toplam against Tezgah,
        /// Masa and Paket.
        /// </summary>
        public decimal Tezgah { get; set; }
        public decimal Masa { get; set; }
        public decimal Paket { get; set; }
        public decimal Iskonto { get; set; }
        public decimal IkramToplam { get; set; }
        public decimal Toplam { get; set; }
        public int FisSayisi { get; set; }
        public decimal CiroFis { get; set; }
        public int IkramSayisi { get; set; }
        public int IptalSayisi { get; set; }
        public decimal IptalTutari { get; set; }
        public int AcikFisSayisi { get; set; }
        public decimal AcikFisTutari { get; set; }
        public decimal Masraf { get; set; }
        public decimal AcikHesap { get; set; }
        public decimal CariNakitGelir { get; set; }
        public decimal CariBankaGelir { get; set; }
        public decimal CariGider { get; set; }
        public decimal NakitGelir { get; set; }
        public decimal NakitGider { get; set; }
        public decimal NakitKalan { get; set; }
        /// <summary>
        /// strToplamGider and strToplamGelir have no decimal field behind them, unlike the other
        /// str fields, so their text has to come from outside this class.
        /// </summary>
        public string strAcikFisTutari { get; set; }
        public string strMasraf { get; set; }
        public string strAcikHesap { get; set; }
        public string strCariNakitGelir { get; set; }
        public string strCariBankaGelir { get; set; }
        public string strCariGider { get; set; }
        public string strToplamGider { get; set; }
        public string strNakitGelir { get; set; }
        public string strNakitGider { get; set; }
        public string strNakitKalan { get; set; }
        public string strIptalTutari { get; set; }
        public string strCiroFis { get; set; }
        public string strTezgah { get; set; }
        public string strMasa { get; set; }
        public string strPaket { get; set; }
        public string strIskonto { get; set; }
        public string strToplam { get; set; }
        public string strIkramToplam { get; set; }
        public string strToplamGelir { get; set; }

        /// <summary>
        /// Each list holds the rows of one detail type and is named after that type. frZKuver is
        /// the exception: it holds ZKuver items alongside the frZKuverMobil list.
        /// </summary>
        public List<frZUrunSatisDetaylarMobil> frZUrunSatisDetaylarMobil { get; set; }
        public List<frZMasrafDetaylarMobil> frZMasrafDetaylarMobil { get; set; }
        public List<frZAcikHesapSatislarMobil> frZAcikHesapSatislarMobil { get; set; }
        public List<frZCariGelirlerMobil> frZCariGelirlerMobil { get; set; }
        public List<frZCariGiderlerMobil> frZCariGiderlerMobil { get; set; }
        public List<frZGarsonMobil> frZGarsonMobil { get; set; }
        public List<frZGelirlerMobil> frZGelirlerMobil { get; set; }
        public List<frZIptalIkramMobil> frZIptalIkramMobil { get; set; }
        public List<frZKategoriCirolarMobil> frZKategoriCirolarMobil { get; set; }
        public List<frZPaketciRaporuMobil> frZPaketciRaporuMobil { get; set; }
        public List<frZGarsonFaiz> frZGarsonFaiz { get; set; }
        public List<frZUrunler> frZUrunler { get; set; }
        public List<frZMasalarSatis> frZMasalarSatis { get; set; }
        public List<frZStokHareket> frZStokHareket { get; set; }
        public List<frZSilinenFisMobil> frZSilinenFisMobil { get; set; }
        public List<frZKuverMobil> frZKuverMobil { get; set; }
        public List<ZKuver> frZKuver { get; set; }

        /// <summary>
        /// The four pie fields are plain strings rather than typed lists such as EpPieModel.
        /// </summary>
        public string pieTezgahMasaPaket { get; set; }
        public string pieNakitKK { get; set; }
        public string pieKategCirolar { get; set; }
        public string pieGarsonlar { get; set; }

        public string strTarih { get; set; }
        public string strSonGuncelleme { get; set; }
        public string strSonGuncellemeFark { get; set; }
        #endregion
    }
}
