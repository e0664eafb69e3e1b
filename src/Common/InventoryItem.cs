/*
 * One individual item owned by a customer and of a given item type. It carries its own UniqueId
 * alongside the InventoryItemId key, and its two navigation properties load the customer and the
 * type.
 */
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
    public partial class InventoryItem
    {
        public int InventoryItemId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int CustomerId { get; set; }
        public int UniqueId { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual InventoryItemType InventoryItemType { get; set; }
    }
}
