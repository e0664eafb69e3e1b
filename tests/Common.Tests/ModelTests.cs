/*
 * Tests the DataModel entity mapping against the seeded database. A workload graph built through
 * navigation properties is saved, then read back in a second context so that each navigation must
 * load from the database in both directions. An insert with an unknown category must fail on a
 * foreign key. The views are checked over the Delivery fixture, and one is read again after a
 * change to show that it follows the stored data.
 */
using System;
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class ModelTests : DatabaseTest
    {
        [Fact]
        public void TablesSaveAndLazyLoadNavigationBothWays()
        {
            using (var dm = new DataModel())
            {
                var status = dm.WorkloadStatuses.Single(s => s.Status == "Open");
                var customer = dm.Customers.Single(c => c.Name == "Corner Cafe");
                var workload = new Workload { Customer = customer, CustomerLoginId = 2, DateCreated = DateTime.Today, WorkloadStatu = status, OperatorLoginId = 1, WorkloadTypeId = 2, Reference = "PL-7" };
                workload.WorkloadItems.Add(new WorkloadItem { CustomerInventoryId = 5, ItemCount = 12, CustomerLoginId = 2, OperatorLoginId = 1, TimeStamp = DateTime.Now });
                workload.CustomerWorkloadBags.Add(new CustomerWorkloadBag { UniqueReference = "B1", TimeStamp = DateTime.Now, CustomerLoginId = 2, TimeReceived = DateTime.Now });
                dm.Workloads.Add(workload);
                dm.SaveChanges();
            }
            // A new context holds nothing from the save, so every navigation below has to be
            // loaded from the database.
            using (var dm = new DataModel())
            {
                // Single holds because the seed has no workload items, so this is the one just
                // saved.
                var item = dm.WorkloadItems.Single();
                Assert.Equal("Corner Cafe", item.Workload.Customer.Name);
                Assert.Equal("Repeat Wash", item.Workload.WorkloadType.Type);
                Assert.Equal("Napkin", item.CustomerInventory.InventoryItemType.ItemType);
                Assert.Equal("Food and Bev", item.CustomerInventory.InventoryItemType.InventoryItemTypeCategory.Category);
                var customer = dm.Customers.Single(c => c.CustomerId == 2);
                Assert.Equal("B1", customer.Workloads.Single().CustomerWorkloadBags.Single().UniqueReference);
                Assert.Equal(12, dm.OperatorLogins.Find(1).WorkloadItems.Single().ItemCount);
                // Status 1 is the Open status chosen above, and the new workload is its only one.
                Assert.Single(dm.WorkloadStatuses.Find(1).Workloads);
            }
        }

        [Fact]
        public void ForeignKeysAreEnforced()
        {
            using (var dm = new DataModel())
            {
                // Category 99 does not exist. The save fails only if foreign keys are enforced on
                // the connection, which SQLite leaves off by default.
                dm.InventoryItemTypes.Add(new InventoryItemType { InventoryItemTypeCategoryId = 99, InventoryItemTypeSizeId = 1, ItemType = "Towel" });
                Assert.Throws<System.Data.Entity.Infrastructure.DbUpdateException>(() => dm.SaveChanges());
            }
        }

        [Fact]
        public void ViewsNumberPackagesAndListInvoicesReadyToPrint()
        {
            var delivery = new Delivery();
            using (var dm = new DataModel())
            {
                var bags = dm.vwDispatchBagPackageContents.OrderBy(p => p.PackageId).ToList();
                // BagNumber counts packages within each bag: 1 and 2 in the first bag, then 1, 2
                // and 3 in the second.
                Assert.Equal(new long?[] { 1, 2, 1, 2, 3 }, bags.Select(p => p.BagNumber));
                Assert.Equal(new[] { "Shirt", "Sheet", "Napkin", "Napkin", "Napkin" }, bags.Select(p => p.ItemType));
                // The napkin packages were packed with a null stained count, yet the view gives 0
                // for them.
                Assert.Equal(new int?[] { 1, 0, 0, 0, 0 }, bags.Select(p => p.ItemCountStain));

                // This view has one row per bag, and its Id is the dispatch id.
                Assert.Equal(delivery.Dispatches, dm.vwInvoicesReadyToPrints.ToList().Select(v => v.Id.Value).OrderBy(id => id));
                // This view has one row per delivery. Its Invoice column joins the bag ids with
                // commas, for example "6,7" for bags 6 and 7.
                var ready = dm.vwInvoicesReadyToPrint2.Single();
                Assert.Equal(delivery.DeliveryId, ready.Id);
                Assert.Equal(delivery.InvoiceId, ready.InvoiceId);
                Assert.Equal(string.Join(",", delivery.Dispatches), ready.Invoice);
                Assert.Equal("General Wash", ready.InvoiceType);
                Assert.False(ready.Printed);

                dm.Invoices.Find(delivery.InvoiceId).Printed = true;
                dm.SaveChanges();
                Assert.True(dm.vwInvoicesReadyToPrint2.AsNoTracking().Single().Printed);
                // The second bag holds only napkins, so its only category is Food and Bev.
                Assert.Equal("Food and Bev", dm.vwDeliveryNoteCategoriesByBagSeals.Single(v => v.BagSeal == "SEAL-2").Categories);
            }
        }
    }
}
