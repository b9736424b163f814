-- Schema of the Selection Program's databases: the main database "selection" and the distribution
-- database "distrib" with its cache schema "distrib_cache".
-- Server must run with lower_case_table_names=1 and without ONLY_FULL_GROUP_BY.
CREATE DATABASE IF NOT EXISTS selection CHARACTER SET utf8mb4;
USE selection;

CREATE TABLE salesmen (
  SalesID          INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Salesman         VARCHAR(50) NULL,
  SalesStatus      INT NOT NULL DEFAULT 0,
  SalesmanPassword VARCHAR(255) NULL,
  PasswordType     INT NOT NULL DEFAULT 0,
  UserLevel        INT NOT NULL DEFAULT 0,
  PriceControl     INT NOT NULL DEFAULT 0,
  SalesCode        VARCHAR(20) NULL
);

CREATE TABLE quote (
  ID                   INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteNumber          VARCHAR(50) NOT NULL,
  IsActiveRevision     INT NOT NULL DEFAULT 1,
  Revision             VARCHAR(10) NULL,
  Project              VARCHAR(255) NULL,
  Builder              VARCHAR(255) NULL,
  BuilderID            INT NOT NULL DEFAULT 0,
  SelectedContractorID INT NOT NULL DEFAULT 0,
  SelectedContractor   VARCHAR(255) NULL,
  QuoteDate            DATETIME NULL,
  TotalCost            DOUBLE NOT NULL DEFAULT 0,
  CommissionPercent    DOUBLE NOT NULL DEFAULT 0,
  CommissionValue      DOUBLE NOT NULL DEFAULT 0,
  OutputCurrency       VARCHAR(10) NULL,
  ExchangeRate         DOUBLE NOT NULL DEFAULT 1,
  ProjectCategoryID    INT NOT NULL DEFAULT 0,
  QuoteType            INT NOT NULL DEFAULT 0,
  SalesMan             VARCHAR(50) NULL,
  DuplicateQuoteNumber VARCHAR(50) NULL,
  AcceptChance         DOUBLE NOT NULL DEFAULT 0,
  OrderProgress        DOUBLE NOT NULL DEFAULT 0,
  EstimatedDate        DATETIME NULL,
  LastSaved            DATETIME NULL,
  LastSavedUser        VARCHAR(50) NULL,
  ShowDecimal          INT NOT NULL DEFAULT 0,
  PurchaseOrder        VARCHAR(100) NULL,
  Conditions           TEXT NULL,
  KEY ix_quote_number (QuoteNumber)
);

CREATE TABLE quote_types (
  TypeID   INT NOT NULL PRIMARY KEY,   -- must be column 0 (SELECT * read by position)
  TypeName VARCHAR(50) NOT NULL        -- must be column 1
);

CREATE TABLE quote_part (
  ID            INT NOT NULL,
  PartType      INT NOT NULL,
  QuoteStatus   INT NOT NULL DEFAULT 0,
  Consultant    VARCHAR(255) NULL,
  ConsultantID  INT NOT NULL DEFAULT 0,
  Plan0 DOUBLE NOT NULL DEFAULT 0, Plan1 DOUBLE NOT NULL DEFAULT 0, Plan2 DOUBLE NOT NULL DEFAULT 0,
  Plan3 DOUBLE NOT NULL DEFAULT 0, Plan4 DOUBLE NOT NULL DEFAULT 0,
  PartCost      DOUBLE NOT NULL DEFAULT 0,
  AncillaryCost DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (ID, PartType)
);

CREATE TABLE quote_fan (
  ID INT NOT NULL, LinePosition INT NOT NULL,
  VersionStamp INT NOT NULL, IsAlternate INT NOT NULL DEFAULT 0,
  Quantity INT NOT NULL DEFAULT 1, PriceUnit DOUBLE NULL, Plan INT NOT NULL DEFAULT 0, AncilPlan INT NULL,
  FCF DOUBLE NULL, SalesTax DOUBLE NULL, Comments TEXT NULL,
  AncillaryTotal DOUBLE NULL, FanTotal DOUBLE NULL, Total DOUBLE NULL,
  Code VARCHAR(30) NULL, Description VARCHAR(255) NULL, Location VARCHAR(255) NULL, Designation VARCHAR(255) NULL,
  Volume VARCHAR(20) NULL, Pressure VARCHAR(20) NULL, Power VARCHAR(20) NULL,
  Nominal INT NULL, PJS_ID INT NULL, PJS_Comment VARCHAR(255) NULL, RangeID VARCHAR(40) NULL,
  FanComponents VARCHAR(255) NULL, DatumType INT NULL,
  Datum LONGTEXT NULL, Criteria LONGTEXT NULL,
  PRIMARY KEY (ID, LinePosition)
);

