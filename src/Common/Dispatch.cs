/*
 * Models one dispatch: a bag seal for an invoice, the operator who created it, a status and an
 * optional delivery id and date. The packages it holds are reached through DispatchPackage link
 * rows. Scalar id properties hold the keys, and virtual navigation properties hold the related
 * objects.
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
    
    public partial class Dispatch
    {
        public Dispatch()
        {
            // Starts as an empty set so packages can be linked to a new dispatch without a null
            // check.
            this.DispatchPackages = new HashSet<DispatchPackage>();
        }
    
        public int DispatchId { get; set; }
        public int InvoiceId { get; set; }
        public string BagSeal { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int OperatorLoginId { get; set; }
        public int DispatchStatusId { get; set; }
        public Nullable<int> DeliveryId { get; set; }
        public Nullable<System.DateTime> DateDelivered { get; set; }
    
        public virtual Invoice Invoice { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual DispatchStatu DispatchStatu { get; set; }
        public virtual ICollection<DispatchPackage> DispatchPackages { get; set; }
    }
}
