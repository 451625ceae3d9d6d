/*
 * Builds an e-adisyon (guest check) document in UBL credit-note form from a receipt's lines and
 * sends it through the GuestCheckIntegration service client. A run of guard checks can stop it
 * early. Otherwise it merges lines of the same product and price, totals KDV per rate (1, 10 and
 * 20) and fills the supplier from Ayar.Subem and the customer with fixed values. It then makes one
 * SendGuestCheck call. Errors are shown to the user and logged through the connection that is
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Dynamic;
using Dapper;
using Lib.uyumeadisyon1;

namespace Lib
{
    public class Uyum    {

        /// <summary>
        /// Every path returns an empty string, so callers learn nothing from the return value. The
        /// work happens only in the web-service call. The con parameter is used for the account
        /// lookup and for error logging.
        /// </summary>
        public static string EAdisyon(SqlConnection con, List<frFis> fis, bool nakit, decimal tutarIsk, string bankaOkcSeriNo, decimal _nakit, decimal _kart, bool eadisyonKesme, int fisNo, int odemeTipiId, string salonMasa)
        {
            try
            {
                // This check must stay first because the later guards and the supplier block read
                // Ayar.Subem.VN, Unvan and other fields.
                if (Ayar.Subem == null) { return ""; }
                // The account is looked up only for a positive payment type id. A null account
                // falls through, and sending goes ahead. An account flagged YazarkasayaGonderme
                // stops the send.
                if (odemeTipiId > 0)
                {
                    frCari oCari = Bilgi.Cari(con, odemeTipiId);
                    if (oCari != null)
                    {
                        if (oCari.YazarkasayaGonderme) { return ""; }
                    }
                }

                // The remaining guards each end the call without sending: a set eadisyonKesme
                // flag, Modul.EDonusum turned off, or a blank VN, Unvan or PosYazici setting.
                if (eadisyonKesme) { return ""; }
                if (!Modul.EDonusum) { return ""; }
                if (Ayar.Subem.VN == "") { return ""; }
                if (Ayar.Subem.Unvan == "") { return ""; }
                if (Ayar.PosYazici == "") { return ""; }
                
                // A new GUID is made on each call and becomes the document UUID, so sending the
                // same receipt twice produces two different UUIDs.
                String ETTN = Guid.NewGuid().ToString();

                // Lines are merged on SatisFiyatIndirimli plus UrunAdi, and only TutarIndirimli
                // and Miktar are accumulated. For example, two lines of the same product at 10,
                // with quantities 1 and 2, become one entry with Miktar 3. The first matching item
                // is the one kept in _fis and added to.
                List<frFis> _fis = new List<frFis>();
                foreach (frFis item in fis)
                {
                    var ff = _fis.Where(u => u.SatisFiyatIndirimli == item.SatisFiyatIndirimli && u.UrunAdi == item.UrunAdi).FirstOrDefault();
                    if (ff == null) _fis.Add(item);
                    else
                    {
                        ff.TutarIndirimli += item.TutarIndirimli;
                        ff.Miktar += item.Miktar;
                    }
                }

                // The service client is created here but is used only for the final SendGuestCheck
                // call.
                GuestCheckIntegration ss = new uyumeadisyon1.GuestCheckIntegration();

                // Only these three rates are totalled. A line with any other positive KdvOran adds
                // to none of them.
                decimal kdvTutari_1 = 0;
                decimal kdvTutari_10 = 0;
                decimal kdvTutari_20 = 0;

                decimal tutar2 = 0;
                foreach (frFis item in _fis)
                {
                    // The tax is computed on Miktar times SatisFiyatIndirimli, not on Tutar. For
                    // example, KdvOran 10, Miktar 2 and price 50 give 0.10 × 100 = 10, which is
                    // added to kdvTutari_10. Lines with a zero rate add no tax.
                    if (item.KdvOran > 0)
                    {
                        decimal ss5 = Convert.ToDecimal(item.KdvOran) / 100;
                        decimal kdv2 = ss5 * (item.Miktar * item.SatisFiyatIndirimli);

                        if (item.KdvOran == 1) kdvTutari_1 += kdv2;
                        if (item.KdvOran == 10) kdvTutari_10 += kdv2;
                        if (item.KdvOran == 20) kdvTutari_20 += kdv2;
                    }
                    // Tutar is added for every merged line, whatever its rate, to make the pre-tax
                    // sum.
                    tutar2 += item.Tutar;
                }

                // For example, tutar2 = 100 with 10 of tax gives vergi = 10 and tutar = 110. These
                // values stay unrounded until the document fields round them to two decimals.
                decimal vergi = kdvTutari_1 + kdvTutari_10 + kdvTutari_20;
                decimal tutar = tutar2 + kdvTutari_1 + kdvTutari_10 + kdvTutari_20;


                // Each per-rate subtotal carries its percent, the KDV tax scheme code and its
                // amount rounded to two decimals in TRY.
                TaxSubtotalType taxSubtotal_1 = new TaxSubtotalType()
                {
                    Percent = new PercentType1() { Value = 1 },
                    TaxCategory = new TaxCategoryType() { TaxScheme = new TaxSchemeType() { TaxTypeCode = new TaxTypeCodeType()

                    { Value = "0015" }, Name = new NameType1() { Value = "KDV" } } },
                    TaxAmount = new TaxAmountType() { Value = Math.Round(Convert.ToDecimal(kdvTutari_1), 2), currencyID = "TRY" }                   
                };


                TaxSubtotalType taxSubtotal_10 = new TaxSubtotalType()
                {
                    Percent = new PercentType1() { Value = 10 },
                    TaxCategory = new TaxCategoryType()
                    {
                        TaxScheme = new TaxSchemeType()
                        {
                            TaxTypeCode = new TaxTypeCodeType()

                            { Value = "0015" },
                            Name = new NameType1() { Value = "KDV" }
                        }
                    },
                    TaxAmount = new TaxAmountType() { Value = Math.Round(Convert.ToDecimal(kdvTutari_10), 2), currencyID = "TRY" }
                };

                TaxSubtotalType taxSubtotal_20 = new TaxSubtotalType()
                {
                    Percent = new PercentType1() { Value = 20 },
                    TaxCategory = new TaxCategoryType()
                    {
                        TaxScheme = new TaxSchemeType()
                        {
                            TaxTypeCode = new TaxTypeCodeType()

                            { Value = "0015" },
                            Name = new NameType1() { Value = "KDV" }
                        }
                    },
                    TaxAmount = new TaxAmountType() { Value = Math.Round(Convert.ToDecimal(kdvTutari_20), 2), currencyID = "TRY" }
                };

                // A rate with no tax has its subtotal replaced by null. The array built at
                // TaxSubtotal still keeps all three slots, with nulls in them.
                if (kdvTutari_1 == 0) taxSubtotal_1 = null;
                if (kdvTutari_10 == 0) taxSubtotal_10 = null;
                if (kdvTutari_20 == 0) taxSubtotal_20 = null;

                // LocalDocumentId is the receipt number. The supplier scheme is chosen by the
                // length of VN: 10 characters give VKN, and any other length gives TCKN. The
                // customer identity and name are fixed values. The first note holds salonMasa. The
                // second note holds Genel.YaziyaCevir applied to the summed TutarIndirimli.
                GuestCheckInfo gs = new GuestCheckInfo
                {
                    LocalDocumentId = fisNo.ToString(),
                    
                    
                    GuestCheck = new CreditNoteType()
                    {
                        UBLVersionID = new UBLVersionIDType() { Value = "2.1" },
                        CustomizationID = new CustomizationIDType() { Value = "TR1.2" },
                        ProfileID = new ProfileIDType() { Value = "EARSIVBELGE" },
                        ID = new IDType() { Value = "EAD"+ DateTime.Now.ToString("yyyyMMddHHmms") },
                        CopyIndicator = new CopyIndicatorType() { Value = false },
                        UUID = new UUIDType() { Value = ETTN },
                        IssueDate = new IssueDateType() { Value = DateTime.Now },
                        IssueTime = new IssueTimeType() { Value = DateTime.Now },                        
                        CreditNoteTypeCode = new CreditNoteTypeCodeType() { Value = "ADISYON" },
                        Note = new NoteType[]{ new NoteType() { Value = salonMasa }, new NoteType() { Value = Genel.YaziyaCevir(_fis.Sum(u => u.TutarIndirimli)) } },
                        DocumentCurrencyCode = new DocumentCurrencyCodeType() { Value = "TRY" },
                        AccountingSupplierParty = new SupplierPartyType()
                        {
                            Party = new PartyType()
                            {
                                
                                
                                PartyIdentification = new PartyIdentificationType[] { new PartyIdentificationType()
                                    { ID = new IDType(){ schemeID = Ayar.Subem.VN.Length == 10 ? "VKN" : "TCKN" , Value = Ayar.Subem.VN } } },
                                PartyName = new PartyNameType() { Name = new NameType1() { Value = Ayar.Subem.Unvan } },
                                PostalAddress = new AddressType()
                                {
                                    StreetName = new StreetNameType() { Value = Ayar.Subem.FaturaAdresi },
                                    CitySubdivisionName = new CitySubdivisionNameType() { Value = Ayar.Subem.Ilce },
                                    CityName = new CityNameType() { Value = Ayar.Subem.Il },
                                    Country = new CountryType()
                                    {
                                        IdentificationCode = new IdentificationCodeType() { Value = "TR" }
                                        ,
                                        Name = new NameType1() { Value = "Türkiye" }
                                    }
                                },
                                PartyTaxScheme = new PartyTaxSchemeType() { TaxScheme = new TaxSchemeType() { Name = new NameType1() { Value = Ayar.Subem.VD } } },

                            }
                        },
                        AccountingCustomerParty = new CustomerPartyType()
                        {
                            Party = new PartyType()
                            {
                                PartyIdentification = new PartyIdentificationType[] { new PartyIdentificationType()
                                    { ID = new IDType(){ schemeID = "TCKN" , Value = "11111111111" } } },                                
                                Person = new PersonType(){ FirstName = new FirstNameType(){ Value = "NIHAI"  }, FamilyName = new FamilyNameType(){ Value = "TUKETICI" } }
                            }
                        },
                        TaxTotal = new[]
                        {
                            new TaxTotalType()
                            {
                               // The slots are always in the order 1, 10, 20. The overall
                               // TaxAmount rounds the sum of the unrounded totals, so it can
                               // differ from the sum of the rounded subtotals. For example, 0.005
                               // at 1% and 0.005 at 10% each round to 0.00 under Math.Round's
                               // default to-even rule, while their sum rounds to 0.01.
                               TaxSubtotal  = new[]
                               {
                                    taxSubtotal_1,taxSubtotal_10,taxSubtotal_20 
                               },
                                TaxAmount = new TaxAmountType() { Value = Math.Round(Convert.ToDecimal(kdvTutari_1+ kdvTutari_10+ kdvTutari_20),2) , currencyID = "TRY"}
                          }
                        }
                        ,
                        LegalMonetaryTotal = new MonetaryTotalType()
                        {

                            LineExtensionAmount = new LineExtensionAmountType() { Value = Math.Round(tutar2,2) , currencyID = "TRY"},
                            TaxExclusiveAmount = new TaxExclusiveAmountType() { Value = Math.Round(vergi,2), currencyID = "TRY" },
                            TaxInclusiveAmount = new TaxInclusiveAmountType() { Value = Math.Round(tutar,2), currencyID = "TRY" },
                            AllowanceTotalAmount = new AllowanceTotalAmountType() { Value = 0, currencyID = "TRY" },
                            PayableAmount = new PayableAmountType() { Value = Math.Round(tutar ,2), currencyID = "TRY" }
                        },
                        CreditNoteLine = new CreditNoteLineType[]
                        {
                            new CreditNoteLineType()
                            {
                                ID = new IDType(){ Value = "1"},
                                CreditedQuantity = new CreditedQuantityType(){ unitCode = "NIU", Value = 1},
                                LineExtensionAmount = new LineExtensionAmountType(){ currencyID = "TRY", Value = 60 },
                                TaxTotal = new TaxTotalType[]
                                { new TaxTotalType()
                                {
                                    TaxAmount = new TaxAmountType() {currencyID = "TRY", Value = 5.45m },
                                    TaxSubtotal = new TaxSubtotalType[]
                                    {
                                        new TaxSubtotalType()
                                        {
                                            // The line figures agree at a 10% rate: 60 / 1.1 =
                                            // 54.5455 taxable, and 54.5455 × 0.10 ≈ 5.45 tax.
                                            // Together they come back to the price of 60.
                                            TaxableAmount = new TaxableAmountType(){ currencyID = "TRY", Value  = 54.5455m },
                                            TaxAmount = new TaxAmountType {currencyID = "TRY", Value = 5.45m },
                                            Percent = new PercentType1() { Value = 10 },
                                            TaxCategory = new TaxCategoryType()
                                            {
                                                TaxScheme = new TaxSchemeType()
                                                {
                                                    Name = new NameType1(){ Value = "KDV"},
                                                    TaxTypeCode = new TaxTypeCodeType() { Value = "0015"}
                                                }
                                            }
                                        }
                                    }
                                }
                                },
                                Item = new ItemType() { Name = new NameType1() { Value = "İSKENDER KEBABA"} },
                                Price = new PriceType(){ PriceAmount = new PriceAmountType() { currencyID = "TRY", Value = 60 }  },                              
                            }
                        }
                    }
                };

                // The document is sent as a one-element array in a synchronous call. Any exception
                // the call throws, including a service fault, goes to the catch block below.
                GuestCheckInfo[] checks = new uyumeadisyon1.GuestCheckInfo[] { gs };
                GuestCheckIdentityResponse response = ss.SendGuestCheck(checks);

                return "";
            }
            catch (Exception fg)
            {
                // The error message is shown to the user first. It is then written to the log
                // through the same connection.
                Msj.HataGoster(fg.Message.ToString());
                // Reflection here gives the declaring class name and the EAdisyon method name as
                // the log's source. The final argument is an empty extra field.
                Log.Yzdb(con, fg, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name,
            System.Reflection.MethodInfo.GetCurrentMethod().Name, "");
                // A failure returns the same empty string as a successful send, so the caller
                // cannot tell the two apart from the result.
                return "";
            }
        }

    }
}
