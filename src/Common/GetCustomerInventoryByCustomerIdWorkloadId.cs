/*
 * Row shape of one customer inventory line for a customer and workload: customer and inventory
 * ids, category, item type, size, a count and two integer priority values.
 */
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
public partial class GetCustomerInventoryByCustomerIdWorkloadId_Result
{

    public int CustomerId
    {

        get; set;

    }

    public int CustomerInventoryId
    {

        get; set;

    }

    public string Category
    {

        get; set;

    }

    public string ItemType
    {

        get; set;

    }

    public string Size
    {

        get; set;

    }

    /// <summary>
    /// The count arrives as text, so any arithmetic on it needs parsing first.
    /// </summary>
    public string Count
    {

        get; set;

    }

    public int TCOrderPriority
    {

        get; set;

    }

    public int TSOrderPriority
    {

        get; set;

    }

}
}
