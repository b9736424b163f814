-- The smallest seed that lets the jobs run. Passwords are stored as the program stores them
-- (Scrambler seed 123, Base64, PasswordType 0): Admin / admin (administrator), User / user.
USE selection;
INSERT INTO salesmen (SalesID, Salesman, SalesStatus, SalesmanPassword, PasswordType, UserLevel, PriceControl, SalesCode) VALUES
 (1, 'Admin', 0, 'C2TwE3Q=', 0, 2, 1, ''),
 (2, 'User',  0, 'D2PsHQ==', 0, 0, 0, '');
INSERT INTO quote_types (TypeID, TypeName) VALUES (1, 'Standard');
INSERT INTO settings (SettingName, SettingValue) VALUES
 ('PlanA','0'),('PlanB','0'),('PlanC','0'),('PlanD','0'),('PlanE','0'),
 ('PlanF','0'),('PlanG','0'),('PlanH','0'),('PlanI','0'),('PlanJ','0'),
 ('PlanK','0'),('PlanL','0'),('PlanM','0'),('PlanN','0'),('PlanO','0'),
 ('Probability','prompt');
INSERT INTO summarynotes (ID, SummaryText, OrderIndex, DefaultSelected) VALUES
 (1, 'Quotation subject to our standard conditions of sale', 0, 0),
 (2, 'Prices exclude GST', 1, 1);
INSERT INTO contractors (ContractorID, Contractor, Contact, Fax, EmailAddress, ContractorStatus) VALUES
 (1, 'ACME Mechanical', 'Bob Smith', '', 'bob@example.com', 0),
 (2, 'Coastal Air Services', 'Ann Lee', '', 'ann@example.com', 0);
-- The distribution database that the Proforma Job Sheet checks against: Admin's sales code, a
-- customer account and the stock codes of the fans and silencers the shipped catalogue offers.
UPDATE salesmen SET SalesCode = 'AB' WHERE SalesID = 1;
USE distrib;
INSERT INTO salespeople (SalesPerson, Name) VALUES ('AB', 'Alice B');
USE distrib_cache;
INSERT INTO customer (CustomerID, CustomerName) VALUES ('000123', 'CONTOSO CONSULTING');
INSERT INTO stockitem (ProductCode, Description) VALUES
 ('AP630-280-6-25A', 'AP Axial 630 mm, 6 blades at 25 degrees, form A'), ('CI500', 'CI Inline 500 mm'),
 ('CS0400-0900', 'Circular silencer 400 x 900'), ('CS0400-1800', 'Circular silencer 400 x 1800'),
 ('AP630-280-6-25', 'AP Axial 630 mm, 6 blades at 25 degrees'), ('FT630', 'Mounting feet 630'), ('IG630', 'Inlet guard 630'),
 ('FL400', 'Flange 400');
