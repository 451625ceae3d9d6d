/*
 * Checks that QrCodeImage.QROlustur makes a bitmap that ZXing's BarcodeReader reads back as a QR
 * code carrying exactly the input text, query string with ? and & included.
 */
using System.Drawing;
using QRProje;
using Xunit;
using ZXing;

namespace Tests
{
    public class QrCodeImageTests
    {
        [Fact]
        public void QROlustur_BitmapDecodesBackToItsText()
        {
            const string adres = "https://menu.example/masa/12?sube=1&dil=tr";
            using (Bitmap bmp = QrCodeImage.QROlustur(adres))
            {
                Assert.NotNull(bmp);
                var okuyucu = new BarcodeReader();
                var sonuc = okuyucu.Decode(bmp);
                Assert.NotNull(sonuc);
                Assert.Equal(BarcodeFormat.QR_CODE, sonuc.BarcodeFormat);
                Assert.Equal(adres, sonuc.Text);
            }
        }
    }
}
