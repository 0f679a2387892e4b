// Plays the front end's part: a manager with two executives, a customer with a contact, a day's report with two
// visits, then the executive report, the targets and actuals, and the manager report.
using System;
using System.IO;
using System.Linq;
using BusinessLayer;
using DataAccess;
using DTO;

// Starts each run from an empty file; File.Delete does not throw when the file is missing.
File.Delete("Example.db");
// The connection string is static, so it must be set before the first context is made.
DalvitiaDSREntities.ConnectionString = "Data Source=Example.db";
// Builds the tables from the Schema.sql file next to the program's binaries, whatever the working
// directory.
new DalvitiaDSREntities().Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
var users = new UserManager();
// Layla is created last, so both executives already exist when her linked ids are looked up. Each
// email is the name itself, so IsValidEmail can find each user by name.
foreach (var name in new[] { "Sara", "Omar", "Layla" })
    users.InsertUpdateUser(new UserDTO { Name = name, Email = name, Role_Id = name == "Layla" ? 3 : 5, Location_Id = 1, Status = true,
        LinkedExecutiveIds = name == "Layla" ? new() { users.IsValidEmail("Sara").Site_User_Id, users.IsValidEmail("Omar").Site_User_Id } : new() });
int sara = users.IsValidEmail("Sara").Site_User_Id, layla = users.IsValidEmail("Layla").Site_User_Id;
var today = DateTime.Today;

// The second argument is stored as the customer's Updated_By.
new CustomerManager().InsertUpdateCustomer(new CustomerDTO { Customer_Name = "Deira Hypermarket", Location_Id = 1, Status = true }, layla);
new ContactManager().InsertUpdateContact(new ContactWithCustNameDTO { Contact_Name = "Ahmed", Customer_Id = new CustomerManager().GetCustomer(null, "Deira Hypermarket").Customer_Id, Status = true });
new TargetManager().InsertUpdateTargets(new[] { new TargetDTO { Month = today.Month, Year = today.Year, Sales = 5000, Site_User_Id = sara } });
new DSRManager().InsertUpdateDSRHeader(today, "Morning", new TimeSpan(8, 0, 0), new TimeSpan(13, 0, 0), null, null, null, sara);
// The first row of Layla's visit form, narrowed to Sara, supplies the ids and names copied into
// each visit.
var row = new VisitManager().GetActiveContactCustomerLocation(layla, sara).First();
// Two visits with sales of 1200 and 800 and half of each as collection, so today adds up to 2
// visits, sales 2000 and collection 1000, against a target of 5000.
foreach (var sales in new[] { 1200m, 800m })
    new VisitManager().InsertVisit(new VisitDTO { Customer_Id = row.Customer_Id, Customer_Name = row.Customer_Name, Location_Id = row.Location_Id, Contact_Id = row.Contact_Id,
        Contact_Name = row.Contact_Name, Site_User_Id = sara, Date = today, Sales_LPO_Received = sales, Collection = sales / 2 });

var reports = new ReportManager();
foreach (var day in reports.GetExecutiveReport(today, sara))
    Console.WriteLine($"Sara on {day.Date:yyyy-MM-dd}: {day.Visits} visits, sales {day.Sales_LPO_Received}, collection {day.Collection}");
var month = reports.GetExecutiveTargetsActuals(today, sara);
Console.WriteLine($"Sara this month: sales {month.Actual_Sales} of a target of {month.Sales}");
// Covers the last thirty days. With the last argument true, the report gives one row per
// executive.
foreach (var line in reports.GetManagerReport(today.AddDays(-30), null, 0, 0, 0, "1", layla, null, true))
    Console.WriteLine($"Layla's team, {line.Name}: {line.Visits} visits, sales {line.Sales_LPO_Received}");
