/*
 * Turns a text string into a QR code bitmap with QRCoder, returning null instead of throwing when
 * generation fails.
 */
using System;
using System.Drawing;
using QRCoder;

namespace QRProje
{
    public class ProjectInfo
    {
    }
    public class QrCodeImage
    {
        public static Bitmap QROlustur(string adres)
        {

            try
            {
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                // Error correction level Q lets a scanner recover about a quarter of the codewords
                // if they are damaged.
                QRCodeData qrData = qrGenerator.CreateQrCode(adres, QRCodeGenerator.ECCLevel.Q);
                QRCode qrCode = new QRCode(qrData);
                // Each QR module is drawn 20 pixels wide.
                Bitmap qrImage = qrCode.GetGraphic(20);

                return qrImage;
            }
            catch (Exception)
            {
                // Callers must check for null.
                return null;
            }

        }
    }
}
