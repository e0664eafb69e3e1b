/*
 * Entity for a customer's login account: a numeric id and a Guid, the customer it belongs to,
 * email, password text and active and locked-out flags, plus the bags, workloads, workload items
 * and audit rows tied to it. The constructor gives every collection an empty HashSet so none
 * starts null.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class CustomerLogin
    {
        public CustomerLogin()
        {
            // Sets start empty so a new login can record bags and workloads at once.
            CustomerWorkloadBags = new HashSet<CustomerWorkloadBag>();
            WorkloadItems = new HashSet<WorkloadItem>();
            WorkloadItemsAudits = new HashSet<WorkloadItemsAudit>();
            Workloads = new HashSet<Workload>();
            WorkloadsAudits = new HashSet<WorkloadsAudit>();
        }

        public int CustomerLoginId { get; set; }
        public Guid GUID { get; set; }
        public int CustomerId { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Two separate flags with nothing here tying them, so a login can be both active and
        /// locked out.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsLockedOut { get; set; }

        public virtual Customer Customer { get; set; }
        public virtual ICollection<CustomerWorkloadBag> CustomerWorkloadBags { get; set; }
        public virtual ICollection<WorkloadItem> WorkloadItems { get; set; }
        public virtual ICollection<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
    }
}
