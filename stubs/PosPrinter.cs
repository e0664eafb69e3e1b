// Stand-in for Microsoft.PointOfService (POS for .NET), which is not served: a receipt printer is a device.
// This PosPrinter writes what it is sent to a TextWriter and never throws.
using System;
using System.IO;

namespace Microsoft.PointOfService
{
    public enum PrinterStation { Receipt }
    public enum PrinterTransactionControl { Transaction, Normal }
    public enum BarCodeSymbology { Code39 }
    public enum BarCodeTextPosition { Below }

    public class PosControlException : Exception { }

    public class PosPrinter
    {
        private readonly TextWriter writer;

        public PosPrinter(TextWriter writer, int recLineChars, int recLineWidth)
        {
            this.writer = writer;
            RecLineChars = recLineChars;
            RecLineWidth = recLineWidth;
        }

        public int RecLineChars { get; private set; }
        public int RecLineWidth { get; private set; }

        /// <summary>
        /// Ignored here; POS for .NET holds output printed after Transaction until Normal prints
        /// it.
        /// </summary>
        public void TransactionPrint(PrinterStation station, PrinterTransactionControl control) { }

        public void ClearOutput() { }

        public void PrintNormal(PrinterStation station, string data)
        {
            writer.Write(data);
        }

        public void PrintBarCode(PrinterStation station, string data, BarCodeSymbology symbology, int height, int width, int alignment, BarCodeTextPosition textPosition)
        {
            writer.WriteLine("[{0} {1}]", symbology, data);
        }
    }
}
