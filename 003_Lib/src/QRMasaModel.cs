/*
 * Wraps a list of frMasa, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Lib
{
    public class QRMasaModel
    {
        public List<frMasa> Masalar { get; set; }
    }
}
