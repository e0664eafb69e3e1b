/*
 * Customer entity holding contact, address, tax, pricing and print settings, a billing profile and
 * the operator linked to it, plus collections of its inventory, logins, invoices, workloads, audit
 * rows and driver logs. Scalar ids such as BillingProfileId and OperatorLoginId sit beside
 * matching navigation properties. The constructor fills every collection with an empty HashSet, so
 * lists on a new customer start non-null.
 */
using System.Collections.Generic;

namespace Common
{
    public class Customer
    {
        public Customer()
        {
            // Each set starts empty, so code can add to or enumerate it on a new Customer without
            // a null check; the properties stay settable and may be replaced.
            CustomerInventories = new HashSet<CustomerInventory>();
            CustomerInventoryAudits = new HashSet<CustomerInventoryAudit>();
            CustomerLogins = new HashSet<CustomerLogin>();
            InventoryItems = new HashSet<InventoryItem>();
            Invoices = new HashSet<Invoice>();
            Workloads = new HashSet<Workload>();
            WorkloadsAudits = new HashSet<WorkloadsAudit>();
            DriverLogs = new HashSet<DriverLog>();
        }

        public int CustomerId { get; set; }
        public string Name { get; set; }
        public int BillingProfileId { get; set; }
        public int OperatorLoginId { get; set; }
        public string EmailAddress { get; set; }
        public string ContactName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressCity { get; set; }
        public string AddressPostCode { get; set; }
        public string VATNumber { get; set; }
        public string PastelCode { get; set; }
        /// <summary>
        /// Both are doubles with no range check here, so any value, including negatives, can be
        /// stored.
        /// </summary>
        public double StainExpressPercentage { get; set; }
        public double PriceIncreasePercentage { get; set; }
        /// <summary>
        /// Extra addresses beside EmailAddress; as plain strings, any of the three may be null.
        /// </summary>
        public string EmailAddress2 { get; set; }
        public string EmailAddress3 { get; set; }
        /// <summary>
        /// A plain bool, so it is false on a new Customer until set.
        /// </summary>
        public bool DoublePrintBagLabel { get; set; }

        /// <summary>
        /// Virtual navigation properties can be overridden by a subclass such as a lazy-loading
        /// proxy.
        /// </summary>
        public virtual BillingProfile BillingProfile { get; set; }
        public virtual ICollection<CustomerInventory> CustomerInventories { get; set; }
        public virtual ICollection<CustomerInventoryAudit> CustomerInventoryAudits { get; set; }
        public virtual ICollection<CustomerLogin> CustomerLogins { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<InventoryItem> InventoryItems { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
        public virtual ICollection<DriverLog> DriverLogs { get; set; }
    }
}
