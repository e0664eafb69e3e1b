/*
 * Runs the stored procedures that DataModel exposes, one workflow stage per test: operator and
 * customer logins, item types and prices, pre-lists and bags, counting and invoices, packing,
 * deliveries, mail, reports, diagram procedures and refusals. Each test starts on the freshly
 * seeded database from DatabaseTest. Tests that need a finished order build a Delivery first and
 * then read its records through the test's own context. Procedure results are asserted on the rows
 * they return and also on the tables they leave behind.
 */
using System;
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class ProcedureTests : DatabaseTest
    {
        /// <summary>
        /// Used as both ends of date-range arguments, so that only records created today are
        /// matched.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own context.
        /// </summary>
        private readonly DataModel dm = new DataModel();

        [Fact]
        public void OperatorLogins()
        {
            Assert.Equal(1, dm.LoginOperator("anna", "secret").Single().OperatorLoginId);
            var carl = dm.UpdateOperatorLogin("carl", "pw", 1, "Night").Single();
            Assert.Equal(carl.OperatorLoginId, dm.UpdateOperatorLogin("carl", "pw2", 2, "Day").Single().OperatorLoginId);
            Assert.Equal(new byte[] { 7, 8 }, dm.SaveFingerprint(carl.OperatorLoginId, new byte[] { 7, 8 }).Single().Fingerprint);
            var stored = dm.OperatorLogins.Single(o => o.Username == "carl");
            Assert.Equal(new object[] { "pw2", 2, "Day" }, new object[] { stored.Password, stored.OperatorRoleId, stored.OperatorShift });
        }

        [Fact]
        public void CustomerLogins()
        {
            var login = dm.UpdateCustomerLogin(1, "chef@grand.example", "pw", true, false).Single();
            // The GUID created for the login finds it again when passed as a string.
            Assert.Equal(login.CustomerLoginId, dm.GetCustomerLoginFromGuid(login.GUID.ToString()).Single().CustomerLoginId);
            // A successful login also writes a log row that holds the caller's IP address and the
            // action text.
            Assert.Equal(login.GUID, dm.LoginCustomer("chef@grand.example", "pw", "127.0.0.1").Single().GUID);
            var log = dm.CustomerLoginLogs.Single();
            Assert.Equal(new object[] { login.CustomerLoginId, "127.0.0.1", "Login succeeded" }, new object[] { log.CustomerLoginId, log.IPAddress, log.Action.ActionDetails });

            // Repeating the call with the last flag true keeps the same GUID. After that, the same
            // email and password no longer log in.
            Assert.Equal(login.GUID, dm.UpdateCustomerLogin(1, "chef@grand.example", "pw", true, true).Single().GUID);
            Assert.Empty(dm.LoginCustomer("chef@grand.example", "pw", "127.0.0.1"));
            var other = dm.UpdateCustomerLogin(2, "chef@grand.example", "two", true, false).Single();
            dm.LoginCustomer("chef@grand.example", "two", "::1").ToList();
            // The log row for "::1" carries the id that the customer-2 call returned.
            Assert.Equal(other.CustomerLoginId, dm.CustomerLoginLogs.Single(l => l.IPAddress == "::1").CustomerLoginId);
        }

        [Fact]
        public void ItemTypesInventoryAndPrices()
        {
            dm.UpdateInventoryItemType("Linen", "Towel", "Medium", 0);
            dm.UpdateInventoryItemType("Spa", "Robe", "Large", 0);
            var towel = dm.vwInventoryItems.Single(i => i.ItemType == "Towel");
            Assert.Equal(new object[] { "Linen", "Medium", 3 }, new object[] { towel.Category, towel.Size, towel.Size_OrderPriority });
            // Passing an existing id renames that type instead of adding one.
            dm.UpdateInventoryItemType("Linen", "Bath Towel", "Medium", towel.InventoryItemTypeId);
            Assert.Equal(new[] { "Shirt", "Bath Towel", "Sheet", "Sheet", "Napkin", "Robe" }, dm.GetCustomerInventory(2).Select(i => i.ItemType));
            Assert.Equal(new int?[] { 350 }, dm.GetCustomerInventory(2).Where(i => i.CostGeneralWash != null).Select(i => i.CostGeneralWash));

            dm.UpdateCustomerInventory(2, towel.InventoryItemTypeId, 900, 450, 1200, 0, 1).ToList();
            // The second call for the same customer and item updates the row, changing 900 to
            // 1000. The audit table keeps one row for each call.
            Assert.Equal(1000, dm.UpdateCustomerInventory(2, towel.InventoryItemTypeId, 1000, 450, 1200, 0, 1).Single().CostGeneralWash);
            Assert.Equal(new int?[] { 900, 1000 }, dm.CustomerInventoryAudits.OrderBy(a => a.CustomerInventoryAuditId).Select(a => a.CostGeneralWash));
            // Only the items customer 2 has prices for appear here.
            Assert.Equal(new[] { "Bath Towel", "Napkin" }, dm.GetCustomerInventoryForWorkload(2).Select(i => i.ItemType));
            // One value per customer: the seeded 0 for Corner Cafe and 10 for Grand Hotel.
            Assert.Equal(new[] { 0d, 10d }, dm.GetCustomerPricingPercentages().Select(p => p.PriceIncreasePercentage));

            var workload = dm.CreateWorkload(1, 2, "1:5", "PL-2", 1).Single().WorkloadId;
            // Pre-list counts come back as strings against customer 1's four rows. Rows not on the
            // pre-list get null.
            Assert.Equal(new[] { "5", null, null, null }, dm.GetCustomerInventoryByCustomerIdWorkloadId(1, workload).Select(i => i.Count));
            // 500 is the shirt's seeded CostRepeatWash for customer 1, not its general price of
            // 1000.
            Assert.Equal(500, dm.CheckCustomerInventoryCost("Shirt", workload).Single());
            dm.UpdateCustomerInventoryByPercentages(1);
            // The increase applies customer 1's 10 percent, so 500 * 1.10 = 550. The sheets go
            // 1000 to 1100 and 600 to 660.
            Assert.Equal(550, dm.CheckCustomerInventoryCost("Shirt", workload).Single());
            Assert.Equal(new int?[] { 1100, 660 }, dm.CheckCustomerInventoryItemCost("Sheet", "Linen", workload).OrderByDescending(c => c));
            Assert.Equal(660, dm.CheckCustomerInventoryItemSizeCost(3, workload).Single());
            // Customer 2's napkin price is unchanged at 350, so only the named customer is raised.
            Assert.Equal(350, dm.CustomerInventories.Single(c => c.CustomerId == 2 && c.InventoryItemTypeId == 4).CostGeneralWash);
        }

        [Fact]
        public void PreListsAndBags()
        {
            var workload = dm.CreateWorkload(1, 1, "1:5,2:3", "PL-1", 2).Single();
            // A new workload starts with workload status 1 and workload type 1.
            Assert.Equal(new object[] { 1, 1, 1 }, new object[] { workload.CustomerId, workload.WorkloadStatusId, workload.WorkloadTypeId });
            // Changing the shirt count from 5 to 6 also writes one audit row with the new count.
            Assert.Equal(6, dm.UpdateWorkloadItem(workload.WorkloadId, 1, 6, 1, 1).Single().ItemCount);
            Assert.Equal(6, dm.WorkloadItemsAudits.Single().ItemCount);
            Assert.Equal(0, dm.UpdateCustomerWorkloadBag(1, workload.WorkloadId, "BAG-1").Single().OperatorLoginId);
            Assert.Equal(1, dm.AcceptCustomerBag(1, "BAG-1", 1).Single().OperatorLoginId);
            Assert.Equal(2, dm.Workloads.AsNoTracking().Single().WorkloadStatusId);
            Assert.Equal(1, dm.vwCustomerBagsWaitingCountings.Single().BagCount);

            var inventory = dm.GetWorkloadInventory(workload.WorkloadId).ToList();
            // Pre-list counts sit against their inventory rows, 6 shirts after the edit and 3
            // sheets. Every other row gets null.
            Assert.Equal(new int?[] { 6, null, 3, null }, inventory.Select(i => i.CustomerCount));
            Assert.Equal(new[] { "Shirt", "Sheet", "Sheet", "Napkin" }, inventory.Select(i => i.ItemType));
            dm.CreateWorkload(1, 1, "4:1", "PL-1", 1).ToList();
            // A second pre-list with reference PL-1 for the same customer on the same day makes
            // the duplicate count 2.
            Assert.Equal(2, dm.GetDuplicatePrelists(Today, Today).Single().DuplicateCount);
            // An empty piece between two separators is kept, not dropped.
            Assert.Equal(new[] { "4", "", "5" }, dm.Split("4;;5", ";").ToList());
        }

        [Fact]
        public void CountingAndInvoices()
        {
            var delivery = new Delivery();
            Assert.Equal(delivery.InvoiceId, dm.GenerateInvoiceFromWorkloadCounts(delivery.WorkloadId, 1).Single().InvoiceId);
            Assert.Equal(2, dm.Invoices.Single().InvoiceStatusId);
            Assert.Equal(3, dm.Workloads.Single().WorkloadStatusId);
            var lines = dm.GetWorkloadInventoryForInvoice(delivery.InvoiceId).ToList();
            Assert.Equal(new[] { "Shirt", "Sheet", "Napkin" }, lines.Select(l => l.ItemType));
            Assert.Equal(new[] { 4, 3, 9 }, lines.Select(l => l.ItemCount));
            Assert.Equal(new[] { 0, 0, 1 }, lines.Select(l => l.BadCount));
            // Costs are customer 1's general wash prices per item: 1000, 2000 and 300.
            Assert.Equal(new int?[] { 1000, 2000, 300 }, lines.Select(l => l.Cost));
            Assert.Equal(new int?[] { 0, 0, 1 }, dm.GetWorkloadInventoryForInvoice_backup_20140820(delivery.InvoiceId).Select(l => l.BadCount));
            Assert.Equal(new[] { "Large", "Large", "Small" }, dm.GetInvoiceForPrinter(delivery.InvoiceId).Select(l => l.Size));
            // Type 3 is the small sheet, priced at 1200 for customer 1.
            Assert.Equal(1200, dm.UpdateInvoiceItemCount(delivery.InvoiceId, 3, 2, 1).Single().Cost);
            dm.UpdateInventoryItemType("Spa", "Robe", "Large", 0);
            // Robe becomes type 5 and customer 1 has no price for it, so the cost comes back null
            // rather than failing.
            Assert.Null(dm.UpdateInvoiceItemBadCount(delivery.InvoiceId, 5, 1, 1).Single().Cost);
            Assert.Equal(delivery.DeliveryId, dm.GetCustomerInvoiceById(1).Single().Id);
        }

        [Fact]
        public void PackingAndDispatch()
        {
            var delivery = new Delivery();
            // The first two packages point at the first bag and the remaining three at the second.
            Assert.Equal(new[] { 0, 0, 1, 1, 1 }.Select(b => delivery.Dispatches[b]), dm.DispatchPackages.OrderBy(p => p.PackageId).Select(p => p.DispatchId));
            Assert.Equal(new[] { 4, 3 }, dm.GetWorkloadInventoryForDispatch(delivery.Dispatches[0]).Select(l => l.ItemCount));
            // One note per bag. The categories are comma-joined, and the first bag's are sorted
            // before comparing because their order is not fixed.
            var notes = dm.GetDeliveryNoteCategoriesByBagSeal(string.Join(",", delivery.Dispatches)).OrderBy(n => n.DispatchId).ToList();
            Assert.Equal(new[] { "SEAL-1", "SEAL-2" }, notes.Select(n => n.BagSeal));
            Assert.Equal(new[] { "Food and Bev" }, notes[1].Categories.Split(','));
            Assert.Equal(new[] { "Laundry", "Linen" }, notes[0].Categories.Split(',').OrderBy(c => c));
        }

        [Fact]
        public void Deliveries()
        {
            var delivery = new Delivery();
            var dispatches = string.Join(",", delivery.Dispatches);
            // Totals for the whole delivery: 4 shirts with 1 stained, 3 sheets and 9 napkins.
            var lines = dm.GetWorkloadInventoryForDispatches(delivery.DeliveryId).ToList();
            Assert.Equal(new int?[] { 4, 3, 9 }, lines.Select(l => l.ItemCount));
            Assert.Equal(new int?[] { 1, 0, 0 }, lines.Select(l => l.ItemCountStain));
            Assert.Equal(new int?[] { 0, 0, 1 }, dm.GetWorkloadInventoryForDelivery(delivery.DeliveryId).Select(l => l.BadCount));
            // This variant takes a dispatch id string, and the second bag holds napkins only.
            Assert.Equal(new[] { "Napkin" }, dm.GetWorkloadInventoryForDispatches2016(delivery.Dispatches[1].ToString()).Select(l => l.ItemType));
            dm.UpdateCondemnedPrintedForDelivery(delivery.DeliveryId, "");
            // After the update, the napkin line shows 1 condemned printed, matching its one bad
            // item.
            Assert.Equal(new int?[] { 0, 0, 1 }, dm.GetWorkloadInventoryForDispatches(delivery.DeliveryId).Select(l => l.CondemnedPrinted));
            dm.UpdateCondemnedPrintedForDispatches(dispatches);

            // Both bags are listed together as one comma-joined string until a delivery update
            // runs.
            Assert.Equal(dispatches, dm.GetDispatchesReadyToPrint(1).Single().Dispatch);
            dm.CreateDeliveryOperator(delivery.DeliveryId, 1, "Van 1", "Printer 1");
            Assert.Equal("Van 1", dm.DispatchOperators.Single().DeviceName);
            // Each of the three variants returns the delivery id in Column1. After them, nothing
            // is left ready to print, the delivery shows up for export and every bag has status 3.
            Assert.Equal(delivery.DeliveryId, dm.UpdateDispatchDelivery(dispatches).Single().Column1);
            Assert.Equal(delivery.DeliveryId, dm.UpdateDispatchDelivery1(dispatches).Single().Column1);
            Assert.Equal(delivery.DeliveryId, dm.UpdateDispatchDelivery2(dispatches).Single().Column1);
            Assert.Empty(dm.GetDispatchesReadyToPrint(1));
            Assert.Equal("PL-100", dm.GetDispatchesReadyToExport(Today, Today).Single().Reference);
            Assert.All(dm.Dispatches.ToList(), d => Assert.Equal(3, d.DispatchStatusId));

            // Moving the second bag puts it on a new delivery whose id is one more than the
            // fixture's. The call returns the bag's contents, 9 napkins.
            var moved = dm.UpdateDeliveryId(delivery.Dispatches[1].ToString()).Single();
            Assert.Equal(new object[] { "Napkin", 9 }, new object[] { moved.ItemType, moved.ItemCount });
            Assert.Equal(delivery.DeliveryId + 1, dm.Dispatches.AsNoTracking().Single(d => d.BagSeal == "SEAL-2").DeliveryId);
            // An unknown dispatch id gives no rows.
            Assert.Empty(dm.UpdateDeliveryId("99"));
        }

        [Fact]
        public void CustomerEmail()
        {
            var workload = dm.CreateWorkload(1, 1, "1:1", "PL-3", 1).Single().WorkloadId;
            Assert.Equal("desk@grand.example", dm.GetCustomerEmail(workload).Single());
            // The CC list is the customer's second and third addresses joined by a semicolon.
            Assert.Equal("cc@grand.example;gm@grand.example", dm.GetCustomerCCEmail(workload).Single());
            dm.SendMail("Counts", "desk@grand.example", "plant@example.com", "Body", "cc@grand.example");
            dm.PLSendMail("localhost", "plant@example.com", "gm@grand.example", "Condemned", "Body 2");
            // Both calls leave rows in MailQueue. PLSendMail's row has no CC, and IFNULL turns
            // that into an empty string.
            Assert.Equal("Counts,cc@grand.example;Condemned,", Execute("SELECT group_concat(Subject || ',' || IFNULL(CC, ''), ';') FROM MailQueue"));
        }

        [Fact]
        public void Reports()
        {
            var delivery = new Delivery();
            Assert.Equal("PL-100", dm.rptOutstandingOrders(1).Single());
            Assert.Equal(2, dm.rptBagReconPickups(1, Today, Today).Single().TotalBags);
            dm.UpdateDispatchDelivery(string.Join(",", delivery.Dispatches)).ToList();
            Assert.Empty(dm.rptOutstandingOrders(1));
            var items = dm.rptOutstandingOrders_Items(1, Today, Today).ToList();
            Assert.Equal(new[] { 4, 3, 9 }, items.Select(i => i.Clean_Delivery));
            Assert.Equal(new[] { 1, 0, 0 }, items.Select(i => i.Stain_Delivery));
            // The condemned napkin shows as returned undone, and no item is left outstanding.
            Assert.Equal(new[] { 0, 0, 1 }, items.Select(i => i.Returned_Undone));
            Assert.Equal(new[] { 0, 0, 0 }, items.Select(i => i.Outstanding_Items));
            var bags = dm.rptBagReconDeliveries(1, Today, Today).Single();
            Assert.Equal(new object[] { delivery.DeliveryId, 2 }, new object[] { bags.DeliveryId, bags.TotalBags });
        }

        [Fact]
        public void Diagrams()
        {
            // The second argument is the diagram's owner. Alter sets version 2 and new bytes, and
            // rename changes the name to Model. The two help procedures are only called, not
            // checked.
            Assert.Equal(1, dm.sp_creatediagram("Main", 1, 1, new byte[] { 1 }));
            dm.sp_alterdiagram("Main", 1, 2, new byte[] { 2 });
            dm.sp_renamediagram("Main", 1, "Model");
            dm.sp_helpdiagrams(null, null);
            dm.sp_helpdiagramdefinition("Model", 1);
            dm.sp_upgraddiagrams();
            var diagram = dm.sysdiagrams.AsNoTracking().Single();
            Assert.Equal(new object[] { "Model", 2, (byte)2 }, new object[] { diagram.name, diagram.version, diagram.definition[0] });
            Assert.Equal(1, dm.sp_dropdiagram("Model", 1));
            Assert.Empty(dm.sysdiagrams);
            Assert.Equal(1, dm.sp_creatediagram("Plan", 1, 1, new byte[] { 1 }));
            Assert.ThrowsAny<Exception>(() => dm.sp_creatediagram("Plan", 1, 1, new byte[] { 1 }));
            Assert.Equal(1, dm.sp_creatediagram("Plan", 2, 1, new byte[] { 1 }));
        }

        [Fact]
        public void RefusalsAndUnknownIds()
        {
            Assert.Empty(dm.LoginOperator("anna", "wrong"));
            // ben's password is right, but the seed does not let ben log in.
            Assert.Empty(dm.LoginOperator("ben", "secret"));
            Assert.Empty(dm.LoginCustomer("desk@grand.example", "wrong", "127.0.0.1"));
            // A failed customer login is still logged, with action 2, against login 1.
            Assert.Equal(new object[] { 1, 2 }, new object[] { dm.CustomerLoginLogs.Single().CustomerLoginId, dm.CustomerLoginLogs.Single().ActionId });

            var workload = dm.CreateWorkload(1, 1, "1:1", "PL-4", 1).Single().WorkloadId;
            dm.UpdateCustomerWorkloadBag(1, workload, "BAG-9").ToList();
            // Customer 2 cannot accept customer 1's bag. The bag keeps operator 0 and the workload
            // stays at status 1.
            Assert.Empty(dm.AcceptCustomerBag(2, "BAG-9", 1));
            Assert.Equal(0, dm.CustomerWorkloadBags.Single().OperatorLoginId);
            Assert.Equal(1, dm.Workloads.Single().WorkloadStatusId);

            // Unknown ids give empty results rather than exceptions.
            Assert.Empty(dm.GetCustomerLoginFromGuid(Guid.NewGuid().ToString()));
            Assert.Empty(dm.CreateWorkload(99, 1, "1:1", "PL-5", 1));
            Assert.Empty(dm.FinishCounting(99, 1));
            Assert.Empty(dm.GetWorkloadInventoryForInvoice(99));
            Assert.Empty(dm.GetCustomerEmail(99));
            // The refused CreateWorkload for customer 99 added no item, so only the PL-4 item
            // exists.
            Assert.Single(dm.WorkloadItems);
        }
    }
}
