/*
 * Records that a bag reference was attached to an invoice, by which operator and when. Each id
 * pairs with a navigation property to that row.
 */
using System;
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
using System;

public partial class InvoiceBag
{
    public int InvoiceBagId { get; set; }

    public int InvoiceId { get; set; }

    public int BagReferenceId { get; set; }

    public System.DateTime TimeStamp { get; set; }

    public int OperatorLoginId { get; set; }



    public virtual BagReference BagReference { get; set; }

    public virtual Invoice Invoice { get; set; }

    public virtual OperatorLogin OperatorLogin { get; set; }
}
}
