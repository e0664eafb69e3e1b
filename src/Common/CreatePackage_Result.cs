/*
 * Flat record of a package: its invoice item, item count, creating operator and creation time.
 */
using System;

namespace Common
{
    public class CreatePackage_Result
    {
        public int PackageId { get; set; }
        public int InvoiceItemId { get; set; }
        public int ItemCount { get; set; }
        public int OperatorLoginId { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
