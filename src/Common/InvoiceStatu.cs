/*
 * Lookup row that gives the status text for an invoice status id and lists the invoices in that
 * status.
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

public partial class InvoiceStatu
{
    public InvoiceStatu()
    {

        // Starts empty so Invoices is never null on a new status.
        this.Invoices = new HashSet<Invoice>();

    }


    public int InvoiceStatusId { get; set; }

    public string Status { get; set; }



    public virtual ICollection<Invoice> Invoices { get; set; }
}
}
