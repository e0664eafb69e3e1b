/*
 * Prints receipts through ReceiptPrinter to a PosPrinter that writes into a StringWriter with
 * 42-column lines. Assertions look for fragments of the accumulated text. Company name and VAT
 * number come from static settings set before each test, and the data comes from the Delivery
 * fixture. The tests cover trolley notes, package labels, tax invoices with VAT and category
 * totals, bag notes, and silence for unknown ids.
 */
using System.IO;
using System.Linq;
using Microsoft.PointOfService;
using Xunit;

namespace Common.Tests
{
    public class ReceiptTests : DatabaseTest
    {
        /// <summary>
        /// Every print in a test appends to this writer, so later assertions also see earlier
        /// output.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly PosPrinter printer;

        public ReceiptTests()
        {
            printer = new PosPrinter(output, 42, 512);
            Settings.CompanyName = "Clean Co";
            Settings.CompanyVatNumber = "4999";
        }

        private static string Line(string left, string right)
        {
            // The right part is pushed flush to column 42. For example, "SUB TOTAL" and "R 137.00"
            // are 9 and 8 characters, leaving 25 spaces between them.
            return left + new string(' ', 42 - left.Length - right.Length) + right + "\n";
        }

        private void AssertPrinted(params string[] parts)
        {
            var text = output.ToString();
            Assert.All(parts, part => Assert.Contains(part, text));
        }

        [Fact]
        public void TrolleyNotesOnePerCategory()
        {
            var delivery = new Delivery();
            ReceiptPrinter.PrintTrolleyNotes(printer, delivery.InvoiceId);
            // Splitting on the customer name and subtracting one counts its occurrences: three
            // notes, one per category.
            Assert.Equal(3, output.ToString().Split(new[] { "Grand Hotel" }, 0).Length - 1);
            AssertPrinted("Laundry\n", "Shirt\n", Line("  Large", "x 4"), "Linen\n", Line("  Large", "x 3"), "Food and Bev\n", "Napkin\n", Line("  Small", "x 9"));
        }

        [Fact]
        public void PackageLabel()
        {
            var delivery = new Delivery();
            ReceiptPrinter.PrintPackage(printer, delivery.Packages[0]);
            // The barcode value is the package base of 4000000 plus the package id.
            AssertPrinted("Clean Co\n", "VAT no: 4999\n", "Grand Hotel\n", "1 Beach Road\n", "PACKAGE", "WorkOrder Id: PL-100 / anna", "4 x Large Shirt\n",
                "STAINED ITEMS", "1 x Large Shirt\n", "[Code39 " + (4000000 + delivery.Packages[0]) + "]");
        }

        [Fact]
        public void TaxInvoiceWithVatAndCategoryTotals()
        {
            // A cafe invoice is created first, so the fixture's invoice is not the first one.
            using (var dm = new DataModel()) dm.GenerateInvoiceFromWorkloadCounts(dm.CreateWorkload(2, 1, "5:1", "CAFE-1", 1).Single().WorkloadId, 1).ToList();
            var delivery = new Delivery();
            var anna = new OperatorLogin { Username = "anna" };
            ReceiptPrinter.PrintInvoice(printer, anna, 1, delivery.InvoiceId, delivery.DeliveryId);
            // Worked totals at customer 1's prices: 4 x 10.00 + 1 stained x 10.00 + 3 x 20.00 + 9
            // x 3.00 = 137.00. VAT at 14% adds 19.18, for 156.18. Category totals include VAT:
            // 50.00 * 1.14 = 57.00, 60.00 * 1.14 = 68.40 and 27.00 * 1.14 = 30.78. The VAT number
            // printed is the customer's, and the barcode is the invoice base plus the delivery id.
            AssertPrinted("TAX INVOICE\n", "VAT no: 4001\n", "PL-100", "Wash Type: General Wash", Line("  4 x Large", "R 40.00"), Line("  1 Stained x Large", "R 10.00"),
                Line("  3 x Large", "R 60.00"), Line("  9 x Small", "R 27.00"), Line("  1 Condemned x Small", "R 0.00"), Line("SUB TOTAL", "R 137.00"),
                Line("+ VAT (14%)", "R 19.18"), "TOTAL" + new string(' ', 8) + "R 156.18", Line("Laundry", "R 57.00"), Line("Linen", "R 68.40"), Line("Food and Bev", "R 30.78"),
                "[Code39 " + (3000000 + delivery.DeliveryId) + "]");

            using (var dm = new DataModel())
            {
                // A VAT Amount setting of 0.15 changes the rate, so 137.00 * 0.15 = 20.55. Marking
                // the invoice printed makes the reprint a copy.
                dm.Settings.Add(new Setting { SettingName = "VAT Amount", SettingValue = "0.15" });
                dm.Invoices.Find(delivery.InvoiceId).Printed = true;
                dm.SaveChanges();
            }
            ReceiptPrinter.PrintInvoice(printer, anna, 1, delivery.InvoiceId, delivery.DeliveryId);
            AssertPrinted("COPY TAX INVOICE\n", Line("+ VAT (15%)", "R 20.55"));
        }

        [Fact]
        public void BagNoteListsItsPackages()
        {
            var delivery = new Delivery();
            ReceiptPrinter.PrintDispatch(printer, delivery.Dispatches[0]);
            AssertPrinted("Clean Co\n", "BAG", "SEAL-1", "Prelist No: ", "PL-100", " / anna", "Package # 1\n", "  4 x Large Shirt\n", "  1 stained x Large Shirt\n",
                "Package # 2\n", "  3 x Large Sheet\n", "Total Items" + new string(' ', 9) + "8\n", "[Code39 " + (5000000 + delivery.Dispatches[0]) + "]");
            Assert.DoesNotContain("Napkin", output.ToString());

            Execute("UPDATE Invoice SET DateCreated = '2026-03-04 05:06:07'");
            ReceiptPrinter.PrintDispatch(printer, delivery.Dispatches[1]);
            // The invoice's creation time is printed with DateTime's default ToString under the
            // current culture.
            AssertPrinted("SEAL-2", new System.DateTime(2026, 3, 4, 5, 6, 7) + "\n");
        }

        [Fact]
        public void UnknownIdsPrintNothing()
        {
            // The fixture exists, so the empty output shows that unknown ids, including an unknown
            // second argument to PrintInvoice, print nothing at all.
            new Delivery();
            ReceiptPrinter.PrintTrolleyNotes(printer, 99);
            ReceiptPrinter.PrintPackage(printer, 99);
            ReceiptPrinter.PrintInvoice(printer, new OperatorLogin(), 1, 99, 99);
            ReceiptPrinter.PrintInvoice(printer, new OperatorLogin(), 99, 1, 1);
            ReceiptPrinter.PrintDispatch(printer, 99);
            Assert.Equal(string.Empty, output.ToString());
        }
    }
}
