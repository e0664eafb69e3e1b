/*
 * Row shape of one item type in a customer's inventory, with its category, item type and size text
 * plus four wash costs.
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

public partial class GetCustomerInventory_Result
{

    public int InventoryItemTypeId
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
    /// All four cost columns are nullable ints, so a wash with no price comes back as null rather
    /// than zero and must be handled before summing.
    /// </summary>
    public Nullable<int> CostGeneralWash
    {

        get; set;

    }

    public Nullable<int> CostRepeatWash
    {

        get; set;

    }

    public Nullable<int> CostStainWash
    {

        get; set;

    }

	public Nullable<int> CostRewashWash
    {
        get; set;
    }

}
}
