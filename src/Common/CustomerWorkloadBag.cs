/*
 * Entity for one bag in a workload: its unique reference, creation and receipt times, the customer
 * login and operator ids, and navigation to the login and workload.
 */
using System;

namespace Common
{
    public class CustomerWorkloadBag
    {
        public int WorkloadBagId { get; set; }
        public int WorkloadId { get; set; }
        public string UniqueReference { get; set; }
        public DateTime TimeStamp { get; set; }
        public int CustomerLoginId { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so a bag not yet received still holds a value, DateTime.MinValue
        /// unless set.
        /// </summary>
        public DateTime TimeReceived { get; set; }
        public int OperatorLoginId { get; set; }

        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual Workload Workload { get; set; }
    }
}
