-- The schema of DataModel on SQLite: tables, views and lookup rows (ids are fixed; code and procedures rely on them).
CREATE TABLE DriverAction (DriverActionId INTEGER PRIMARY KEY AUTOINCREMENT, Action nvarchar);
CREATE TABLE DriverLog (DriverLogId INTEGER PRIMARY KEY AUTOINCREMENT, LocationId int NOT NULL REFERENCES Location, CustomerId int NOT NULL REFERENCES Customer, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, TimeStamp datetime NOT NULL, DriverActionId int NOT NULL REFERENCES DriverAction);
CREATE TABLE Setting (SettingId INTEGER PRIMARY KEY AUTOINCREMENT, SettingName nvarchar, SettingValue nvarchar);
CREATE TABLE Dispatch (DispatchId INTEGER PRIMARY KEY AUTOINCREMENT, InvoiceId int NOT NULL REFERENCES Invoice, BagSeal nvarchar, DateCreated datetime NOT NULL, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, DispatchStatusId int NOT NULL REFERENCES DispatchStatus, DeliveryId int, DateDelivered datetime);
CREATE TABLE Invoice (InvoiceId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerId int NOT NULL REFERENCES Customer, WorkloadId int NOT NULL REFERENCES Workload, DateCreated datetime NOT NULL, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, InvoiceStatusId int NOT NULL REFERENCES InvoiceStatus, Printed bit);
CREATE TABLE InvoiceStatus (InvoiceStatusId INTEGER PRIMARY KEY AUTOINCREMENT, Status nvarchar);
CREATE TABLE Location (LocationId INTEGER PRIMARY KEY AUTOINCREMENT, Address nvarchar, Lat real NOT NULL, Lng real NOT NULL);
CREATE TABLE OperatorLogin (OperatorLoginId INTEGER PRIMARY KEY AUTOINCREMENT, Username nvarchar, Password nvarchar, OperatorRoleId int NOT NULL REFERENCES OperatorRole, Fingerprint blob, OperatorShift nvarchar);
CREATE TABLE OperatorRole (OperatorRoleId INTEGER PRIMARY KEY AUTOINCREMENT, RoleName nvarchar, CanLogin bit NOT NULL);
CREATE TABLE Package (PackageId INTEGER PRIMARY KEY AUTOINCREMENT, InvoiceItemId int NOT NULL REFERENCES InvoiceItem, ItemCount int NOT NULL, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, DateCreated datetime NOT NULL, ItemCountStain int);
CREATE TABLE Action (ActionId INTEGER PRIMARY KEY AUTOINCREMENT, ActionDetails nvarchar);
CREATE TABLE BagReference (BagReferenceId INTEGER PRIMARY KEY AUTOINCREMENT, UniqueReference nvarchar, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, TimeStamp datetime NOT NULL);
CREATE TABLE BillingProfile (BillingProfileId INTEGER PRIMARY KEY AUTOINCREMENT, ProfileName nvarchar, IncludeRewashInInvoice bit NOT NULL);
CREATE TABLE CustomerInventory (CustomerInventoryId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerId int NOT NULL REFERENCES Customer, InventoryItemTypeId int NOT NULL REFERENCES InventoryItemType, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, TimeStamp datetime NOT NULL, CostGeneralWash int, CostRepeatWash int, CostStainWash int, CostRewashWash int, UNIQUE (CustomerId, InventoryItemTypeId));
CREATE TABLE CustomerInventoryAudit (CustomerInventoryAuditId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerId int NOT NULL REFERENCES Customer, InventoryItemTypeId int NOT NULL REFERENCES InventoryItemType, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, TimeStamp datetime NOT NULL, CostGeneralWash int, CostRepeatWash int, CostStainWash int);
CREATE TABLE CustomerLoginLog (CustomerLoginLogId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerLoginId int, TimeStamp datetime NOT NULL, IPAddress nvarchar, ActionId int NOT NULL REFERENCES Action, ActionDetails nvarchar);
CREATE TABLE CustomerLogin (CustomerLoginId INTEGER PRIMARY KEY AUTOINCREMENT, GUID uniqueidentifier NOT NULL, CustomerId int NOT NULL REFERENCES Customer, EmailAddress nvarchar, Password nvarchar, IsActive bit NOT NULL, IsLockedOut bit NOT NULL);
CREATE TABLE Customer (CustomerId INTEGER PRIMARY KEY AUTOINCREMENT, Name nvarchar, BillingProfileId int NOT NULL REFERENCES BillingProfile, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, EmailAddress nvarchar, ContactName nvarchar, AddressLine1 nvarchar, AddressLine2 nvarchar, AddressCity nvarchar, AddressPostCode nvarchar, VATNumber nvarchar, PastelCode nvarchar, StainExpressPercentage real NOT NULL, PriceIncreasePercentage real NOT NULL, EmailAddress2 nvarchar, EmailAddress3 nvarchar, DoublePrintBagLabel bit NOT NULL);
CREATE TABLE CustomerWorkloadBag (WorkloadBagId INTEGER PRIMARY KEY AUTOINCREMENT, WorkloadId int NOT NULL REFERENCES Workload, UniqueReference nvarchar, TimeStamp datetime NOT NULL, CustomerLoginId int NOT NULL REFERENCES CustomerLogin, TimeReceived datetime NOT NULL, OperatorLoginId int NOT NULL);
CREATE TABLE DispatchPackage (DispatchItemId INTEGER PRIMARY KEY AUTOINCREMENT, DispatchId int NOT NULL REFERENCES Dispatch, PackageId int NOT NULL REFERENCES Package);
CREATE TABLE DispatchStatus (DispatchStatusId INTEGER PRIMARY KEY AUTOINCREMENT, Status nvarchar);
CREATE TABLE InventoryItem (InventoryItemId INTEGER PRIMARY KEY AUTOINCREMENT, InventoryItemTypeId int NOT NULL REFERENCES InventoryItemType, CustomerId int NOT NULL REFERENCES Customer, UniqueId int NOT NULL);
CREATE TABLE InventoryItemTypeCategory (InventoryItemTypeCategoryId INTEGER PRIMARY KEY AUTOINCREMENT, Category nvarchar, OrderPriority int NOT NULL);
CREATE TABLE InventoryItemType (InventoryItemTypeId INTEGER PRIMARY KEY AUTOINCREMENT, InventoryItemTypeCategoryId int NOT NULL REFERENCES InventoryItemTypeCategory, InventoryItemTypeSizeId int NOT NULL REFERENCES InventoryItemTypeSize, ItemType nvarchar);
CREATE TABLE InventoryItemTypeSize (InventoryItemTypeSizeId INTEGER PRIMARY KEY AUTOINCREMENT, Size nvarchar, OrderPriority int NOT NULL);
CREATE TABLE InvoiceBag (InvoiceBagId INTEGER PRIMARY KEY AUTOINCREMENT, InvoiceId int NOT NULL REFERENCES Invoice, BagReferenceId int NOT NULL REFERENCES BagReference, TimeStamp datetime NOT NULL, OperatorLoginId int NOT NULL REFERENCES OperatorLogin);
CREATE TABLE InvoiceItem (InvoiceItemId INTEGER PRIMARY KEY AUTOINCREMENT, InvoiceId int NOT NULL REFERENCES Invoice, InventoryItemTypeId int NOT NULL REFERENCES InventoryItemType, ItemCount int NOT NULL, Cost int, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, BadCount int, CondemnedPrinted int);
CREATE TABLE WorkloadItem (WorkloadItemId INTEGER PRIMARY KEY AUTOINCREMENT, WorkloadId int NOT NULL REFERENCES Workload, CustomerInventoryId int NOT NULL REFERENCES CustomerInventory, ItemCount int NOT NULL, CustomerLoginId int NOT NULL REFERENCES CustomerLogin, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, TimeStamp datetime NOT NULL);
CREATE TABLE WorkloadItemsAudit (WorkloadItemAuditId INTEGER PRIMARY KEY AUTOINCREMENT, WorkloadId int NOT NULL REFERENCES Workload, CustomerInventoryId int NOT NULL REFERENCES CustomerInventory, ItemCount int NOT NULL, CustomerLoginId int NOT NULL REFERENCES CustomerLogin, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, TimeStamp datetime NOT NULL);
CREATE TABLE Workload (WorkloadId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerId int NOT NULL REFERENCES Customer, CustomerLoginId int NOT NULL REFERENCES CustomerLogin, DateCreated datetime NOT NULL, WorkloadStatusId int NOT NULL REFERENCES WorkloadStatus, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, WorkloadTypeId int NOT NULL REFERENCES WorkloadType, Reference nvarchar, OperatorAuthoriseId int NOT NULL, TotalBags int);
CREATE TABLE WorkloadsAudit (WorkloadAuditId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerId int NOT NULL REFERENCES Customer, CustomerLoginId int NOT NULL REFERENCES CustomerLogin, DateCreated datetime NOT NULL, WorkloadStatusId int NOT NULL REFERENCES WorkloadStatus, OperatorLoginId int NOT NULL REFERENCES OperatorLogin, WorkloadTypeId int NOT NULL REFERENCES WorkloadType);
CREATE TABLE WorkloadStatus (WorkloadStatusId INTEGER PRIMARY KEY AUTOINCREMENT, Status nvarchar);
CREATE TABLE WorkloadType (WorkloadTypeId INTEGER PRIMARY KEY AUTOINCREMENT, Type nvarchar, CanStartCycle bit NOT NULL);
CREATE TABLE sysdiagrams (name nvarchar, principal_id int NOT NULL, diagram_id INTEGER PRIMARY KEY AUTOINCREMENT, version int, definition blob, UNIQUE (principal_id, name));
CREATE TABLE DispatchOperator (DeliveryId int NOT NULL, OperatorLoginId int NOT NULL, DeviceName nvarchar, PosPrinter nvarchar, LastEdit datetime NOT NULL, PRIMARY KEY (DeliveryId, OperatorLoginId));
CREATE TABLE VAT (VAT real PRIMARY KEY);

