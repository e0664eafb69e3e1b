/*
 * Models an invoice raised for a customer's workload by an operator. It has a status and an
 * optional Printed flag, and its dispatches, bags and item lines hang off it. Each id property
 * pairs with a virtual navigation property to the same row.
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

public partial class Invoice
{
    public Invoice()
    {

        // The three child collections start empty so lines, bags and dispatches can be added to a
        // new invoice without null checks.
        this.Dispatches = new HashSet<Dispatch>();

        this.InvoiceBags = new HashSet<InvoiceBag>();

        this.InvoiceItems = new HashSet<InvoiceItem>();

    }


    public int InvoiceId { get; set; }

    public int CustomerId { get; set; }

    public int WorkloadId { get; set; }

    public System.DateTime DateCreated { get; set; }

    public int OperatorLoginId { get; set; }

    public int InvoiceStatusId { get; set; }

    /// <summary>
    /// Nullable, so test it with == true, because reading Value throws when it is null.
    /// </summary>
    public Nullable<bool> Printed { get; set; }



    public virtual ICollection<Dispatch> Dispatches { get; set; }

    public virtual InvoiceStatu InvoiceStatu { get; set; }

    public virtual OperatorLogin OperatorLogin { get; set; }

    public virtual Customer Customer { get; set; }

    public virtual ICollection<InvoiceBag> InvoiceBags { get; set; }

    public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }

    public virtual Workload Workload { get; set; }

}
}
