// One customer's pre-list from entry to delivery through DataModel's procedures, then its tax invoice and bag note
// printed on the stand-in POS printer, which writes to the console.
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Common;
using Microsoft.PointOfService;

public static class Program
{
    public static void Main()
    {
        // Deleting the old database file first makes every run start from an empty schema;
        // File.Delete does not throw when the file is missing.
        var folder = AppDomain.CurrentDomain.BaseDirectory;
        File.Delete(Path.Combine(folder, "Example.db"));
        // The whole DataModel.sql text runs as one command, so every table and procedure exists
        // before DataModel opens the database below.
        using (var connection = new SQLiteConnection("data source=|DataDirectory|Example.db"))
        using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(folder, "DataModel.sql")), connection))
        {
            connection.Open();
            command.ExecuteNonQuery();
        }

        Settings.CompanyName = "Clean Co Laundry";
        Settings.CompanyAddress = "2 Mill Street";
        using (var dm = new DataModel())
        {
            var anna = dm.UpdateOperatorLogin("anna", "secret", 1, "Day").Single().OperatorLoginId;
            dm.UpdateInventoryItemType("Laundry", "Shirt", "Large", 0);
            dm.UpdateInventoryItemType("Linen", "Sheet", "Double", 0);
            // Saving the added customer fills in customer.CustomerId, which the procedure calls
            // after it need.
            var customer = dm.Customers.Add(new Customer { Name = "Grand Hotel", AddressLine1 = "1 Beach Road", OperatorLoginId = anna, BillingProfile = new BillingProfile { ProfileName = "Standard" } });
            dm.SaveChanges();

            var login = dm.UpdateCustomerLogin(customer.CustomerId, "desk@grand.example", "pw", true, false).Single().CustomerLoginId;
            // ToList loads the item types first, so the per-type procedure calls do not run while
            // that query's reader is still open.
            var prices = dm.InventoryItemTypes.ToList().Select(t => dm.UpdateCustomerInventory(customer.CustomerId, t.InventoryItemTypeId, 1500, 1000, 2000, 500, anna).Single()).ToList();
            // The items string pairs each CustomerInventoryId with a count of 10, e.g. ids 4 and 7
            // give "4:10,7:10".
            var workload = dm.CreateWorkload(login, 1, string.Join(",", prices.Select(p => p.CustomerInventoryId + ":10")), "PL-1", 1).Single().WorkloadId;

            var invoice = dm.GenerateInvoiceFromWorkloadCounts(workload, anna).Single().InvoiceId;
            var lines = prices.Select(p => dm.UpdateInvoiceItemCount(invoice, p.InventoryItemTypeId, 10, anna).Single().InvoiceItemId).ToList();
            // ToList enumerates the result so the call runs; the returned rows are discarded.
            dm.FinishCounting(workload, anna).ToList();
            // This query is lazy: CreatePackage runs for each line only when string.Join below
            // enumerates it, so enumerating it again would create more packages.
            var packages = lines.Select(l => dm.CreatePackage(l, 8, 2, anna).Single().PackageId);
            var dispatch = dm.CreateDispatch(string.Join(",", packages), "SEAL-1", anna).Single().DispatchId;
            dm.UpdateDispatchDeliveryId(dispatch.ToString());
            var delivery = dm.UpdateDispatchDelivery(dispatch.ToString()).Single().Column1;

            var printer = new PosPrinter(Console.Out, 42, 512);
            ReceiptPrinter.PrintInvoice(printer, dm.OperatorLogins.Find(anna), customer.CustomerId, invoice, delivery);
            ReceiptPrinter.PrintDispatch(printer, dispatch);
        }
    }
}