-- SendMail and PLSendMail have no mail server here: they queue the message in this table, which stands in for it.
CREATE TABLE MailQueue (MailQueueId INTEGER PRIMARY KEY AUTOINCREMENT, Server nvarchar, FromAddress nvarchar, Recipients nvarchar, CC nvarchar, Subject nvarchar, Body nvarchar, TimeStamp datetime NOT NULL);

CREATE VIEW vwInventoryItem AS SELECT t.InventoryItemTypeId, t.ItemType, c.Category, s.Size, c.OrderPriority AS Categories_OrderPriority, s.OrderPriority AS Size_OrderPriority
  FROM InventoryItemType t JOIN InventoryItemTypeCategory c USING (InventoryItemTypeCategoryId) JOIN InventoryItemTypeSize s USING (InventoryItemTypeSizeId);
CREATE VIEW vwInventoryItemType AS SELECT DISTINCT Category, ItemType FROM vwInventoryItem;
CREATE VIEW vwCustomerInventory AS SELECT ci.CustomerId, ci.CustomerInventoryId, v.Category, v.ItemType, v.Size, v.Categories_OrderPriority AS TCOrderPriority, v.Size_OrderPriority AS TSOrderPriority
  FROM CustomerInventory ci JOIN vwInventoryItem v USING (InventoryItemTypeId);
