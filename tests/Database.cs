/*
 * Sets up the shared test database once and gives tests helpers that make users, customers with a
 * contact, and visits through the business managers. Tests run one at a time, as the assembly
 * attribute requires, because they all share the one file.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using BusinessLayer;
using DataAccess;
using DTO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // One fresh database file for the whole run, made from Schema.sql; each test makes its own users and customers.
    public static class Database
    {
        /// <summary>
        /// Runs once when the test assembly loads, before any test touches the database.
        /// </summary>
        [ModuleInitializer]
        public static void Create()
        {
            File.Delete("Tests.db");
            DalvitiaDSREntities.ConnectionString = "Data Source=Tests.db";
            // Schema.sql is read relative to the working directory.
            new DalvitiaDSREntities().Database.ExecuteSqlCommand(File.ReadAllText("Schema.sql"));
        }

        public static int User(string email, int role, int location, params int[] executives)
        {
            var users = new UserManager();
            users.InsertUpdateUser(new UserDTO { Name = "User " + email, Email = email, Password = "secret", Role_Id = role, Location_Id = location, Status = true, LinkedExecutiveIds = executives.ToList() });
            // The new id is read back by email, so each test must use an email that no other test
            // uses.
            return users.IsValidEmail(email).Site_User_Id;
        }

        public static int Customer(string name, int location, bool keyAccount = true)
        {
            var customers = new CustomerManager();
            // Updated_By is 1. The id is then found by name, so customer names must be unique
            // across tests.
            customers.InsertUpdateCustomer(new CustomerDTO { Customer_Name = name, Location_Id = location, Key_Account = keyAccount, Status = true }, 1);
            int id = customers.GetCustomer(null, name).Customer_Id;
            new ContactManager().InsertUpdateContact(new ContactWithCustNameDTO { Contact_Name = "Buyer of " + name, Customer_Id = id, Status = true });
            return id;
        }

        // A visit copied from the visit form's row for that customer, as the front end makes it.
        public static void Visit(int executive, int customer, DateTime date, decimal sales)
        {
            // First throws if the executive's form offers no row for that customer.
            var row = new VisitManager().GetActiveContactCustomerLocation(executive, null).First(r => r.Customer_Id == customer);
            // Collection is fixed at 10 per visit, and the report tests' totals depend on it.
            new VisitManager().InsertVisit(new VisitDTO { Customer_Id = customer, Customer_Name = row.Customer_Name, Location_Id = row.Location_Id, Contact_Id = row.Contact_Id, Contact_Name = row.Contact_Name,
                Site_User_Id = executive, Date = date, Time_In = new TimeSpan(9, 0, 0), Sales_LPO_Received = sales, Collection = 10, Secondary_Sales = 1, Discount = 2, Sales_Return = 3 });
        }
    }
}
