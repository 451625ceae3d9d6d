/*
 * One Entity row of a Garson name and its decimal Toplam, with Bas, Bit, FirmaId and the text form
 * strToplam.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class frZGarsonFaiz : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public string Garson { get; set; }
        public decimal Toplam { get; set; }
        public string strToplam { get; set; }
    }
}
