/*
 * Checks Lib.Format's SQL literal builders without a database. The expected strings show how each
 * builder works: Str removes quotes instead of doubling them and adds an N prefix, and Trh writes
 * NULL for MinValue and for a date 51 years back.
 */
using System;
using System.Globalization;
using System.Threading;
using Lib;
using Xunit;

namespace Tests
{
    public class FormatTests
    {
        [Fact]
        public void Str_DropsQuotesTrimsAndTurnsNullIntoEmptyLiteral()
        {
            Assert.Equal("N'ONeil Kebap'", Format.Str("  O'Neil Kebap "));
            Assert.Equal("N''", Format.Str(null));
        }

        [Fact]
        public void Trh_WritesTimeByDefaultDateOnlyOnRequestAndOldDatesAsNull()
        {
            var trh = new DateTime(2026, 3, 9, 14, 5, 7);
            Assert.Equal("'2026-03-09 14:05:07'", Format.Trh(trh));
            Assert.Equal("'2026-03-09'", Format.Trh(trh, false));
            Assert.Equal("NULL", Format.Trh(DateTime.MinValue));
            Assert.Equal("NULL", Format.Trh(DateTime.Today.AddYears(-51)));
        }

        [Fact]
        public void DecAndBit_IgnoreTheMachineCulture()
        {
            // tr-TR uses a comma as its decimal separator. The old culture is restored in finally
            // so later code on this thread is unaffected.
            var onceki = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                Assert.Equal("1234.5", Format.Dec(1234.50m));
                // 0.123456 becomes 0.12346, so Dec rounds to five decimals.
                Assert.Equal("0.12346", Format.Dec(0.123456m));
                Assert.Equal("'2026-03-09 14:05:07'", Format.Trh(new DateTime(2026, 3, 9, 14, 5, 7)));
                Assert.Equal("-3.25", (-3.25m).Dec());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = onceki;
            }
            Assert.Equal("1", Format.Bit(true));
            Assert.Equal("0", false.Bit());
        }
    }
}
