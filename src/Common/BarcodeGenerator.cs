/*
 * Turns a category and an index into one number and draws it as a Code 39 barcode with no check
 * digit; the two Barcode overloads chain, the shorter defaulting height to 20.
 */
using Zen.Barcode;
using System.Drawing;

namespace Common {
    public static class BarcodeGenerator {
        /// <summary>
        /// Adds the index to the category base, e.g. Invoice 3000000 plus 42 gives 3000042; an
        /// index of 1000000 or more reaches the next category's range.
        /// </summary>
        public static int BarcodeValue(BarCodeType barCodeType, int i) {
            return (int)barCodeType + i;
        }

        public static System.Drawing.Image Barcode(BarCodeType barCodeType, int i) {
            return Barcode(barCodeType, i, 20);
        }

        public static System.Drawing.Image Barcode(BarCodeType barCodeType, int i, int height) {
            return BarcodeDrawFactory.Code39WithoutChecksum.Draw(BarcodeValue(barCodeType, i).ToString(), height);
        }

        public enum BarCodeType {
            Customer = 1000000,
            CustomerBagReference = 2000000,
            Invoice = 3000000,
            Package = 4000000,
            Dispatch = 5000000
        }
    }
}