CREATE TABLE quote_silencer (
  ID INT NOT NULL, LinePosition INT NOT NULL,
  VersionStamp INT NOT NULL, IsAlternate INT NOT NULL DEFAULT 0,
  Location VARCHAR(255) NULL, Designation VARCHAR(255) NULL,
  Quantity INT NOT NULL DEFAULT 1, PriceUnit DOUBLE NULL, Plan INT NOT NULL DEFAULT 0, AncilPlan INT NULL,
  FCF DOUBLE NULL, SalesTax DOUBLE NULL, Comments TEXT NULL,
  AncillaryTotal DOUBLE NULL, SilencerTotal DOUBLE NULL, Total DOUBLE NULL,
  Code VARCHAR(30) NULL, Description VARCHAR(255) NULL,
  PJS_ID INT NULL, PJS_Comment VARCHAR(255) NULL, RangeID VARCHAR(40) NULL,
  Velocity VARCHAR(20) NULL, PressureLoss INT NULL, SilencerComponents VARCHAR(255) NULL,
  RegenNoise VARCHAR(100) NULL, Nominal INT NULL,
  Datum LONGTEXT NULL, Criteria LONGTEXT NULL,
  PRIMARY KEY (ID, LinePosition)
);

CREATE TABLE quote_other (
  ID INT NOT NULL, LinePosition INT NOT NULL,
  VersionStamp INT NOT NULL, IsAlternate INT NOT NULL DEFAULT 0,
  Location VARCHAR(255) NULL, Designation VARCHAR(255) NULL,
  Quantity INT NOT NULL DEFAULT 1, PriceUnit DOUBLE NULL, Plan INT NOT NULL DEFAULT 0,
  FCF DOUBLE NULL, SalesTax DOUBLE NULL, Comments TEXT NULL, Total DOUBLE NULL,
  Code VARCHAR(30) NULL, Description VARCHAR(255) NULL,
  PJS_ID INT NULL, PJS_Comment VARCHAR(255) NULL, CategoryID VARCHAR(40) NULL,
  Datum LONGTEXT NULL,
  PRIMARY KEY (ID, LinePosition)
);

CREATE TABLE quote_fan_ancil (
  ID INT NOT NULL, LinePosition INT NOT NULL,
  AncillaryCode VARCHAR(50) NULL, AncilCategory VARCHAR(50) NULL,
  Quantity INT NOT NULL DEFAULT 1, PriceEach DOUBLE NULL, Selected INT NOT NULL DEFAULT 0,
  PJS_ID INT NULL, PJS_Comment VARCHAR(255) NULL, Additional_Info VARCHAR(255) NULL,
  Datum LONGTEXT NULL,
  KEY ix_line (ID, LinePosition)
);
CREATE TABLE quote_silencer_ancil LIKE quote_fan_ancil;

CREATE TABLE quote_fan_notes (
  NoteID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteID INT NOT NULL, LineNumber INT NOT NULL DEFAULT 0,
  Page INT NOT NULL DEFAULT 0, Position INT NOT NULL DEFAULT 0, NoteText TEXT NULL,
  KEY ix_quote (QuoteID)
);
CREATE TABLE quote_silencer_notes LIKE quote_fan_notes;
CREATE TABLE quote_other_notes LIKE quote_fan_notes;

CREATE TABLE quote_oldline (
  ID INT NOT NULL, LinePosition INT NOT NULL, VersionStamp INT NOT NULL,
  Datum TEXT NULL, MotorType VARCHAR(50) NULL, Weight VARCHAR(20) NULL,
  Code VARCHAR(30) NULL, TypeDescr VARCHAR(100) NULL, UnitType VARCHAR(20) NULL,
  Location VARCHAR(255) NULL, Designation VARCHAR(255) NULL, IsAlternate INT NULL,
  PriceUnit VARCHAR(20) NULL, Number INT NULL, FCF VARCHAR(20) NULL, Plan INT NULL,
  SalesTax VARCHAR(20) NULL, Comments TEXT NULL,
  Other1Name VARCHAR(50) NULL, Other2Name VARCHAR(50) NULL, Other3Name VARCHAR(50) NULL,
  CheckedFlags INT NULL,
  MatchAngle DOUBLE NULL, MatchAngleQty INT NULL, MountFeet DOUBLE NULL, MountFeetQty INT NULL,
  Damper DOUBLE NULL, DamperQty INT NULL, InletCone DOUBLE NULL, InletConeQty INT NULL,
  AccessDoor DOUBLE NULL, AccessDoorQty INT NULL, RisMount DOUBLE NULL, RisMountQty INT NULL,
  SpeedControl DOUBLE NULL, SpeedControlQty INT NULL, WireGuard DOUBLE NULL, WireGuardQty INT NULL,
  Other1 DOUBLE NULL, Other1Qty INT NULL, Other2 DOUBLE NULL, Other2Qty INT NULL,
  PRIMARY KEY (ID, LinePosition)
);