CREATE VIEW vwCustomerInventoryForWorkload AS SELECT v.* FROM vwCustomerInventory v JOIN CustomerInventory ci USING (CustomerInventoryId)
  WHERE COALESCE(ci.CostGeneralWash, ci.CostRepeatWash, ci.CostStainWash, ci.CostRewashWash) IS NOT NULL;
CREATE VIEW vwCustomerInventoryWorkload AS SELECT wi.WorkloadId, ci.InventoryItemTypeId, ci.CostGeneralWash, ci.CostRepeatWash, ci.CostStainWash, wi.ItemCount
  FROM WorkloadItem wi JOIN CustomerInventory ci USING (CustomerInventoryId);
CREATE VIEW vwOpenCustomerWorkload AS SELECT wi.* FROM WorkloadItem wi JOIN Workload w USING (WorkloadId) WHERE w.WorkloadStatusId = 1;
CREATE VIEW vwClosedCustomerWorkload AS SELECT wi.* FROM WorkloadItem wi JOIN Workload w USING (WorkloadId) WHERE w.WorkloadStatusId <> 1;
CREATE VIEW vwWorkloadCategoryTypeCount AS SELECT wi.WorkloadId, v.Category, v.ItemType, SUM(wi.ItemCount) AS ItemCount
  FROM WorkloadItem wi JOIN vwCustomerInventory v USING (CustomerInventoryId) GROUP BY wi.WorkloadId, v.Category, v.ItemType;
CREATE VIEW vwExcelDataDump AS SELECT w.DateCreated AS Date, c.Name, wt.Type, v.ItemType, v.Size, wi.ItemCount
  FROM WorkloadItem wi JOIN Workload w USING (WorkloadId) JOIN Customer c ON c.CustomerId = w.CustomerId
  JOIN WorkloadType wt ON wt.WorkloadTypeId = w.WorkloadTypeId JOIN vwCustomerInventory v ON v.CustomerInventoryId = wi.CustomerInventoryId;
