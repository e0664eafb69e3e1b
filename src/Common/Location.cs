/*
 * A place with an address, latitude and longitude stored as doubles, and the driver log entries
 * recorded there.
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

public partial class Location
{
    public Location()
    {

        // Starts empty so log entries can be added at once.
        this.DriverLogs = new HashSet<DriverLog>();

    }


    public int LocationId { get; set; }

    public string Address { get; set; }

    public double Lat { get; set; }

    public double Lng { get; set; }



    public virtual ICollection<DriverLog> DriverLogs { get; set; }

}
}
