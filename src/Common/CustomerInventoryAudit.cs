/*
 * Audit row with a customer inventory's customer, item type, operator, time and costs; it keeps
 * general, repeat and stain costs but has no rewash cost field.
 */
using System;

namespace Common
{
    public class CustomerInventoryAudit
    {
        public int CustomerInventoryAuditId { get; set; }
        public int CustomerId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int OperatorLoginId { get; set; }
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Nullable like the live record, so a null cost stays distinct from zero.
        /// </summary>
        public int? CostGeneralWash { get; set; }
        public int? CostRepeatWash { get; set; }
        public int? CostStainWash { get; set; }

        public virtual Customer Customer { get; set; }
        public virtual InventoryItemType InventoryItemType { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
    }
}
