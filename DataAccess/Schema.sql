-- The DSR database: tables and the lookups that no job creates. Dates are stored as text
-- "yyyy-MM-dd HH:mm:ss", times of day and durations as text "hh:mm:ss", flags as 0 or 1.
CREATE TABLE Country(Country_Id INTEGER PRIMARY KEY, Country_Name TEXT);
CREATE TABLE Region(Region_Id INTEGER PRIMARY KEY, Region_Name TEXT, Country_Id INT);
CREATE TABLE Location(Location_Id INTEGER PRIMARY KEY, Location_Name TEXT, Region_Id INT);
CREATE TABLE Role(Role_Id INTEGER PRIMARY KEY, Role_Name TEXT);
CREATE TABLE Role_Rights(Role_Id INT, Menu_Name TEXT, Menu_Url TEXT, MenuOrder INT, ViewAccess BIT);
CREATE TABLE Parameter(Parameter_Id INTEGER PRIMARY KEY, Parameter_Type_Id INT, Parameter_Name TEXT, Parent_Id INT);
CREATE TABLE Site_User(Site_User_Id INTEGER PRIMARY KEY, Name TEXT, Password TEXT, Email TEXT, Role_Id INT, Location_Id INT,
  Employee_Code TEXT, Status BIT, Language_Id INT);
CREATE TABLE Linked_Executive(Manager_Id INT, Executive_Id INT, PRIMARY KEY(Manager_Id, Executive_Id));
CREATE TABLE Customer(Customer_Id INTEGER PRIMARY KEY, Customer_Code TEXT, Customer_Name TEXT, Customer_Name_BL TEXT,
  Business_Type INT, Customer_Type INT, Customer_Group INT, Location_Id INT, Key_Account BIT, Status BIT, Updated_By INT, Sales_Channel INT);
CREATE TABLE Contact(Contact_Id INTEGER PRIMARY KEY, Contact_Name TEXT, Contact_Name_BL TEXT, Customer_Id INT, Department TEXT,
  Department_BL TEXT, Mobile TEXT, Status BIT);
CREATE TABLE Absent(Absent_Id INTEGER PRIMARY KEY, Date DATETIME, Site_User_Id INT, OnLeave BIT, UNIQUE(Site_User_Id, Date));
CREATE TABLE DSR_Header(DSR_Header_Id INTEGER PRIMARY KEY, Date DATETIME, Shift TEXT, MorningIn TEXT, MorningOut TEXT,
  EveningIn TEXT, EveningOut TEXT, Comments TEXT, Site_User_Id INT, UNIQUE(Site_User_Id, Date));
CREATE TABLE DSR(DSR_Id INTEGER PRIMARY KEY, Customer_Id INT, Customer_Name TEXT, Customer_Name_BL TEXT, Location_Id INT,
  Contact_Id INT, Contact_Name TEXT, Contact_Name_BL TEXT, Department TEXT, Department_BL TEXT, Mobile TEXT, Site_User_Id INT,
  Date DATETIME, Objective INT, Time_In TEXT, Time_Out TEXT, Time_w_Merchandiser TEXT, Collection DECIMAL(18,2),
  Secondary_Sales DECIMAL(18,2), Sales_LPO_Received DECIMAL(18,2), Discount DECIMAL(18,2), Sales_Return DECIMAL(18,2),
  Remarks TEXT, Updated_By INT);
CREATE TABLE Target(Target_Id INTEGER PRIMARY KEY, Month INT, Year INT, Sales DECIMAL(18,2), Collection DECIMAL(18,2),
  Secondary_Sales DECIMAL(18,2), Site_User_Id INT, UNIQUE(Site_User_Id, Month, Year));

INSERT INTO Role VALUES (1, 'Administrator'), (3, 'Manager'), (5, 'Executive');
INSERT INTO Role_Rights VALUES (1, 'Users', 'User/Index', 1, 1), (3, 'Manager Report', 'Report/Manager', 2, 1), (3, 'Targets', 'Target/Index', 1, 1),
  (3, 'Users', 'User/Index', 3, 0), (5, 'DSR', 'DSR/Index', 1, 1);
INSERT INTO Parameter(Parameter_Type_Id, Parameter_Name) VALUES (4, 'Morning'), (4, 'Evening'), (4, 'Split'),
  (5, 'Retail'), (5, 'Wholesale'), (6, 'Supermarket'), (6, 'Pharmacy'), (7, 'Group A'), (7, 'Group B'),
  (8, 'Order Taking'), (8, 'Collection'), (8, 'Merchandising'), (9, 'English'), (9, 'Arabic'),
  (10, 'Modern Trade'), (10, 'Traditional Trade');
INSERT INTO Country VALUES (1, 'United Arab Emirates'), (2, 'Oman');
INSERT INTO Region VALUES (1, 'Dubai', 1), (2, 'Abu Dhabi', 1), (3, 'Muscat', 2);
INSERT INTO Location VALUES (1, 'Deira', 1), (2, 'Jebel Ali', 1), (3, 'Mussafah', 2), (4, 'Ruwi', 3);
