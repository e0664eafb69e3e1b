/*
 * Row shape of one item type in a dispatch: customer, item type id, category, size, type, count,
 * two priorities and cost. ItemCount is a required int here, so a NULL count makes materialization
 * throw. The row also lacks the bad and condemned counts that the delivery row has.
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

public partial class GetWorkloadInventoryForDispatch_Result
{

    public Nullable<int> CustomerId
    {

        get; set;

    }

    public int InventoryItemTypeId
    {

        get; set;

    }

    public string Category
    {

        get; set;

    }

    public string Size
    {

        get; set;

    }

    public string ItemType
    {

        get; set;

    }

    public int ItemCount
    {

        get; set;

    }

    public int Category_OrderPriority
    {

        get; set;

    }

    public int Size_OrderPriority
    {

        get; set;

    }

    public Nullable<int> Cost
    {

        get; set;

    }

}
}
