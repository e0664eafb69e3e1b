/*
 * Defines the entity and row classes the data layer fills from the database. They are plain
 * property bags with no behaviour. Workload is the hub: it holds foreign-key ids, virtual
 * navigation properties to its customer, login, status and type, and collections of its bags,
 * invoices, items and audit rows. WorkloadItem, WorkloadItemsAudit, WorkloadsAudit, WorkloadStatus
 * and WorkloadType link back to it through matching ids and navigation properties. The remaining
 * classes carry only scalar properties, so they stand alone as flat result rows with no navigation
 * between them.
 */
using System;
using System.Collections.Generic;
namespace Common
{
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// One counted line within a workload: ItemCount units of the inventory entry named by
    /// CustomerInventoryId, attached to its workload through WorkloadId and stamped with the
    /// customer login and operator login involved.
    /// </summary>
    public class WorkloadItem
    {
        public int WorkloadItemId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an instance built in code holds DateTime.MinValue until it
        /// is assigned.
        /// </summary>
        public System.DateTime TimeStamp { get; set; }
    
        /// <summary>
        /// Virtual so that Entity Framework can substitute proxy types that load these on first
        /// access. Each one pairs with the id property of the same target above, such as
        /// CustomerInventory with CustomerInventoryId, and the two should agree when both are set.
        /// </summary>
        public virtual CustomerInventory CustomerInventory { get; set; }
        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual Workload Workload { get; set; }
    }
    
    /// <summary>
    /// Carries the same fields as WorkloadItem under its own key, WorkloadItemAuditId. It has no
    /// WorkloadItemId, so a row ties to a workload and an inventory entry but not to one particular
    /// item row.
    /// </summary>
    public class WorkloadItemsAudit
    {
        public int WorkloadItemAuditId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
    
        public virtual CustomerInventory CustomerInventory { get; set; }
        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual Workload Workload { get; set; }
    }
    
    /// <summary>
    /// The central record other classes hang off: one customer's batch, with its creator, operator,
    /// status, type, reference and optional bag total.
    /// </summary>
    public class Workload
    {
        /// <summary>
        /// Starts every collection as an empty HashSet so code can Add bags, invoices or items to a
        /// new, unsaved workload without a null check. HashSet also means adding the same instance
        /// twice keeps only one entry.
        /// </summary>
        public Workload()
        {
            this.CustomerWorkloadBags = new HashSet<CustomerWorkloadBag>();
            this.Invoices = new HashSet<Invoice>();
            this.WorkloadItems = new HashSet<WorkloadItem>();
            this.WorkloadItemsAudits = new HashSet<WorkloadItemsAudit>();
        }
    
        public int WorkloadId { get; set; }
        public int CustomerId { get; set; }
        public int CustomerLoginId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int WorkloadStatusId { get; set; }
        public int OperatorLoginId { get; set; }
        public int WorkloadTypeId { get; set; }
        public string Reference { get; set; }
        /// <summary>
        /// Unlike OperatorLoginId, this id has no navigation property in the class, so the linked
        /// operator can only be reached by looking the id up.
        /// </summary>
        public int OperatorAuthoriseId { get; set; }
        /// <summary>
        /// Nullable, unlike the int ids above: null means no bag total has been recorded, which is
        /// distinct from a total of zero.
        /// </summary>
        public Nullable<int> TotalBags { get; set; }
    
        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual Customer Customer { get; set; }
        /// <summary>
        /// The reverse ends of the WorkloadId links held by those classes; in a loaded graph, a
        /// WorkloadItem whose WorkloadId equals this WorkloadId belongs in WorkloadItems.
        /// </summary>
        public virtual ICollection<CustomerWorkloadBag> CustomerWorkloadBags { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<WorkloadItem> WorkloadItems { get; set; }
        public virtual ICollection<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }
        /// <summary>
        /// The status row selected by WorkloadStatusId.
        /// </summary>
        public virtual WorkloadStatus WorkloadStatu { get; set; }
        public virtual WorkloadType WorkloadType { get; set; }
    }
    
