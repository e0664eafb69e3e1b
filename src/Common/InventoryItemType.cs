/*
 * Defines an item type as a category, a size and a type name. It links that type to every row that
 * counts it: customer inventories and their audits, individual inventory items and invoice items.
 * The category and size ids pair with navigation properties to InventoryItemTypeCategory and
 * InventoryItemTypeSize.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
    using System.Collections.Generic;
    
    public partial class InventoryItemType
    {
        public InventoryItemType()
        {
            // All four collections start empty so a new type can be attached to related rows at
            // once without null checks.
            this.CustomerInventories = new HashSet<CustomerInventory>();
            this.CustomerInventoryAudits = new HashSet<CustomerInventoryAudit>();
            this.InventoryItems = new HashSet<InventoryItem>();
            this.InvoiceItems = new HashSet<InvoiceItem>();
        }
    
        public int InventoryItemTypeId { get; set; }
        public int InventoryItemTypeCategoryId { get; set; }
        public int InventoryItemTypeSizeId { get; set; }
        public string ItemType { get; set; }
    
        public virtual ICollection<CustomerInventory> CustomerInventories { get; set; }
        public virtual ICollection<CustomerInventoryAudit> CustomerInventoryAudits { get; set; }
        public virtual ICollection<InventoryItem> InventoryItems { get; set; }
        public virtual InventoryItemTypeCategory InventoryItemTypeCategory { get; set; }
        public virtual InventoryItemTypeSize InventoryItemTypeSize { get; set; }
        public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }
    }
}
