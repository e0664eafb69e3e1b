/*
 * Entity pairing an action id and its text with the CustomerLoginLog rows whose ActionId points at
 * it.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class Action
    {
        public Action()
        {
            // Starts empty so a new Action's collection is never null.
            CustomerLoginLogs = new HashSet<CustomerLoginLog>();
        }

        public int ActionId { get; set; }
        public string ActionDetails { get; set; }

        public virtual ICollection<CustomerLoginLog> CustomerLoginLogs { get; set; }
    }
}
