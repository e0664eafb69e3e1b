/*
 * Lookup row that gives the status text for a dispatch status id, with the dispatches in that
 * status reachable through Dispatches.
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
    
    public partial class DispatchStatu
    {
        public DispatchStatu()
        {
            // Starts empty so Dispatches is never null on a newly built status.
            this.Dispatches = new HashSet<Dispatch>();
        }
    
        public int DispatchStatusId { get; set; }
        public string Status { get; set; }
    
        public virtual ICollection<Dispatch> Dispatches { get; set; }
    }
}
