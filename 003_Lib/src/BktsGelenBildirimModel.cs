/*
 * Two pairs of shapes for the same kind of record. BktsGelenBildirimJson and
 * BktsGelenBildirimDetayJson hold header and detail values as strings, with only DETAILCOUNT typed
 * as int. frBktsGelenBildirim and frBktsGelenBildirimDetay derive from Entity and hold typed
 * values, including non-nullable DateTime fields, so moving data from the string forms to the
 * entity forms needs the date strings parsed. DocumentDetail and ErrorMessage are separate holders
 * with no link to the others.
 */
using System;
using System.Collections.Generic;

namespace Lib
{
    public class BktsGelenBildirimJson
    {

        public string HEADERID { get; set; }
        public string SENDER { get; set; }
        public string RECEIVER { get; set; }
        public string WAYBILLNUMBER { get; set; }
        public string WAYBILLDATE { get; set; }
        public string HEADERSTATE { get; set; }
        public string OPERATION { get; set; }
        /// <summary>
        /// DETAILCOUNT is a separate count and is not checked against any list of details.
        /// </summary>
        public int DETAILCOUNT { get; set; }
    }

    public class BktsGelenBildirimDetayJson
    {
        public string DETAILID { get; set; }
        public string KAREKOD { get; set; }
        public string GTIN { get; set; }
        public string LOTNUMBER { get; set; }
        public string SERIALNUMBER { get; set; }
        public string PRODUCTIONDATE { get; set; }
        public string EXPIRATIONDATE { get; set; }
        public string SKT { get; set; }
        public string OPERATION { get; set; }
        public string CARRIERLABEL1 { get; set; }
        public string CARRIERLABEL2 { get; set; }
        public string STATUS { get; set; }
    }

    public class DocumentDetail
    {
        public string serialNumber { get; set; }
        public string lotNumber { get; set; }
        public string gtinNumber { get; set; }
        public string parentCarrierNo { get; set; }
        public string carrierNo { get; set; }
        public string productNote { get; set; }
        /// <summary>
        /// Unlike the DateTime fields on frBktsGelenBildirimDetay, these dates may be null.
        /// </summary>
        public DateTime? productionDate { get; set; }
        public DateTime? expirationDate { get; set; }
    }

    public class ErrorMessage
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }


    public class frBktsGelenBildirim:Entity
    {
        public string BaslikId { get; set; }
        public string IslemiYapanGln { get; set; }
        public string AliciGln { get; set; }
        public string DokumanNo { get; set; }
        public DateTime Tarih { get; set; }
        public string BaslikDurumu { get; set; }
        public string IslemTuru { get; set; }
        public int UrunSayisi { get; set; }
        public string GonderenFirma { get; set; }
        /// <summary>
        /// Detaylar and the Ana property on each child point at each other, so the object graph is
        /// cyclic once both are set.
        /// </summary>
        public List<frBktsGelenBildirimDetay> Detaylar { get; set; }
    }

    public class frBktsGelenBildirimDetay:Entity
    {
        /// <summary>
        /// GelenBildirimId and Ana both tie a detail to its header; nothing here keeps them in
        /// agreement.
        /// </summary>
        public int GelenBildirimId { get; set; }
        public string DetayId { get; set; }
        public string UrunKarekod { get; set; }
        public string UrunGtin { get; set; }
        public string PartiNo { get; set; }
        public string SeriNo { get; set; }
        public DateTime UretimTarihi { get; set; }
        public DateTime SKT { get; set; }
        public string SonIslemTuru { get; set; }
        public string PaletNo { get; set; }
        public string KoliNo { get; set; }
        public string Durum { get; set; }
        public int UrunId { get; set; }
        public frBktsGelenBildirim Ana { get; set; }
    }
}