CREATE VIEW vwWorkloadStatusReport AS SELECT s.WorkloadStatusId, s.Status, COUNT(DISTINCT w.CustomerId) AS Customers,
  (SELECT SUM(wi.ItemCount) FROM WorkloadItem wi JOIN Workload x USING (WorkloadId) WHERE x.WorkloadStatusId = s.WorkloadStatusId) AS TotalItems
  FROM WorkloadStatus s LEFT JOIN Workload w USING (WorkloadStatusId) GROUP BY s.WorkloadStatusId;
CREATE VIEW vwWorkloadStatusReportWithCount AS SELECT r.WorkloadStatusId, r.Status, r.Customers,
  (SELECT COUNT(*) FROM CustomerWorkloadBag b JOIN Workload x USING (WorkloadId) WHERE x.WorkloadStatusId = r.WorkloadStatusId) AS Bags, r.TotalItems AS Items
  FROM vwWorkloadStatusReport r;
-- A bag is received once an operator has accepted it.
CREATE VIEW vwCustomerBagsWaitingCounting AS SELECT c.CustomerId, c.Name, COUNT(*) AS BagCount
  FROM CustomerWorkloadBag b JOIN Workload w USING (WorkloadId) JOIN Customer c ON c.CustomerId = w.CustomerId
  WHERE b.OperatorLoginId <> 0 AND w.WorkloadStatusId <> 3 GROUP BY c.CustomerId;
CREATE VIEW vwInvoiceCountsRecon AS SELECT i.InvoiceId, i.WorkloadId, ii.InventoryItemTypeId, v.ItemType, v.Category, v.Size, ii.ItemCount AS InvoiceItemCount,
  (SELECT SUM(x.ItemCount) FROM vwCustomerInventoryWorkload x WHERE x.WorkloadId = i.WorkloadId AND x.InventoryItemTypeId = ii.InventoryItemTypeId) AS CustomerItemCount,
  ii.Cost, ci.CostGeneralWash, ci.CostRepeatWash, ci.CostStainWash, v.Categories_OrderPriority, v.Size_OrderPriority
  FROM InvoiceItem ii JOIN Invoice i USING (InvoiceId) JOIN vwInventoryItem v USING (InventoryItemTypeId)
  LEFT JOIN CustomerInventory ci ON ci.CustomerId = i.CustomerId AND ci.InventoryItemTypeId = ii.InventoryItemTypeId;
CREATE VIEW vwInvoiceCountsCondemned AS SELECT r.InvoiceId, r.WorkloadId, r.InventoryItemTypeId, r.ItemType, r.Category, r.Size, ii.BadCount AS InvoiceBadCount,
  r.CustomerItemCount, r.Cost, r.CostGeneralWash, r.CostRepeatWash, r.CostStainWash, r.Categories_OrderPriority, r.Size_OrderPriority
  FROM vwInvoiceCountsRecon r JOIN InvoiceItem ii USING (InvoiceId, InventoryItemTypeId) WHERE ii.BadCount > 0;
CREATE VIEW vwInvoiceItemCount AS SELECT i.InvoiceId, (SELECT SUM(ItemCount) FROM InvoiceItem ii WHERE ii.InvoiceId = i.InvoiceId) AS ItemCount, c.Name, i.WorkloadId, i.DateCreated
  FROM Invoice i JOIN Customer c USING (CustomerId);
CREATE VIEW vwPackageContent AS SELECT p.PackageId, ii.InvoiceId, i.WorkloadId, p.ItemCount || ' x ' || v.Size || ' ' || v.ItemType AS Description
  FROM Package p JOIN InvoiceItem ii USING (InvoiceItemId) JOIN Invoice i USING (InvoiceId) JOIN vwInventoryItem v ON v.InventoryItemTypeId = ii.InventoryItemTypeId;
CREATE VIEW vwPackagesReadyForDispatch AS SELECT PackageId, InvoiceItemId, ItemCount, OperatorLoginId, DateCreated FROM Package WHERE PackageId NOT IN (SELECT PackageId FROM DispatchPackage);
CREATE VIEW vwDispatchBagPackageContent AS SELECT dp.DispatchId, p.PackageId, ROW_NUMBER() OVER (PARTITION BY dp.DispatchId ORDER BY p.PackageId) AS BagNumber,
  v.ItemType, v.Category, v.Categories_OrderPriority AS Category_OrderPriority, v.Size, v.Size_OrderPriority, p.ItemCount, p.ItemCountStain
  FROM DispatchPackage dp JOIN Package p USING (PackageId) JOIN InvoiceItem ii USING (InvoiceItemId) JOIN vwInventoryItem v ON v.InventoryItemTypeId = ii.InventoryItemTypeId;
