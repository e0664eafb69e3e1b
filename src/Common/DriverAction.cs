/*
 * Lookup row that names a driver action by id, with every log entry recorded for that action
 * collected in DriverLogs.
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
    
    public partial class DriverAction
    {
        public DriverAction()
        {
            // Starts empty so log entries can be attached to a new action without a null check.
            this.DriverLogs = new HashSet<DriverLog>();
        }
    
        public int DriverActionId { get; set; }
        public string Action { get; set; }
    
        public virtual ICollection<DriverLog> DriverLogs { get; set; }
    }
}
