/*
 * Plain record with the same scalar fields as CustomerWorkloadBag but no navigation properties;
 * each property is a settable value with no logic.
 */
using System;

namespace Common {
    public class AcceptCustomerBag_Result {
        public int WorkloadBagId { get; set; }
        public int WorkloadId { get; set; }
        public string UniqueReference { get; set; }
        public DateTime TimeStamp { get; set; }
        public int CustomerLoginId { get; set; }
        public DateTime TimeReceived { get; set; }
        public int OperatorLoginId { get; set; }
    }
}