CREATE VIEW vwInvoiceBagSealCategory AS SELECT DISTINCT d.InvoiceId, d.BagSeal, v.Category, d.DispatchId, d.DeliveryId
  FROM Dispatch d JOIN vwDispatchBagPackageContent v USING (DispatchId);
CREATE VIEW vwDeliveryNoteCategoriesByBagSeal AS SELECT InvoiceId, BagSeal, group_concat(Category, ',') AS Categories, DispatchId FROM vwInvoiceBagSealCategory GROUP BY DispatchId;
CREATE VIEW vwDeliveryNoteCategoriesByBagSeal2 AS SELECT v.DispatchId, v.InvoiceId, v.BagSeal, v.Categories, CAST(i.WorkloadId AS TEXT) AS WorkloadId, d.DeliveryId
  FROM vwDeliveryNoteCategoriesByBagSeal v JOIN Dispatch d USING (DispatchId) JOIN Invoice i ON i.InvoiceId = v.InvoiceId;
CREATE VIEW vwCustomerBagsReadyToDispatch AS SELECT d.DispatchId, d.BagSeal, (SELECT COUNT(*) FROM DispatchPackage dp WHERE dp.DispatchId = d.DispatchId) AS DispatchPackagesCount,
  c.CustomerId, c.Name, i.WorkloadId FROM Dispatch d JOIN Invoice i USING (InvoiceId) JOIN Customer c ON c.CustomerId = i.CustomerId WHERE d.DeliveryId IS NULL;
CREATE VIEW vwDispatchesOutForDelivery AS SELECT DISTINCT InvoiceId FROM Dispatch WHERE DispatchStatusId = 2;
CREATE VIEW vwDispatchesReadyToPrint AS SELECT d.DeliveryId, i.CustomerId, i.WorkloadId, MIN(d.DateCreated) AS DateCreated, group_concat(d.DispatchId, ',') AS Dispatch, MAX(d.DateDelivered) AS DateDelivered
  FROM Dispatch d JOIN Invoice i USING (InvoiceId) WHERE d.DeliveryId IS NOT NULL GROUP BY d.DeliveryId, i.InvoiceId;
CREATE VIEW vwInvoicesReadyToPrint AS SELECT d.DispatchId AS Id, i.CustomerId, i.WorkloadId, i.DateCreated, i.OperatorLoginId, i.InvoiceStatusId, i.InvoiceId, wt.Type AS InvoiceType
  FROM Dispatch d JOIN Invoice i USING (InvoiceId) JOIN Workload w ON w.WorkloadId = i.WorkloadId JOIN WorkloadType wt ON wt.WorkloadTypeId = w.WorkloadTypeId WHERE d.DeliveryId IS NOT NULL;
CREATE VIEW vwInvoicesReadyToPrint2 AS SELECT DISTINCT x.DeliveryId AS Id, v.CustomerId, v.WorkloadId, v.DateCreated, v.OperatorLoginId, v.InvoiceStatusId, v.InvoiceType, v.InvoiceId,
  (SELECT group_concat(d.DispatchId, ',') FROM Dispatch d WHERE d.DeliveryId = x.DeliveryId AND d.InvoiceId = v.InvoiceId) AS Invoice, IFNULL(i.Printed, 0) AS Printed
  FROM vwInvoicesReadyToPrint v JOIN Dispatch x ON x.DispatchId = v.Id JOIN Invoice i ON i.InvoiceId = v.InvoiceId;

INSERT INTO WorkloadStatus VALUES (1, 'Open'), (2, 'Received'), (3, 'Counted');
INSERT INTO InvoiceStatus VALUES (1, 'Counting'), (2, 'Counted');
INSERT INTO DispatchStatus VALUES (1, 'Packed'), (2, 'Out for delivery'), (3, 'Delivered');
INSERT INTO WorkloadType VALUES (1, 'General Wash', 1), (2, 'Repeat Wash', 1), (3, 'Stain Wash', 1), (4, 'Rewash', 1);
INSERT INTO InventoryItemTypeCategory VALUES (1, 'Laundry', 1), (2, 'Linen', 2), (3, 'Food and Bev', 3);
INSERT INTO "Action" VALUES (1, 'Login succeeded'), (2, 'Login failed');
INSERT INTO OperatorRole VALUES (1, 'Operator', 1), (2, 'No login', 0);
