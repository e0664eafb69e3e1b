/*
 * Gives database tests a shared base. Its constructor rebuilds the SQLite file from the schema
 * script plus a fixed seed before every test, and Execute runs raw SQL on a fresh connection. Test
 * parallelization is switched off for the assembly because every test class writes the same file.
 * The nested Delivery fixture drives a DataModel through a whole order in workflow order:
 * pre-list, invoice, counts, finish counting, packing, sealing bags and delivery. Later tests
 * assert on the ids it records.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    // Each test starts on a fresh database made from the schema script that ships with the library,
    // with two operators (anna can log in, ben cannot), two customers and four item types in three categories.
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            // The base directory is where the schema script is copied and where the database file
            // is expected.
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            // File.Delete does not throw when the file is absent, so the first test of a run works
            // too. Deleting first means no rows survive from an earlier test.
            File.Delete(Path.Combine(folder, "Common.db"));
            // The seed is appended to the schema and run as one batch in a single ExecuteScalar.
            // Tests depend on its order: Grand Hotel is customer 1 and Corner Cafe is customer 2.
            // Customer 1 has prices for all four item types, but customer 2 has only a napkin
            // price of 350. The Grand Hotel's EmailAddress2 and EmailAddress3 feed the CC test.
            Execute(File.ReadAllText(Path.Combine(folder, "DataModel.sql")) + @"
INSERT INTO OperatorLogin VALUES (1, 'anna', 'secret', 1, NULL, 'Day'), (2, 'ben', 'secret', 2, NULL, 'Day');
INSERT INTO BillingProfile VALUES (1, 'Standard', 0);
INSERT INTO Customer (Name, BillingProfileId, OperatorLoginId, EmailAddress, AddressLine1, AddressCity, VATNumber, StainExpressPercentage, PriceIncreasePercentage, EmailAddress2, EmailAddress3, DoublePrintBagLabel)
VALUES ('Grand Hotel', 1, 1, 'desk@grand.example', '1 Beach Road', 'Durban', '4001', 0, 10, 'cc@grand.example', 'gm@grand.example', 0),
('Corner Cafe', 1, 1, 'cafe@corner.example', NULL, NULL, NULL, 0, 0, NULL, NULL, 0);
INSERT INTO InventoryItemTypeSize VALUES (1, 'Small', 1), (2, 'Large', 2);
INSERT INTO InventoryItemType VALUES (1, 1, 2, 'Shirt'), (2, 2, 2, 'Sheet'), (3, 2, 1, 'Sheet'), (4, 3, 1, 'Napkin');
INSERT INTO CustomerInventory (CustomerId, InventoryItemTypeId, OperatorLoginId, TimeStamp, CostGeneralWash, CostRepeatWash, CostStainWash, CostRewashWash)
VALUES (1, 1, 1, '2026-01-01', 1000, 500, 1500, 0), (1, 2, 1, '2026-01-01', 2000, 1000, 2500, 0), (1, 3, 1, '2026-01-01', 1200, 600, 1800, 0),
(1, 4, 1, '2026-01-01', 300, 150, 450, 0), (2, 4, 1, '2026-01-01', 350, 0, 0, 0);
INSERT INTO CustomerLogin VALUES (1, randomblob(16), 1, 'desk@grand.example', 'pw', 1, 0), (2, randomblob(16), 2, 'cafe@corner.example', 'pw', 1, 0);");
        }

        /// <summary>
        /// Opens, uses and disposes a connection per call. It returns the first column of the first
        /// row, or null when the statement returns no rows.
        /// </summary>
        protected static object Execute(string sql)
        {
            // The file name matches the one the constructor deletes, so both act on the same
            // database.
            using (var connection = new SQLiteConnection("data source=|DataDirectory|Common.db"))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        // The Grand Hotel's pre-list of 5 shirts, 3 large sheets and 10 napkins, counted (4 shirts, 3 sheets, 9 napkins, 1 napkin condemned),
        // packed (4 shirts and 1 stained; 3 sheets; 9 napkins in three packages), sealed in two bags (shirts and sheets, then the napkins)
        // and sent out on one delivery.
        protected class Delivery
        {
            /// <summary>
            /// Ids the fixture creates, kept so that tests can look up and print the same records.
            /// </summary>
            public int WorkloadId, InvoiceId, DeliveryId;
            /// <summary>
            /// Packages holds five ids in packing order: shirts, sheets, then three napkin
            /// packages. Dispatches holds the two bag ids, first bag first.
            /// </summary>
            public int[] Packages, Dispatches;

            public Delivery()
            {
                using (var dm = new DataModel())
                {
                    // The pre-list string is comma-separated pairs of the form id:count. For
                    // customer 1, ids 1, 2 and 4 are shirt, large sheet and napkin.
                    WorkloadId = dm.CreateWorkload(1, 1, "1:5,2:3,4:10", "PL-100", 2).Single().WorkloadId;
                    InvoiceId = dm.GenerateInvoiceFromWorkloadCounts(WorkloadId, 1).Single().InvoiceId;
                    // The second argument is the item type, and the counts 4, 3 and 9 replace the
                    // pre-listed 5, 3 and 10.
                    dm.UpdateInvoiceItemCount(InvoiceId, 1, 4, 1).ToList();
                    dm.UpdateInvoiceItemCount(InvoiceId, 2, 3, 1).ToList();
                    dm.UpdateInvoiceItemCount(InvoiceId, 4, 9, 1).ToList();
                    // One napkin is counted as bad, so 9 good plus 1 bad matches the 10
                    // pre-listed.
                    dm.UpdateInvoiceItemBadCount(InvoiceId, 4, 1, 1).ToList();
                    dm.FinishCounting(WorkloadId, 1).ToList();
                    // Ordering by item type makes lines[0] the shirt line, lines[1] the sheet line
                    // and lines[2] the napkin line. The invoice has only these three lines.
                    var lines = dm.InvoiceItems.Where(i => i.InvoiceId == InvoiceId).OrderBy(i => i.InventoryItemTypeId).Select(i => i.InvoiceItemId).ToList();
                    // Napkins go into three packages of 3, which covers the 9 good ones. The shirt
                    // package holds 4 with 1 stained. The sheet package passes a stained count of
                    // 0, while the napkin packages pass null.
                    Packages = new[] { Pack(dm, lines[0], 4, 1), Pack(dm, lines[1], 3, 0), Pack(dm, lines[2], 3, null), Pack(dm, lines[2], 3, null), Pack(dm, lines[2], 3, null) };
                    // Each seal takes a comma-separated package list. The first bag gets the shirt
                    // and sheet packages, and the second gets the three napkin packages.
                    Dispatches = new[] { Seal(dm, Packages[0] + "," + Packages[1], "SEAL-1"), Seal(dm, string.Join(",", Packages.Skip(2)), "SEAL-2") };
                    // Puts both bags on one delivery, so reading the first bag's delivery id in
                    // the next lines is enough.
                    dm.UpdateDispatchDeliveryId(string.Join(",", Dispatches));
                    // The id is copied to a local because LINQ to Entities cannot translate an
                    // array index inside the query.
                    var first = Dispatches[0];
                    // Value throws if the procedure left the bag without a delivery.
                    DeliveryId = dm.Dispatches.AsNoTracking().Single(d => d.DispatchId == first).DeliveryId.Value;
                }
            }

            private static int Pack(DataModel dm, int invoiceItemId, int count, int? stained)
            {
                return dm.CreatePackage(invoiceItemId, count, stained, 1).Single().PackageId;
            }

            private static int Seal(DataModel dm, string packages, string bagSeal)
            {
                return dm.CreateDispatch(packages, bagSeal, 1).Single().DispatchId;
            }
        }
    }
}
