/*
 * Lookup row that names an item category with an integer OrderPriority and collects the item types
 * in that category.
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
    
    public partial class InventoryItemTypeCategory
    {
        public InventoryItemTypeCategory()
        {
            // Starts empty so InventoryItemTypes is never null on a newly built category.
            this.InventoryItemTypes = new HashSet<InventoryItemType>();
        }
    
        public int InventoryItemTypeCategoryId { get; set; }
        public string Category { get; set; }
        public int OrderPriority { get; set; }
    
        public virtual ICollection<InventoryItemType> InventoryItemTypes { get; set; }
    }
}
