/*
 * Log row of a login event: optional login id, time, IP address text, action id with details, and
 * the Action it points to.
 */
using System;

namespace Common
{
    public class CustomerLoginLog
    {
        public int CustomerLoginLogId { get; set; }
        /// <summary>
        /// Nullable, so an entry can exist with no login attached.
        /// </summary>
        public int? CustomerLoginId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string IPAddress { get; set; }
        public int ActionId { get; set; }
        public string ActionDetails { get; set; }

        public virtual Action Action { get; set; }
    }
}
