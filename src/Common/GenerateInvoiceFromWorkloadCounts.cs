/*
 * Row shape of the invoice built from a workload's counts: invoice, customer and workload ids,
 * creation time, operator and status. Every property is non-nullable, so a NULL in any of these
 * columns makes materialization throw.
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

public partial class GenerateInvoiceFromWorkloadCounts_Result
{

    public int InvoiceId
    {

        get; set;

    }

    public int CustomerId
    {

        get; set;

    }

    public int WorkloadId
    {

        get; set;

    }

    public System.DateTime DateCreated
    {

        get; set;

    }

    public int OperatorLoginId
    {

        get; set;

    }

    public int InvoiceStatusId
    {

        get; set;

    }

}
}
