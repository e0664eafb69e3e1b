/*
 * Formats and prints receipts on a UnifiedPOS receipt printer for trolley notes, packages, tax
 * invoices and dispatch bags. Each public method opens its own DataModel and loads records by id.
 * If the main record is missing it returns without printing. Otherwise it builds the receipt text
 * in a StringBuilder using pipe-prefixed codes that PosPrint turns into ESC sequences, with
 * Header, Justify and PosPrint supplying the company heading, two-column alignment and escaping.
 * The text is sent between TransactionPrint Transaction and Normal so the printer outputs it as
 * one unit, with a Code 39 barcode and a cut added for packages, invoices and dispatches. A
 * PosControlException clears pending output and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Microsoft.PointOfService;
using System.Globalization;
using System.Drawing;

namespace Common
{
    /// <summary>
    /// All members are static and keep no state between calls, so each print method can be called
    /// on its own with whatever PosPrinter the caller supplies.
    /// </summary>
    public class ReceiptPrinter
    {
        /// <summary>
        /// Builds one line with left at the start and right ending at column lineLength by padding
        /// with spaces. Example: lineLength 42, left "  M" (3 chars) and right "x 5" (3 chars) give
        /// 36 spaces. When the two texts together reach or exceed lineLength, Math.Max keeps the
        /// padding at zero, so they are joined directly and the line may wrap on paper.
        /// </summary>
        private static string Justify(int lineLength, string left, string right)
        {
            var padding = new String(' ', Math.Max(0, lineLength - left.Length - right.Length));
            return left + padding + right;
        }

        /// <summary>
        /// Concatenates the parts and turns each '|' into ESC followed by '|', so "|bC" becomes the
        /// UnifiedPOS bold sequence and "|500uF" a paper feed of 500 units. Because every part goes
        /// through the replacement, codes can be mixed inline with data, as in PosPrint("|2C",
        /// name, "\n").
        /// </summary>
        private static string PosPrint(params string[] p)
        {
            return string.Join(string.Empty, p.Select(o => o.Replace("|", "\x1b|")).ToArray());
        }

        /// <summary>
        /// Prints one section for each inventory category that has items on the invoice, each
        /// ending in a paper cut, so one call can produce several separate slips. Totals count
        /// ItemCount only; stained counts are not included. Returns without printing when the
        /// invoice id is not found.
        /// </summary>
        public static void PrintTrolleyNotes(PosPrinter posPrinter, int invoiceId)
        {
            var invoiceString = new StringBuilder();

            using (var dm = new DataModel())
            {
                var invoice = dm.Invoices.FirstOrDefault(i => i.InvoiceId == invoiceId);
                if (invoice == null) return;

                try
                {
                    // All categories are loaded, including ones the invoice does not use; the
                    // Count check below skips those.
                    var trolleyList = dm.InventoryItemTypeCategories.ToList();
                    foreach (var typeCategory in trolleyList)
                    {
                        // Sorting by ItemType first keeps all sizes of one item together, which
                        // the inner loop relies on to print each item-type heading once; within a
                        // type, sizes follow OrderPriority.
                        var itemList =
                            invoice.InvoiceItems.Where(t => t.InventoryItemType.InventoryItemTypeCategoryId == typeCategory.InventoryItemTypeCategoryId)
                                   .OrderBy(o => o.InventoryItemType.ItemType)
                                   .ThenBy(t => t.InventoryItemType.InventoryItemTypeSize.OrderPriority)
                                   .ToList();

                        if (itemList.Count == 0) continue;

                        // Section heading: customer name in bold, centred |4C type, then the
                        // category and the current time, so each cut slip identifies itself.
                        invoiceString.Append(PosPrint("|bC|4C|cA", invoice.Customer.Name, "\n"));
                        invoiceString.Append(PosPrint("|500uF"));
                        invoiceString.Append(PosPrint("|bC|2C|cA", typeCategory.Category, "\n|N"));
                        // The custom format spells the month in full; a new DateTimeFormatInfo is
                        // culture-independent, so month names do not follow the machine's regional
                        // settings.
                        invoiceString.Append(PosPrint("|300uF|bC", DateTime.Now.ToString("dd/MMMM/yyyy  HH:mm", new DateTimeFormatInfo { MonthDayPattern = "MMMM" }), "\n"));
                        invoiceString.Append(PosPrint("|500uF"));
                        // Running count for this category only, reset for each section.
                        var total = 0;
                        
                        // Holds the previous row's item type. Because it starts empty, the first
                        // row always gets a heading unless its ItemType is itself empty.
                        var item = string.Empty;
                        foreach (var t in itemList)
                        {
                            if (item != t.InventoryItemType.ItemType)
                            {
                                invoiceString.Append(PosPrint("|200uF"));
                                invoiceString.Append(PosPrint(t.InventoryItemType.ItemType, "\n"));
                            }
                            
                            // Size is indented on the left and the count is on the right, padded
                            // to the full receipt width; N0 adds group separators for counts of
                            // 1,000 or more.
                            invoiceString.Append(PosPrint(Justify(posPrinter.RecLineChars, string.Format("  {0}", t.InventoryItemType.InventoryItemTypeSize.Size),
                                string.Format("x {0}", t.ItemCount.ToString("N0"))), "\n"));

                            total += t.ItemCount;
                            item = t.InventoryItemType.ItemType;
                        }

                        invoiceString.Append(PosPrint("|200uF"));
                        // The total uses double-width |2C characters, so justification uses half
                        // of RecLineChars to keep "Total" and the number on one line.
                        invoiceString.Append(PosPrint("|bC|2C", Justify(posPrinter.RecLineChars / 2, "Total", total.ToString("N0")), "\n"));
                        // |fP feeds and cuts the paper, ending this category's slip before the
                        // next section starts.
                        invoiceString.Append(PosPrint("|fP"));
                    }

                    // The whole string, with every section, is sent inside one print transaction;
                    // the printer buffers it and prints when the transaction is switched back to
                    // Normal. If no category had items, the string is empty but the transaction
                    // still runs.
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, invoiceString.ToString());
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                    // On a printer error, ClearOutput discards buffered output so a half-built
                    // transaction is not printed later, then the exception goes back to the
                    // caller. Exceptions of other types, such as those from the data queries, are
                    // not caught here.
                    posPrinter.ClearOutput();
                    throw;
                }
            }
        }

        /// <summary>
        /// Prints a label for a single package with the company header without logo, the customer
        /// address, the work order reference and authorising operator, and the normal and stained
        /// counts. A centred Code 39 barcode of the package id follows. Returns without printing if
        /// the package id is not found.
        /// </summary>
        public static void PrintPackage(PosPrinter posPrinter, int packageId)
        {
            var invoiceString = new StringBuilder();

            using (var dm = new DataModel())
            {
                var package = dm.Packages.FirstOrDefault(p => p.PackageId == packageId);
                if (package == null) return;

                try
                {
                    invoiceString.Append(Header(posPrinter, false));
                    invoiceString.Append(PosPrint("|4C", package.InvoiceItem.Invoice.Customer.Name, "\n", "|N"));
                    // Each address line is printed only when it has text, so blank fields leave no
                    // empty lines.
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressLine1)) invoiceString.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressLine1, "\n"));
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressLine2)) invoiceString.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressLine2, "\n"));
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressCity)) invoiceString.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressCity, "\n"));
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressPostCode)) invoiceString.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressPostCode, "\n"));

                    invoiceString.Append(PosPrint("|200uF"));
                    invoiceString.Append(PosPrint("|500uF"));
                    invoiceString.Append(PosPrint("|2C|cA", "PACKAGE", "\n", "|N"));
                    invoiceString.Append(PosPrint("|200uF"));
                    
                    // The reference falls back to the numeric WorkloadId when Reference is null or
                    // empty. Example: with an empty Reference and WorkloadId 815, the line reads
                    // "WorkOrder Id: 815 / " followed by the operator name.
                    var reference = package.InvoiceItem.Invoice.Workload.Reference; var workloadReference = string.IsNullOrEmpty(reference) ? package.InvoiceItem.Invoice.WorkloadId.ToString() : reference;
                    // Username of the operator who authorised the workload. FirstOrDefault yields
                    // null when no login matches, and string.Format then prints nothing after the
                    // slash.
                    var opId = package.InvoiceItem.Invoice.Workload.OperatorAuthoriseId; var opName = dm.OperatorLogins.Where(o => o.OperatorLoginId == opId).Select(s => s.Username).FirstOrDefault();

                    invoiceString.Append(PosPrint("|2C|cA", string.Format("WorkOrder Id: {0} / {1}", workloadReference, opName), "\n", "|N"));

                    invoiceString.Append(PosPrint("|500uF"));
                    // Normal and stained quantities print on separate lines, each only when above
                    // zero; a package with both counts at zero prints no item line.
                    if (package.ItemCount > 0)
                    {
                        invoiceString.Append(PosPrint("|2C", string.Format("{0} x {1} {2}", package.ItemCount, package.InvoiceItem.InventoryItemType.InventoryItemTypeSize.Size, package.InvoiceItem.InventoryItemType.ItemType), "\n"));
                        invoiceString.Append(PosPrint("|500uF"));
                    }
                    if (package.ItemCountStain > 0)
                    {
                        invoiceString.Append(PosPrint("|2C", "STAINED ITEMS", "\n", "|N"));
                        invoiceString.Append(PosPrint("|500uF"));
                        invoiceString.Append(PosPrint("|2C", string.Format("{0} x {1} {2}", package.ItemCountStain, package.InvoiceItem.InventoryItemType.InventoryItemTypeSize.Size, package.InvoiceItem.InventoryItemType.ItemType), "\n"));
                        invoiceString.Append(PosPrint("|500uF"));
                    }

                    // Text, barcode and cut are all queued in one transaction so they come out
                    // together.
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, invoiceString.ToString());

                    // BarcodeGenerator builds the value from the Package type and the package id.
                    // The remaining arguments are height 1000 in the printer's map-mode units, the
                    // full receipt line width, alignment -2 (centre in UnifiedPOS) and
                    // human-readable text below the bars.
                    posPrinter.PrintBarCode(PrinterStation.Receipt,
                                            BarcodeGenerator.BarcodeValue(BarcodeGenerator.BarCodeType.Package, package.PackageId).ToString(),
                                            BarCodeSymbology.Code39,
                                            1000,
                                            posPrinter.RecLineWidth,
                                            -2,
                                            BarCodeTextPosition.Below);
                    // The cut is sent after the barcode so the paper is cut below it.
                    posPrinter.PrintNormal(PrinterStation.Receipt, PosPrint("|fP"));
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                    // Same recovery as the other methods: discard queued output, then rethrow.
                    posPrinter.ClearOutput();
                    throw;
                }
            }
        }

        /// <summary>
        /// Prints a tax invoice for one delivery. It has a header with logo, the printing operator,
        /// customer and VAT details, workload information, priced item lines, VAT totals and
        /// per-category totals, then a centred barcode of the delivery id. customerId and invoiceId
        /// are looked up separately, and a missing record for either ends the call without
        /// printing. deliveryId drives both the item lines and the barcode.
        /// </summary>
        public static void PrintInvoice(PosPrinter posPrinter, OperatorLogin operatorLogin, int customerId, int invoiceId, int deliveryId)
        {
            var invoiceString = new StringBuilder();
            var invType = "";

            using (var dm = new DataModel())
            {
                var customer = dm.Customers.FirstOrDefault(c => c.CustomerId == customerId);
                if (customer == null) return;

                var invoice = dm.vwInvoicesReadyToPrint2.FirstOrDefault(i => i.InvoiceId == invoiceId);
                if (invoice == null) return;

                try
                {
                    invoiceString.Append(Header(posPrinter, true));
                    // operatorLogin is dereferenced directly, so a null login throws before
                    // anything is printed.
                    invoiceString.Append(PosPrint(operatorLogin.Username, "\n"));
                    invoiceString.Append(PosPrint("|500uF"));
                    invoiceString.Append(PosPrint("|4C", customer.Name, "\n", "|N"));
                    if (!string.IsNullOrEmpty(customer.AddressLine1)) invoiceString.Append(PosPrint(customer.AddressLine1, "\n"));
                    if (!string.IsNullOrEmpty(customer.AddressLine2)) invoiceString.Append(PosPrint(customer.AddressLine2, "\n"));
                    if (!string.IsNullOrEmpty(customer.AddressCity)) invoiceString.Append(PosPrint(customer.AddressCity, "\n"));
                    if (!string.IsNullOrEmpty(customer.AddressPostCode)) invoiceString.Append(PosPrint(customer.AddressPostCode, "\n"));
                    if (!string.IsNullOrEmpty(customer.VATNumber)) invoiceString.Append(PosPrint(string.Format("VAT no: {0}", customer.VATNumber), "\n"));

                    invoiceString.Append(PosPrint("|200uF"));
                    invoiceString.Append(PosPrint("|500uF"));

                    // The Printed flag on the ready-to-print view row selects the title: an
                    // invoice not yet flagged is the original, otherwise the receipt is marked as
                    // a copy. This method does not set the flag.
                    if (!invoice.Printed) invType = "TAX INVOICE"; else invType = "COPY TAX INVOICE";

                    invoiceString.Append(PosPrint("|2C|cA", invType, "\n"));
                    // The delivery id is shown in large centred digits beneath the title.
                    invoiceString.Append(PosPrint("|2C|cA", deliveryId.ToString(), "\n", "|N"));
                    invoiceString.Append(PosPrint("|200uF"));

                    // Workload details are best effort. Any exception in this block is swallowed,
                    // and lines appended before the failure stay in the buffer while later ones,
                    // such as wash type and creation date, are skipped. The invoice still prints.
                    try
                    {
                        var workload = dm.Workloads.FirstOrDefault(w => w.WorkloadId == invoice.WorkloadId);
                        // When no workload row exists, opId is null, the operator query matches
                        // nothing and opName is null, which prints as an empty name after the
                        // slash.
                        var opId = workload?.OperatorAuthoriseId;
                        var opName = dm.OperatorLogins.Where(o => o.OperatorLoginId == opId).Select(s => s.Username).FirstOrDefault();

                        // Without a workload row, the raw WorkloadId stored on the invoice is
                        // shown as the pre-list number.
                        if (workload == null)
                        {
                            // Label and value share one line in different sizes; the newline only
                            // comes after the operator name, and |N then resets the style.
                            invoiceString.Append(PosPrint("|300uF|bC", "Pre List Number: "));
                            invoiceString.Append(PosPrint("|2C|cA", invoice.WorkloadId.ToString()));
                            invoiceString.Append(PosPrint("|300uF|bC", string.Format(" / {0}", opName), "\n", "|N"));
                        }
                        else
                        {
                            // Same fallback as in PrintPackage: an empty Reference is replaced by
                            // the numeric WorkloadId.
                            var workloadReference = string.IsNullOrEmpty(workload.Reference) ? workload.WorkloadId.ToString() : workload.Reference;
                            invoiceString.Append(PosPrint("|300uF|bC", "Pre List Number: "));
                            invoiceString.Append(PosPrint("|2C|cA", workloadReference));
                            invoiceString.Append(PosPrint("|300uF|bC", string.Format(" / {0}", opName), "\n", "|N"));

                            // The wash type is the Type of the WorkloadTypes row matching the
                            // workload's type id.
                            var workloadType = dm.WorkloadTypes.FirstOrDefault(w => w.WorkloadTypeId == workload.WorkloadTypeId);
                            var washType = workloadType.Type;
                            invoiceString.Append(PosPrint("|300uF|bC", string.Format("Wash Type: {0}", washType), "\n", "|N"));
                        }

                        invoiceString.Append(PosPrint("|300uF|bC", invoice.DateCreated.ToString(), "\n", "|N"));
                        invoiceString.Append(PosPrint("|500uF"));
                    }
                    catch { }

                    var category = string.Empty;
                    var itemType = string.Empty;

                    // Line data come from GetWorkloadInventoryForDispatches for the delivery. The
                    // result is materialised once because the category totals below read the list
                    // again. Headings rely on rows of the same category and item type arriving
                    // next to each other.
                    var invoiceDataSql = dm.GetWorkloadInventoryForDispatches(deliveryId).ToList();
                    // Running total before VAT, summed from each priced line.
                    var total = 0d;

                    foreach (var i in invoiceDataSql)
                    {
                        // Category and item-type headings print only when the value differs from
                        // the previous row's.
                        if (i.Category != category)
                            invoiceString.Append(PosPrint("|200uF|2C", i.Category, "\n|N"));
                        if (i.ItemType != itemType)
                            invoiceString.Append(PosPrint("|100uF", i.ItemType, "\n"));

                        if (i.ItemCount != 0)
                        {
                            // Cost is divided by 100, so it is held in hundredths of the printed
                            // currency unit. Example: ItemCount 12 and Cost 850 give 12 × 850 /
                            // 100 = 102.00, printed as "R 102.00" at the right edge.
                            var amount = Convert.ToDouble(i.ItemCount.Value) * i.Cost.Value / 100d;
                            total += amount;

                            var left = string.Format("  {0} x {1}", i.ItemCount, i.Size);
                            var right = string.Format("R {0}", amount.ToString("F"));
                            invoiceString.Append(PosPrint(Justify(posPrinter.RecLineChars, left, right), "\n"));
                        }

                        // Stained items are charged at the same Cost as normal ones and added to
                        // the same total.
                        if (i.ItemCountStain != 0)
                        {
                            var amount = Convert.ToDouble(i.ItemCountStain.Value) * i.Cost.Value / 100d;
                            total += amount;

                            var left = string.Format("  {0} Stained x {1}", i.ItemCountStain, i.Size);
                            var right = string.Format("R {0}", amount.ToString("F"));
                            invoiceString.Append(PosPrint(Justify(posPrinter.RecLineChars, left, right), "\n"));
                        }

                        // Condemned items are listed at R 0.00 and add nothing to the total. They
                        // appear only while BadCount exceeds CondemnedPrinted, though the line
                        // shows the full BadCount.
                        if (i.BadCount != 0 && i.BadCount - i.CondemnedPrinted > 0)
                        {
                            var amount = 0d;
                            total += amount;

                            var left = string.Format("  {0} Condemned x {1}", i.BadCount, i.Size);
                            var right = string.Format("R {0}", amount.ToString("F"));
                            invoiceString.Append(PosPrint(Justify(posPrinter.RecLineChars, left, right), "\n"));
                        }

                        itemType = i.ItemType;
                        category = i.Category;
                    }

                    // The VAT rate comes from the "VAT Amount" setting, read as a fraction with
                    // invariant culture so a '.' decimal separator parses on any machine; with no
                    // such setting row it is 0.14.
                    double vatRate;
                    var vatSetting = dm.Settings.FirstOrDefault(s => s.SettingName == "VAT Amount");
                    if (vatSetting == null) vatRate = 0.14; else vatRate = Convert.ToDouble(vatSetting.SettingValue, CultureInfo.InvariantCulture);

                    // Example: a total of 102.00 at rate 0.14 gives VAT 14.28 and an invoice total
                    // of 116.28.
                    var vatTotal = total * vatRate;
                    var invTotal = total + vatTotal;

                    invoiceString.Append(PosPrint("|300uF|bC", Justify(posPrinter.RecLineChars, "SUB TOTAL", string.Format("R {0}", total.ToString("F"))), "\n"));
                    // The label shows the rate as a percentage: 0.14 × 100 formatted with "0.##"
                    // prints "14", so the line reads "+ VAT (14%)", underlined by |uC.
                    invoiceString.Append(PosPrint("|uC", Justify(posPrinter.RecLineChars, "+ VAT (" + (vatRate * 100).ToString("0.##") + "%)", string.Format("R {0}", vatTotal.ToString("F"))), "\n|N"));
                    // The grand total is in double-width |2C type, so it is justified to half the
                    // line width; the style then resets and the paper feeds.
                    invoiceString.Append(PosPrint("|100uF|bC|2C", Justify(posPrinter.RecLineChars / 2, "TOTAL", string.Format("R {0}", invTotal.ToString("F"))), "\n|N|500uF"));

                    // Per-category totals are printed for three fixed category names only, and
                    // each includes normal and stained lines plus VAT. The SUB TOTAL above is
                    // before VAT, and condemned lines are left out. Summing nullable values skips
                    // nulls and never returns null, so .Value is safe to read here.
                    if (invoiceDataSql.Count(i1 => i1.Category == "Laundry") > 0)
                    {
                        var laundryTotal = invoiceDataSql.Where(i => i.Category == "Laundry").Sum(result => result.ItemCount * result.Cost.Value / 100d).Value;
                        laundryTotal += invoiceDataSql.Where(i => i.Category == "Laundry").Sum(result => result.ItemCountStain * result.Cost.Value / 100d).Value;

                        // VAT is applied to the category sum itself. Example: Laundry lines
                        // summing to 102.00 at 0.14 print as "R 116.28".
                        laundryTotal += laundryTotal * vatRate;

                        invoiceString.Append(PosPrint(Justify(posPrinter.RecLineChars, "Laundry", string.Format("R {0}", laundryTotal.ToString("F"))), "\n"));
                    }

                    if (invoiceDataSql.Count(i1 => i1.Category == "Linen") > 0)
                    {
                        var linenTotal = invoiceDataSql.Where(i => i.Category == "Linen").Sum(result => result.ItemCount * result.Cost.Value / 100d).Value;
                        linenTotal += invoiceDataSql.Where(i => i.Category == "Linen").Sum(result => result.ItemCountStain * result.Cost.Value / 100d).Value;

                        linenTotal += linenTotal * vatRate;

                        invoiceString.Append(PosPrint(Justify(posPrinter.RecLineChars, "Linen", string.Format("R {0}", linenTotal.ToString("F"))), "\n"));
                    }

                    if (invoiceDataSql.Count(i1 => i1.Category == "Food and Bev") > 0)
                    {
                        var foodTotal = invoiceDataSql.Where(i => i.Category == "Food and Bev").Sum(result => result.ItemCount * result.Cost.Value / 100d).Value;
                        foodTotal += invoiceDataSql.Where(i => i.Category == "Food and Bev").Sum(result => result.ItemCountStain * result.Cost.Value / 100d).Value;

                        foodTotal += foodTotal * vatRate;

                        invoiceString.Append(PosPrint(Justify(posPrinter.RecLineChars, "Food and Bev", string.Format("R {0}", foodTotal.ToString("F"))), "\n"));
                    }

                    invoiceString.Append(PosPrint("|500uF"));

                    // Text and barcode go out in one transaction; the barcode encodes the delivery
                    // id with the Invoice barcode type, centred (-2).
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, invoiceString.ToString());

                    posPrinter.PrintBarCode(PrinterStation.Receipt,
                                            BarcodeGenerator.BarcodeValue(BarcodeGenerator.BarCodeType.Invoice, deliveryId).ToString(),
                                            BarCodeSymbology.Code39,
                                            1000,
                                            posPrinter.RecLineWidth,
                                            -2,
                                            BarCodeTextPosition.Below);
                    // The cut follows the barcode so it falls below it.
                    posPrinter.PrintNormal(PrinterStation.Receipt, PosPrint("|fP"));
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                    posPrinter.ClearOutput();
                    throw;
                }
            }
        }

        /// <summary>
        /// Prints a bag slip for one dispatch with the header without logo, the customer address,
        /// the bag seal, the pre-list reference with authorising operator and a date. The contents
        /// follow, grouped by package number, then a total item count and a left-aligned barcode of
        /// the dispatch id. Returns without printing if the dispatch is not found.
        /// </summary>
        public static void PrintDispatch(PosPrinter posPrinter, int dispatchId ) {
            
            var dispatchString = new StringBuilder();
            string workloadReference = ""; string opName = "";
            
            using (var dm = new DataModel())
            {
                var dispatch = dm.Dispatches.FirstOrDefault(d => d.DispatchId == dispatchId);
                if (dispatch == null) return;

                // The printed date is taken from the ready-to-print view row whose Id is the
                // dispatch id and whose customer matches. When no such row exists, the workload's
                // creation date is used instead.
                var readyInvoice = dm.vwInvoicesReadyToPrints.FirstOrDefault(f => f.Id == dispatchId && f.CustomerId == dispatch.Invoice.CustomerId);
                var dateCreated = readyInvoice == null ? dispatch.Invoice.Workload.DateCreated : readyInvoice.DateCreated;

                try
                {
                    dispatchString.Append(Header(posPrinter, false));
                    dispatchString.Append(PosPrint("|4C", dispatch.Invoice.Customer.Name, "\n", "|N"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressLine1)) dispatchString.Append(PosPrint(dispatch.Invoice.Customer.AddressLine1, "\n"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressLine2)) dispatchString.Append(PosPrint(dispatch.Invoice.Customer.AddressLine2, "\n"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressCity)) dispatchString.Append(PosPrint(dispatch.Invoice.Customer.AddressCity, "\n"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressPostCode)) dispatchString.Append(PosPrint(dispatch.Invoice.Customer.AddressPostCode, "\n"));

                    dispatchString.Append(PosPrint("|200uF"));
                    dispatchString.Append(PosPrint("|500uF"));
                    dispatchString.Append(PosPrint("|2C|cA", "BAG", "\n", "|N"));
                    // The bag seal is printed large and centred under the BAG title.
                    dispatchString.Append(PosPrint("|2C|cA", dispatch.BagSeal, "\n", "|N"));
                    dispatchString.Append(PosPrint("|200uF"));
                    
                    var reference = dispatch.Invoice.Workload.Reference;
                    workloadReference = string.IsNullOrEmpty(reference) ? dispatch.Invoice.WorkloadId.ToString() : reference;
                    var opId = dispatch.Invoice.Workload.OperatorAuthoriseId; 
                    opName = dm.OperatorLogins.Where(o => o.OperatorLoginId == opId).Select(s => s.Username).FirstOrDefault(); 

                    dispatchString.Append(PosPrint("|200uF"));
                    dispatchString.Append(PosPrint("|300uF|bC", "Prelist No: "));
                    dispatchString.Append(PosPrint("|2C|cA", workloadReference));
                    dispatchString.Append(PosPrint("|300uF|bC", string.Format(" / {0}", opName), "\n", "|N"));

                    dispatchString.Append(PosPrint("|300uF|bC", dateCreated.ToString(), "\n", "|N"));      
                    
                    long bagNumber = 0;
                    int itemTotal = 0;

                    // Ordering by bag number first keeps each bag's lines together; category, item
                    // type and size priority then fix the order of lines within a bag.
                    var packages = (from p in dm.vwDispatchBagPackageContents
                                    where p.DispatchId == dispatchId
                                    orderby p.BagNumber, p.Category_OrderPriority, p.ItemType, p.Size_OrderPriority
                                    select p).ToList();

                    foreach (var package in packages)
                    {
                        // Stained counts are read from the matching Package row, looked up by
                        // PackageId for each view row; pk is dereferenced without a check.
                        var pk = dm.Packages.FirstOrDefault(p => p.PackageId == package.PackageId);

                        // BagNumber and ItemCount are nullable in the view and read with .Value,
                        // while a null stain count is treated as zero.
                        var bagno = package.BagNumber.Value;
                        var qty = package.ItemCount.Value;
                        var stain = pk.ItemCountStain ?? 0;
                        var item = package.ItemType;
                        var size = package.Size;

                        // bagNumber starts at 0, so the first row opens a "Package #" heading
                        // unless its bag number is 0; later headings appear each time the bag
                        // number changes.
                        if (bagno != bagNumber)
                            dispatchString.Append(PosPrint("|2C", "Package # ", bagno.ToString("N0"), "\n|N"));

                        // Total Items counts both normal and stained quantities, unlike the
                        // trolley notes total.
                        if (qty > 0)
                        {
                            itemTotal += qty;
                            dispatchString.Append(PosPrint("  ", qty.ToString("N0"), " x ", size, " ", item, "\n"));
                        }

                        if (stain > 0)
                        {
                            itemTotal += stain;
                            dispatchString.Append(PosPrint("  ", stain.ToString("N0"), " stained x ", size, " ", item, "\n"));
                        }

                        bagNumber = bagno;
                    }

                    // The total uses large |4C type, so it is justified to half the receipt width.
                    dispatchString.Append(PosPrint("|4C", Justify(posPrinter.RecLineChars / 2, "Total Items", itemTotal.ToString("N0")), "\n"));
                    
                    dispatchString.Append(PosPrint("|500uF"));

                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, dispatchString.ToString());

                    // Alignment -1 places the dispatch barcode at the left, where package and
                    // invoice barcodes use -2 (centre).
                    posPrinter.PrintBarCode(PrinterStation.Receipt,
                                            BarcodeGenerator.BarcodeValue(BarcodeGenerator.BarCodeType.Dispatch, dispatch.DispatchId).ToString(),
                                            BarCodeSymbology.Code39,
                                            1000,
                                            posPrinter.RecLineWidth,
                                            -1,
                                            BarCodeTextPosition.Below);

                    posPrinter.PrintNormal(PrinterStation.Receipt, PosPrint("|fP"));
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                    posPrinter.ClearOutput();
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the shared heading text without touching the printer; callers append it to their
        /// own buffer. With printLogo true it first inserts |1B, the UnifiedPOS code for printing
        /// stored bitmap 1. The company name, address, phone, email and VAT number come from the
        /// static Settings class, not the database Settings table.
        /// </summary>
        private static String Header(PosPrinter posPrinter, bool printLogo)
        {
            var invoiceString = new StringBuilder();
            if (printLogo)
                invoiceString.Append(PosPrint("|1B"));

            invoiceString.Append(PosPrint("|bC|3C", Settings.CompanyName, "\n"));
            // |N resets the bold and size set for the company name before the address lines.
            invoiceString.Append(PosPrint("|N", Settings.CompanyAddress, "\n"));
            invoiceString.Append(PosPrint(Settings.CompanyPhone, "\n"));
            invoiceString.Append(PosPrint("Email: ", Settings.CompanyEmail, "\n"));
            invoiceString.Append(PosPrint("VAT no: ", Settings.CompanyVatNumber, "\n"));
            // Same full-month, culture-independent time format as the trolley notes, showing when
            // the receipt was printed.
            invoiceString.Append(PosPrint(DateTime.Now.ToString("dd/MMMM/yyyy  HH:mm", new DateTimeFormatInfo { MonthDayPattern = "MMMM" }), "\n"));

            return invoiceString.ToString();

        }
    }
}