    /// <summary>
    /// Mirrors Workload's customer, login, status and type fields under its own key,
    /// WorkloadAuditId. It leaves out Reference, OperatorAuthoriseId and TotalBags, and it has no
    /// WorkloadId, so a row is not linked back to a specific workload by this class.
    /// </summary>
    public class WorkloadsAudit
    {
        public int WorkloadAuditId { get; set; }
        public int CustomerId { get; set; }
        public int CustomerLoginId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int WorkloadStatusId { get; set; }
        public int OperatorLoginId { get; set; }
        public int WorkloadTypeId { get; set; }
    
        public virtual CustomerLogin CustomerLogin { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual WorkloadStatus WorkloadStatu { get; set; }
        public virtual WorkloadType WorkloadType { get; set; }
    }
    
    /// <summary>
    /// Lookup row whose WorkloadStatusId is referenced by both Workload and WorkloadsAudit; Status
    /// holds its text.
    /// </summary>
    public class WorkloadStatus
    {
        /// <summary>
        /// Same empty-collection start as Workload, so the reverse collections are never null on a
        /// new instance.
        /// </summary>
        public WorkloadStatus()
        {
            this.Workloads = new HashSet<Workload>();
            this.WorkloadsAudits = new HashSet<WorkloadsAudit>();
        }
    
        public int WorkloadStatusId { get; set; }
        public string Status { get; set; }
    
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
    }
    
    /// <summary>
    /// Lookup row referenced by WorkloadTypeId on Workload and WorkloadsAudit.
    /// </summary>
    public class WorkloadType
    {
        public WorkloadType()
        {
            this.Workloads = new HashSet<Workload>();
            this.WorkloadsAudits = new HashSet<WorkloadsAudit>();
        }
    
        public int WorkloadTypeId { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// A per-type boolean that is false on a new instance until it is set.
        /// </summary>
        public bool CanStartCycle { get; set; }
    
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
    }
    
    /// <summary>
    /// Wraps a single double; as binary floating point, a rate such as 0.15 is stored only
    /// approximately, so money arithmetic on it carries rounding.
    /// </summary>
    public class VAT
    {
        public double VAT1 { get; set; }
    }
    
    /// <summary>
    /// Same scalar fields as WorkloadItem but without navigation properties, so nothing related
    /// loads from a row of this class.
    /// </summary>
    public class vwClosedCustomerWorkload
    {
        public int WorkloadItemId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
    }
    
    public class vwCustomerBagsReadyToDispatch
    {
        public int DispatchId { get; set; }
        public string BagSeal { get; set; }
        /// <summary>
        /// Nullable count, so a row can carry no package count at all rather than zero.
        /// </summary>
        public Nullable<int> DispatchPackagesCount { get; set; }
        public int CustomerId { get; set; }
        public string Name { get; set; }
        public int WorkloadId { get; set; }
    }
    
    public class vwCustomerBagsWaitingCounting
    {
        public int CustomerId { get; set; }
        public string Name { get; set; }
        public Nullable<int> BagCount { get; set; }
    }
    
    /// <summary>
    /// Identical in shape to vwCustomerInventoryForWorkload below; the two classes are separate
    /// types, so a value of one cannot be assigned to the other without copying.
    /// </summary>
    public class vwCustomerInventory
    {
        public int CustomerId { get; set; }
        public int CustomerInventoryId { get; set; }
        public string Category { get; set; }
        public string ItemType { get; set; }
        public string Size { get; set; }
        public int TCOrderPriority { get; set; }
        public int TSOrderPriority { get; set; }
    }
    
    public class vwCustomerInventoryForWorkload
    {
        public int CustomerId { get; set; }
        public int CustomerInventoryId { get; set; }
        public string Category { get; set; }
        public string ItemType { get; set; }
        public string Size { get; set; }
        public int TCOrderPriority { get; set; }
        public int TSOrderPriority { get; set; }
    }
    
    /// <summary>
    /// Each cost may be null on its own. In C#, adding int? values yields null if either side is
    /// null, so for example CostGeneralWash null plus 5 gives null, not 5, unless nulls are
    /// coalesced first.
    /// </summary>
    public class vwCustomerInventoryWorkload
    {
        public int WorkloadId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public Nullable<int> CostGeneralWash { get; set; }
        public Nullable<int> CostRepeatWash { get; set; }
        public Nullable<int> CostStainWash { get; set; }
        public int ItemCount { get; set; }
    }
    
