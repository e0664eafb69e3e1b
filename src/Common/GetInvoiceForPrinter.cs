/*
 * Row shape of one invoice line for printing: category, item type, size, a required item count and
 * an optional cost. An unpriced line comes back with Cost as null.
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

public partial class GetInvoiceForPrinter_Result
{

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

    public int ItemCount
    {

        get; set;

    }

    public Nullable<int> Cost
    {
        get; set;
    }

}
}
