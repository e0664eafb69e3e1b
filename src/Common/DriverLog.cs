/*
 * Records one driver event: which action happened, for which customer, at which location, by which
 * operator login and at what time. Each id property pairs with a virtual navigation property to
 * the same row.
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
    
    public partial class DriverLog
    {
        public int DriverLogId { get; set; }
        public int LocationId { get; set; }
        public int CustomerId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public int DriverActionId { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual DriverAction DriverAction { get; set; }
        public virtual Location Location { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
    }
}