    public class vwDeliveryNoteCategoriesByBagSeal
    {
        public int InvoiceId { get; set; }
        public string BagSeal { get; set; }
        public string Categories { get; set; }
        public int DispatchId { get; set; }
    }
    
    /// <summary>
    /// Differs from vwDeliveryNoteCategoriesByBagSeal by adding a nullable DeliveryId and a
    /// WorkloadId.
    /// </summary>
    public class vwDeliveryNoteCategoriesByBagSeal2
    {
        public int DispatchId { get; set; }
        public int InvoiceId { get; set; }
        public string BagSeal { get; set; }
        public string Categories { get; set; }
        /// <summary>
        /// WorkloadId is a string here, while it is an int in the other classes. Matching it
        /// against an int WorkloadId needs an explicit conversion.
        /// </summary>
        public string WorkloadId { get; set; }
        public Nullable<int> DeliveryId { get; set; }
    }
    
    public class vwDispatchBagPackageContent
    {
        public int DispatchId { get; set; }
        public int PackageId { get; set; }
        /// <summary>
        /// A nullable long, wider than the int ids elsewhere.
        /// </summary>
        public Nullable<long> BagNumber { get; set; }
        public string ItemType { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// An int next to the Category text, giving a numeric key to order rows on;
        /// Size_OrderPriority does the same for Size.
        /// </summary>
        public int Category_OrderPriority { get; set; }
        public string Size { get; set; }
        public int Size_OrderPriority { get; set; }
        /// <summary>
        /// Both counts are nullable, so totals over these rows must decide how to treat a missing
        /// count.
        /// </summary>
        public Nullable<int> ItemCount { get; set; }
        public Nullable<int> ItemCountStain { get; set; }
    }
    
    public class vwDispatchesOutForDelivery
    {
        public int InvoiceId { get; set; }
    }
    
    /// <summary>
    /// DeliveryId and DateDelivered are both nullable, so a row can exist with neither set.
    /// </summary>
    public class vwDispatchesReadyToPrint
    {
        public Nullable<int> DeliveryId { get; set; }
        public int CustomerId { get; set; }
        public int WorkloadId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public string Dispatch { get; set; }
        public Nullable<System.DateTime> DateDelivered { get; set; }
    }
    
    public class vwExcelDataDump
    {
        public Nullable<System.DateTime> Date { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string ItemType { get; set; }
        public string Size { get; set; }
        public int ItemCount { get; set; }
    }
    
    public class vwInventoryItem
    {
        public int InventoryItemTypeId { get; set; }
        public string ItemType { get; set; }
        public string Category { get; set; }
        public string Size { get; set; }
        public int Categories_OrderPriority { get; set; }
        public int Size_OrderPriority { get; set; }
    }
    
    public class vwInventoryItemType
    {
        public string Category { get; set; }
        public string ItemType { get; set; }
    }
    
    public class vwInvoiceBagSealCategory
    {
        public int InvoiceId { get; set; }
        public string BagSeal { get; set; }
        public string Category { get; set; }
        public int DispatchId { get; set; }
        public Nullable<int> DeliveryId { get; set; }
    }
    
    /// <summary>
    /// Same layout as vwInvoiceCountsRecon except that this class carries a nullable
    /// InvoiceBadCount where that one carries a required InvoiceItemCount.
    /// </summary>
    public class vwInvoiceCountsCondemned
    {
        public int InvoiceId { get; set; }
        public int WorkloadId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public string ItemType { get; set; }
        public string Category { get; set; }
        public string Size { get; set; }
        public Nullable<int> InvoiceBadCount { get; set; }
        public Nullable<int> CustomerItemCount { get; set; }
        public Nullable<int> Cost { get; set; }
        public Nullable<int> CostGeneralWash { get; set; }
        public Nullable<int> CostRepeatWash { get; set; }
        public Nullable<int> CostStainWash { get; set; }
        public int Categories_OrderPriority { get; set; }
        public int Size_OrderPriority { get; set; }
    }
    
