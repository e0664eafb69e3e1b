/*
 * One line of an invoice: an item type with its count, an optional cost, optional bad and
 * condemned-printed counts, and the operator who entered it. Packages collects the packages made
 * from this line, and each package can then be linked to dispatches.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
using System;
using System.Collections.Generic;

public partial class InvoiceItem
{
    public InvoiceItem()
    {

        // Starts empty so packages can be added to a new line directly.
        this.Packages = new HashSet<Package>();

    }


    public int InvoiceItemId { get; set; }

    public int InvoiceId { get; set; }

    public int InventoryItemTypeId { get; set; }

    public int ItemCount { get; set; }

    public Nullable<int> Cost { get; set; }

    public int OperatorLoginId { get; set; }

    public Nullable<int> BadCount { get; set; }

    public Nullable<int> CondemnedPrinted { get; set; }



    public virtual InventoryItemType InventoryItemType { get; set; }

    public virtual Invoice Invoice { get; set; }

    public virtual OperatorLogin OperatorLogin { get; set; }

    public virtual ICollection<Package> Packages { get; set; }

}
}
