/*
 * Declares an empty Functions class with no members or behavior.
 */
using System.Data.Entity;
using System.Web;
using System.Data.Entity.SqlServer;

using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;

namespace Common
{
    public class Functions
    {
    }
}