    public class vwInvoiceCountsRecon
    {
        public int InvoiceId { get; set; }
        public int WorkloadId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public string ItemType { get; set; }
        public string Category { get; set; }
        public string Size { get; set; }
        public int InvoiceItemCount { get; set; }
        public Nullable<int> CustomerItemCount { get; set; }
        public Nullable<int> Cost { get; set; }
        public Nullable<int> CostGeneralWash { get; set; }
        public Nullable<int> CostRepeatWash { get; set; }
        public Nullable<int> CostStainWash { get; set; }
        public int Categories_OrderPriority { get; set; }
        public int Size_OrderPriority { get; set; }
    }
    
    public class vwInvoiceItemCount
    {
        public int InvoiceId { get; set; }
        public Nullable<int> ItemCount { get; set; }
        public string Name { get; set; }
        public int WorkloadId { get; set; }
        public System.DateTime DateCreated { get; set; }
    }
    
    /// <summary>
    /// Id is nullable here, whereas vwInvoicesReadyToPrint2 has a required Id plus the Invoice and
    /// Printed fields.
    /// </summary>
    public class vwInvoicesReadyToPrint
    {
        public Nullable<int> Id { get; set; }
        public int CustomerId { get; set; }
        public int WorkloadId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int OperatorLoginId { get; set; }
        public int InvoiceStatusId { get; set; }
        public int InvoiceId { get; set; }
        public string InvoiceType { get; set; }
    }
    
    public class vwInvoicesReadyToPrint2
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public int WorkloadId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int OperatorLoginId { get; set; }
        public int InvoiceStatusId { get; set; }
        public string InvoiceType { get; set; }
        public int InvoiceId { get; set; }
        public string Invoice { get; set; }
        public bool Printed { get; set; }
    }
    
    /// <summary>
    /// Same fields as vwClosedCustomerWorkload; only the type differs.
    /// </summary>
    public class vwOpenCustomerWorkload
    {
        public int WorkloadItemId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
    }
    
    public class vwPackageContent
    {
        public int PackageId { get; set; }
        public int InvoiceId { get; set; }
        public int WorkloadId { get; set; }
        public string Description { get; set; }
    }
    
    public class vwPackagesReadyForDispatch
    {
        public int PackageId { get; set; }
        public int InvoiceItemId { get; set; }
        public int ItemCount { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime DateCreated { get; set; }
    }
    
    public class vwWorkloadCategoryTypeCount
    {
        public int WorkloadId { get; set; }
        public string Category { get; set; }
        public string ItemType { get; set; }
        public Nullable<int> ItemCount { get; set; }
    }
    
    public class vwWorkloadStatusReport
    {
        public int WorkloadStatusId { get; set; }
        public string Status { get; set; }
        public Nullable<int> Customers { get; set; }
        public Nullable<int> TotalItems { get; set; }
    }
    
    public class vwWorkloadStatusReportWithCount
    {
        public int WorkloadStatusId { get; set; }
        public string Status { get; set; }
        public Nullable<int> Customers { get; set; }
        public Nullable<int> Bags { get; set; }
        public Nullable<int> Items { get; set; }
    }
    
    /// <summary>
    /// One name/value pair; Settings reads and writes these rows by SettingName.
    /// </summary>
    public class Setting
    {
        public int SettingId { get; set; }
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
    }
    
    public class sysdiagram
    {
        public string name { get; set; }
        public int principal_id { get; set; }
        public int diagram_id { get; set; }
        public Nullable<int> version { get; set; }
        /// <summary>
        /// Held as raw bytes; nothing in these classes interprets them.
        /// </summary>
        public byte[] definition { get; set; }
    }
    
    public class rptBagReconDeliveries_Result
    {
        /// <summary>
        /// DateDelivered and DeliveryId are nullable, while TotalBags is a required int, unlike the
        /// nullable Workload.TotalBags.
        /// </summary>
        public Nullable<System.DateTime> DateDelivered { get; set; }
        public string Reference { get; set; }
        public Nullable<int> DeliveryId { get; set; }
        public int TotalBags { get; set; }
    }
    
    public class rptBagReconPickups_Result
    {
        public System.DateTime DateCreated { get; set; }
        /// <summary>
        /// Spelled in lower case here, unlike Reference in rptBagReconDeliveries_Result, so code
        /// handling both types must use each one's own name.
        /// </summary>
        public string reference { get; set; }
        public int TotalBags { get; set; }
    }
    
