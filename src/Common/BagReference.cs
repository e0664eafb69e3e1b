/*
 * Entity for a unique bag reference string, stamped with the operator and time, and linked to the
 * InvoiceBag rows that use it.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class BagReference
    {
        public BagReference()
        {
            // Created empty so invoice bags can be added without a null check.
            InvoiceBags = new HashSet<InvoiceBag>();
        }

        public int BagReferenceId { get; set; }
        public string UniqueReference { get; set; }
        public int OperatorLoginId { get; set; }
        public DateTime TimeStamp { get; set; }

        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<InvoiceBag> InvoiceBags { get; set; }
    }
}
