/*
 * Declares two bundles: one with frSevkiyat and frPlasiyerServis lists plus a single
 * frPlasiyerServis, and one with an frCari list.
 */
using System.Collections.Generic;
using Dapper;

namespace Lib
{
    public class SevkPlasiyerModel
    {
        public List<frSevkiyat> SevkList { get; set; }
        public List<frPlasiyerServis> Servisler { get; set; }
        public frPlasiyerServis Servis { get; set; }
    }
    public class SevkMusteriModel
    {
        public List<frCari> Musteriler { get; set; }
    }
}