CREATE TABLE quote_comments (
  CommentID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteID   INT NOT NULL,
  Salesman  VARCHAR(50) NULL,
  Comment   TEXT NULL,
  DateAdded DATETIME NULL,
  KEY ix_quote (QuoteID)
);

CREATE TABLE quote_contractors (
  ID INT NOT NULL, ContractorID INT NOT NULL, Source INT NOT NULL DEFAULT 0,
  ContactID INT NULL, DateSent DATETIME NULL, SendMethod INT NULL, Comment TEXT NULL, Status INT NULL,
  KEY ix_quote (ID)
);

CREATE TABLE contractors (
  ContractorID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Contractor VARCHAR(255) NULL, Contact VARCHAR(100) NULL, Fax VARCHAR(50) NULL,
  EmailAddress VARCHAR(255) NULL, ContractorStatus INT NOT NULL DEFAULT 0
);

CREATE TABLE settings (
  SettingName  VARCHAR(50) NOT NULL PRIMARY KEY,
  SettingValue VARCHAR(255) NULL
);

CREATE TABLE summarynotes (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,   -- column 0
  SummaryText TEXT NULL,                        -- column 1
  OrderIndex INT NOT NULL DEFAULT 0,            -- column 2
  DefaultSelected INT NOT NULL DEFAULT 0        -- column 3
);

CREATE TABLE logging (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteNumber VARCHAR(50) NULL, LogDate DATETIME NULL, SalesMan VARCHAR(50) NULL,
  Success INT NOT NULL DEFAULT 0, Initial INT NULL, Fans INT NULL, Comments INT NULL
);

CREATE TABLE change_log (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteID INT NOT NULL, WhatChanged VARCHAR(50) NOT NULL, ChangedTo INT NULL,
  Occurred DATE NULL, PartType INT NULL,
  KEY ix_quote (QuoteID)
);

CREATE TABLE proforma_job (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuoteID INT NOT NULL, Despatch_Date DATE NULL, Order_No VARCHAR(50) NULL, Job_No VARCHAR(50) NULL,
  Delivery_Address TEXT NULL, Delivery_Charge INT NOT NULL DEFAULT 0, Delivery_Instructions INT NOT NULL DEFAULT 2,
  Payment_Method INT NOT NULL DEFAULT 2, Submitted INT NOT NULL DEFAULT 0, Customer_address TEXT NULL,
  Contact_Name VARCHAR(100) NULL, Phone VARCHAR(50) NULL, Special_Instructions TEXT NULL,
  Order_Date DATE NULL, Account VARCHAR(20) NULL, Freight DOUBLE NOT NULL DEFAULT 0,
  CustomerName VARCHAR(255) NULL, Notes TEXT NULL, WareHouse VARCHAR(100) NULL, Courier VARCHAR(100) NULL,
  KEY ix_quote (QuoteID)
);

-- distrib database (app.config connectionStrings["distribDatabase"]) + distrib_cache schema
CREATE DATABASE IF NOT EXISTS distrib CHARACTER SET utf8mb4;
USE distrib;
CREATE TABLE salespeople (SalesPerson VARCHAR(20) NOT NULL PRIMARY KEY, Name VARCHAR(100) NULL);
CREATE TABLE salesorder (ID VARCHAR(20) NOT NULL PRIMARY KEY);
CREATE DATABASE IF NOT EXISTS distrib_cache CHARACTER SET utf8mb4;
USE distrib_cache;
CREATE TABLE customer (CustomerID VARCHAR(10) NOT NULL PRIMARY KEY, CustomerName VARCHAR(255) NULL);
CREATE TABLE stockitem (ProductCode VARCHAR(50) NOT NULL PRIMARY KEY, Description VARCHAR(255) NULL);
