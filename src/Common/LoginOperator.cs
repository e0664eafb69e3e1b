/*
 * Row shape of an operator login: id, username, password, role id and fingerprint bytes. Unlike
 * OperatorLogin, it has no OperatorShift and no navigation properties.
 */
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
public partial class LoginOperator_Result
{

    public int OperatorLoginId
    {

        get; set;

    }

    public string Username
    {

        get; set;

    }

    public string Password
    {

        get; set;

    }

    public int OperatorRoleId
    {

        get; set;

    }

    public byte[] Fingerprint
    {

        get; set;

    }

}
}
