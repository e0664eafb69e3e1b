/*
 * Row shape that links a dispatch and an invoice to a bag seal. Categories and WorkloadId both
 * arrive as text rather than as numbers or lists.
 */
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
public partial class GetDeliveryNoteCategoriesByBagSeal_Result
{

    public int DispatchId
    {

        get; set;

    }

    public int InvoiceId
    {

        get; set;

    }

    public string BagSeal
    {

        get; set;

    }

    public string Categories
    {

        get; set;

    }

    public string WorkloadId
    {
        get; set;
    }



}
}
