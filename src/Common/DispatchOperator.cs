/*
 * Pairs a DeliveryId with an operator login, a device name, a PosPrinter name and a last-edit
 * time. It has no navigation properties, so related rows need separate lookups.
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
    
    public partial class DispatchOperator
    {
        public int DeliveryId { get; set; }
        public int OperatorLoginId { get; set; }
        public string DeviceName { get; set; }
        public string PosPrinter { get; set; }
        public System.DateTime LastEdit { get; set; }
    }
}
