/*
 * Row shape of a customer login lookup: login id, GUID, customer id, email, password, and active
 * and locked-out flags. Its properties match GetCustomerLoginFromGuid_Result exactly, but the two
 * are separate types.
 */
using System;
using System.Data.Entity;
using System.Runtime.InteropServices;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
using System;

public partial class LoginCustomer_Result
{

    public int CustomerLoginId
    {

        get; set;

    }

    public System.Guid GUID
    {

        get; set;

    }

    public int CustomerId
    {

        get; set;

    }

    public string EmailAddress
    {

        get; set;

    }

    public string Password
    {

        get; set;

    }

    public bool IsActive
    {

        get; set;

    }

    public bool IsLockedOut
    {

        get; set;

    }

}
}
