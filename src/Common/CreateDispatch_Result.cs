/*
 * Flat record of a dispatch: invoice id, bag seal text, creation time, operator and status id,
 * with no navigation properties.
 */
using System;

namespace Common {
    public class CreateDispatch_Result {
        public int DispatchId { get; set; }
        public int InvoiceId { get; set; }
        public string BagSeal { get; set; }
        public DateTime DateCreated { get; set; }
        public int OperatorLoginId { get; set; }
        public int DispatchStatusId { get; set; }
    }
}
