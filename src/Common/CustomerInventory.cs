/*
 * Entity tying a customer to an inventory item type with that customer's wash prices, the operator
 * and time of the change, and the workload items and their audit rows that reference it.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class CustomerInventory
    {
        public CustomerInventory()
        {
            // Both sets start empty so they are never null on a new instance.
            WorkloadItems = new HashSet<WorkloadItem>();
            WorkloadItemsAudits = new HashSet<WorkloadItemsAudit>();
        }

        public int CustomerInventoryId { get; set; }
        public int CustomerId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int OperatorLoginId { get; set; }
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Each cost is nullable, so null means no price is set for that wash kind, which differs
        /// from a price of zero.
        /// </summary>
        public int? CostGeneralWash { get; set; }
        public int? CostRepeatWash { get; set; }
        public int? CostStainWash { get; set; }
        public int? CostRewashWash { get; set; }

        public virtual Customer Customer { get; set; }
        public virtual InventoryItemType InventoryItemType { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<WorkloadItem> WorkloadItems { get; set; }
        public virtual ICollection<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }
    }
}
