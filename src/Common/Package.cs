/*
 * A package made from one invoice line, with a count of items, an optional stain count, the
 * operator who made it and when. It reaches dispatches only through DispatchPackage link rows, so
 * in this model one package can be linked to several dispatches.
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

public partial class Package
{
    public Package()
    {

        this.DispatchPackages = new HashSet<DispatchPackage>();

    }


    public int PackageId { get; set; }

    public int InvoiceItemId { get; set; }

    public int ItemCount { get; set; }

    public int OperatorLoginId { get; set; }

    public System.DateTime DateCreated { get; set; }

    public Nullable<int> ItemCountStain { get; set; }



    public virtual OperatorLogin OperatorLogin { get; set; }

    public virtual ICollection<DispatchPackage> DispatchPackages { get; set; }

    public virtual InvoiceItem InvoiceItem { get; set; }

}
}
