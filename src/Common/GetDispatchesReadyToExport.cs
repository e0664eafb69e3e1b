/*
 * Row shape of a dispatch awaiting export: an optional delivery id and delivery date, a customer
 * id, and Dispatch and Reference as text. Callers must handle a null DeliveryId or DateDelivered.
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

public partial class GetDispatchesReadyToExport_Result
{

    public Nullable<int> DeliveryId
    {

        get; set;

    }

    public int CustomerId
    {

        get; set;

    }

    public Nullable<System.DateTime> DateDelivered
    {

        get; set;

    }

    public string Dispatch
    {

        get; set;

    }

    public string Reference
    {

        get; set;

    }

}
}
