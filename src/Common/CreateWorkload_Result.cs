/*
 * Flat record of a workload linking customer, customer login and operator, with creation time,
 * status id and type id; no navigation properties.
 */
using System;

namespace Common {
    public class CreateWorkload_Result {
        public int WorkloadId { get; set; }
        public int CustomerId { get; set; }
        public int CustomerLoginId { get; set; }
        public DateTime DateCreated { get; set; }
        public int WorkloadStatusId { get; set; }
        public int OperatorLoginId { get; set; }
        public int WorkloadTypeId { get; set; }
    }
}
