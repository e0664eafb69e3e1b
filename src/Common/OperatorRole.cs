/*
 * Defines an operator role with a name and a CanLogin flag, and lists the operator logins that
 * hold that role.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
using System.Collections.Generic;

public partial class OperatorRole
{
    public OperatorRole()
    {

        // Starts empty so OperatorLogins is never null on a new role.
        this.OperatorLogins = new HashSet<OperatorLogin>();

    }


    public int OperatorRoleId { get; set; }

    public string RoleName { get; set; }

    public bool CanLogin { get; set; }



    public virtual ICollection<OperatorLogin> OperatorLogins { get; set; }

}
}
