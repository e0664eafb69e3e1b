/*
 * An operator account with a username, password, role, fingerprint bytes and shift text, linked to
 * its OperatorRole. Its collections gather the rows in the model that carry this operator's id:
 * dispatches, invoices with their items and bags, packages, bag references, customer inventories
 * and their audits, customers, workloads with their items and audits, and driver log entries. All
 * of these rows depend on the operator's id, so changing or removing an operator affects every one
 * of those tables.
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

public partial class OperatorLogin
{
    public OperatorLogin()
    {

        // Every collection starts as an empty HashSet so a new operator can take related rows at
        // once without null checks.
        this.Dispatches = new HashSet<Dispatch>();

        this.Invoices = new HashSet<Invoice>();

        this.Packages = new HashSet<Package>();

        this.BagReferences = new HashSet<BagReference>();

        this.CustomerInventories = new HashSet<CustomerInventory>();

        this.CustomerInventoryAudits = new HashSet<CustomerInventoryAudit>();

        this.Customers = new HashSet<Customer>();

        this.InvoiceBags = new HashSet<InvoiceBag>();

        this.InvoiceItems = new HashSet<InvoiceItem>();

        this.WorkloadItems = new HashSet<WorkloadItem>();

        this.WorkloadItemsAudits = new HashSet<WorkloadItemsAudit>();

        this.Workloads = new HashSet<Workload>();

        this.WorkloadsAudits = new HashSet<WorkloadsAudit>();

        this.DriverLogs = new HashSet<DriverLog>();

    }


    public int OperatorLoginId { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public int OperatorRoleId { get; set; }

    public byte[] Fingerprint { get; set; }

    /// <summary>
    /// The shift is free text; this class defines no fixed set of values for it.
    /// </summary>
    public string OperatorShift { get; set; }



    public virtual ICollection<Dispatch> Dispatches { get; set; }

    public virtual ICollection<Invoice> Invoices { get; set; }


    /// <summary>
    /// Pairs with OperatorRoleId, and the CanLogin flag lives on the role, not on the login.
    /// </summary>
    public virtual OperatorRole OperatorRole { get; set; }

    public virtual ICollection<Package> Packages { get; set; }

    public virtual ICollection<BagReference> BagReferences { get; set; }

    public virtual ICollection<CustomerInventory> CustomerInventories { get; set; }

    public virtual ICollection<CustomerInventoryAudit> CustomerInventoryAudits { get; set; }

    public virtual ICollection<Customer> Customers { get; set; }

    public virtual ICollection<InvoiceBag> InvoiceBags { get; set; }

    public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }

    public virtual ICollection<WorkloadItem> WorkloadItems { get; set; }

    public virtual ICollection<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }

    public virtual ICollection<Workload> Workloads { get; set; }

    public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }

    public virtual ICollection<DriverLog> DriverLogs { get; set; }
}
}
