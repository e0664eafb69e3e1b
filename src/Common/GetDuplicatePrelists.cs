/*
 * Row shape that gives a reference and a name with a nullable DuplicateCount.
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

public partial class GetDuplicatePrelists_Result
{

    public string Reference
    {

        get; set;

    }

    public string Name
    {

        get; set;

    }

    public Nullable<int> DuplicateCount
    {

        get; set;

    }

}
}
