/*
 * Checks what BarcodeGenerator produces. The numeric value is the type's base in millions plus the
 * id. The image is a bitmap whose height is the default or the given one, whose width grows with
 * the value, and whose middle row holds both black and white pixels.
 */
using System.Drawing;
using Xunit;
using static Common.BarcodeGenerator;

namespace Common.Tests
{
    public class BarcodeTests
    {
        [Fact]
        public void ValueIsTheTypeBasePlusTheId()
        {
            // Worked example: Customer plus id 7 gives 1000000 + 7 = 1000007. Each later type
            // steps the base up by one million.
            Assert.Equal(1000007, BarcodeValue(BarCodeType.Customer, 7));
            Assert.Equal(2000007, BarcodeValue(BarCodeType.CustomerBagReference, 7));
            Assert.Equal(3000007, BarcodeValue(BarCodeType.Invoice, 7));
            Assert.Equal(4000007, BarcodeValue(BarCodeType.Package, 7));
            Assert.Equal(5000007, BarcodeValue(BarCodeType.Dispatch, 7));
        }

        [Fact]
        public void ImageIsACode39OfTheValue()
        {
            var image = (Bitmap)Barcode(BarCodeType.Invoice, 5);
            Assert.Equal(20, image.Height);
            Assert.Equal(35, Barcode(BarCodeType.Invoice, 5, 35).Height);
            // 3000005 has seven digits, while 3000000 + 12345678 = 15345678 has eight, so one more
            // symbol must widen the image.
            Assert.True(Barcode(BarCodeType.Invoice, 12345678).Width > image.Width);
            bool black = false, white = false;
            for (var x = 0; x < image.Width; x++)
            {
                // The scan uses the middle row only, so it finds black only where a bar reaches
                // half the height.
                var pixel = image.GetPixel(x, image.Height / 2);
                black |= pixel.R == 0;
                white |= pixel.R == 255;
            }
            Assert.True(black && white);
        }
    }
}
