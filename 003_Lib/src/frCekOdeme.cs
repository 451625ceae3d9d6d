/*
 * Declares frCekOdeme, an Entity with CekId, amount, date, Taksit count, text Numara and BankaId,
 * and CekOdenenForBanka, a smaller Numara, amount and date row.
 */
using System;
using Dapper;
using System.Data.SqlClient;
namespace Lib
{
    public class frCekOdeme :Entity
    {
        public int CekId { get; set; }
        public decimal Tutar { get; set; }
        public DateTime Tarih { get; set; }
        public int Taksit { get; set; }
        /// <summary>
        /// Numara is a string here but an int in frCek, so values passed between them need
        /// conversion.
        /// </summary>
        public string Numara { get; set; }
        public int BankaId { get; set; }
    }
    public class CekOdenenForBanka
    {
        public string Numara { get; set; }
        public decimal Tutar { get; set; }
        public DateTime Tarih { get; set; }
    }
}