    public class rptOutstandingOrders_Items_Result
    {
        /// <summary>
        /// CustomerId is a string in this class, though an int elsewhere.
        /// </summary>
        public string CustomerId { get; set; }
        public string Pre_List_Number { get; set; }
        public string Item_Description { get; set; }
        public string Size { get; set; }
        public int Customer_Count { get; set; }
        public Nullable<int> Laundry_Count { get; set; }
        public int Clean_Delivery { get; set; }
        public int Stain_Delivery { get; set; }
        public int Returned_Undone { get; set; }
        public int Outstanding_Items { get; set; }
    }
    
    /// <summary>
    /// Same five fields as UpdateOperatorLogin_Result, with the fingerprint carried as a byte
    /// array.
    /// </summary>
    public class SaveFingerprint_Result
    {
        public int OperatorLoginId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int OperatorRoleId { get; set; }
        public byte[] Fingerprint { get; set; }
    }
    
    public class UpdateCustomerInventory_Result
    {
        public int CustomerInventoryId { get; set; }
        public int CustomerId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public Nullable<int> CostGeneralWash { get; set; }
        public Nullable<int> CostRepeatWash { get; set; }
        public Nullable<int> CostStainWash { get; set; }
    }
    
    public class UpdateCustomerLogin_Result
    {
        public int CustomerLoginId { get; set; }
        public System.Guid GUID { get; set; }
        public int CustomerId { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
        public bool IsLockedOut { get; set; }
    }
    
    public class UpdateCustomerWorkloadBag_Result
    {
        public int WorkloadBagId { get; set; }
        public int WorkloadId { get; set; }
        public string UniqueReference { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public int CustomerLoginId { get; set; }
        public Nullable<System.DateTime> TimeReceived { get; set; }
        public int OperatorLoginId { get; set; }
    }
    
    public class UpdateDeliveryId_Result
    {
        public Nullable<int> CustomerId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public string Category { get; set; }
        public string Size { get; set; }
        public string ItemType { get; set; }
        public Nullable<int> ItemCount { get; set; }
        public Nullable<int> BadCount { get; set; }
        public int Category_OrderPriority { get; set; }
        public int Size_OrderPriority { get; set; }
        public Nullable<int> Cost { get; set; }
    }
    
    public class UpdateDispatchDelivery_Result
    {
        /// <summary>
        /// A single unnamed int column.
        /// </summary>
        public int Column1 { get; set; }
    }
    
    /// <summary>
    /// Identical to UpdateInvoiceItemCount_Result apart from the extra nullable BadCount.
    /// </summary>
    public class UpdateInvoiceItemBadCount_Result
    {
        public int InvoiceItemId { get; set; }
        public int InvoiceId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int ItemCount { get; set; }
        public Nullable<int> Cost { get; set; }
        public int OperatorLoginId { get; set; }
        public Nullable<int> BadCount { get; set; }
    }
    
    public class UpdateInvoiceItemCount_Result
    {
        public int InvoiceItemId { get; set; }
        public int InvoiceId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int ItemCount { get; set; }
        public Nullable<int> Cost { get; set; }
        public int OperatorLoginId { get; set; }
    }
    
    public class UpdateOperatorLogin_Result
    {
        public int OperatorLoginId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int OperatorRoleId { get; set; }
        public byte[] Fingerprint { get; set; }
    }
    
    /// <summary>
    /// Same fields as WorkloadItem, without navigation properties.
    /// </summary>
    public class UpdateWorkloadItem_Result
    {
        public int WorkloadItemId { get; set; }
        public int WorkloadId { get; set; }
        public int CustomerInventoryId { get; set; }
        public int ItemCount { get; set; }
        public int CustomerLoginId { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
    }
    
    public class WorkloadInventory_Result
    {
        public string Category { get; set; }
        public string Size { get; set; }
        public string ItemType { get; set; }
        public int ItemCount { get; set; }
        public int Category_OrderPriority { get; set; }
        public int Size_OrderPriority { get; set; }
        public Nullable<int> Cost { get; set; }
        public Nullable<int> CustomerId { get; set; }
        public int InventoryItemTypeId { get; set; }
        /// <summary>
        /// A required int here, whereas BadCount is nullable in UpdateDeliveryId_Result and
        /// UpdateInvoiceItemBadCount_Result, so copying from those needs a null default.
        /// </summary>
        public int BadCount { get; set; }
    }
}
