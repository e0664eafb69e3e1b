/*
 * Entity naming a billing profile, with a flag for including rewash on invoices, and the customers
 * that reference it.
 */
using System.Collections.Generic;

namespace Common
{
    public class BillingProfile
    {
        public BillingProfile()
        {
            // Starts empty so the set is never null on a new profile.
            Customers = new HashSet<Customer>();
        }

        public int BillingProfileId { get; set; }
        public string ProfileName { get; set; }
        public bool IncludeRewashInInvoice { get; set; }

        public virtual ICollection<Customer> Customers { get; set; }
    }
}
