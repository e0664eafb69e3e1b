/*
 * Link row joining one Dispatch to one Package. DispatchItemId identifies the link itself, and
 * each foreign id pairs with its navigation object.
 */
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
    public partial class DispatchPackage
    {
        public int DispatchItemId { get; set; }
        public int DispatchId { get; set; }
        public int PackageId { get; set; }
    
        public virtual Dispatch Dispatch { get; set; }
        public virtual Package Package { get; set; }
    }
}
