// Stand-in for Zen.Barcode, which is not served: a small Code 39 renderer (no check digit).
using System;
using System.Drawing;

namespace Zen.Barcode
{
    public static class BarcodeDrawFactory
    {
        public static readonly Code39BarcodeDraw Code39WithoutChecksum = new Code39BarcodeDraw();
    }

    public class Code39BarcodeDraw
    {
        private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
        private const int StartStop = 0x094;
        // Nine elements per character, bar first, a set bit is wide.
        private static readonly int[] Patterns =
        {
            0x034, 0x121, 0x061, 0x160, 0x031, 0x130, 0x070, 0x025, 0x124, 0x064,
            0x109, 0x049, 0x148, 0x019, 0x118, 0x058, 0x00D, 0x10C, 0x04C, 0x01C,
            0x103, 0x043, 0x142, 0x013, 0x112, 0x052, 0x007, 0x106, 0x046, 0x016,
            0x181, 0x0C1, 0x1C0, 0x091, 0x190, 0x0D0, 0x085, 0x184, 0x0C4, 0x0A8, 0x0A2, 0x08A, 0x02A
        };

        public Image Draw(string text, int maxBarHeight)
        {
            var codes = new int[text.Length + 2];
            codes[0] = codes[codes.Length - 1] = StartStop;
            for (var i = 0; i < text.Length; i++)
            {
                var index = Characters.IndexOf(text[i]);
                if (index < 0) throw new ArgumentException("Code 39 cannot encode '" + text[i] + "'", "text");
                codes[i + 1] = Patterns[index];
            }

            var image = new Bitmap(codes.Length * 16 - 1, maxBarHeight);
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                var x = 0;
                foreach (var code in codes)
                {
                    for (var element = 0; element < 9; element++)
                    {
                        var width = (code >> (8 - element) & 1) == 1 ? 3 : 1;
                        if (element % 2 == 0) graphics.FillRectangle(Brushes.Black, x, 0, width, maxBarHeight);
                        x += width;
                    }
                    x++;
                }
            }
            return image;
        }
    }
}
