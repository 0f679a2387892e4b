/*
 * Checks customer and contact upkeep through the managers: insert, then update by id; lookup by id
 * or by name; filtering by a country argument and by part of the name; and listing contacts per
 * customer. Customers come from Database.Customer, which also gives each one a contact.
 */
using System.Linq;
using BusinessLayer;
using DTO;
using Xunit;

namespace Tests
{
    public class CustomerTests
    {
        [Fact]
        public void InsertUpdateCustomerAddsThenUpdatesAndGetCustomerTakesTheIdBeforeTheName()
        {
            var customers = new CustomerManager();
            int id = Database.Customer("Al Noor Trading", 1);
            var customer = customers.GetCustomer(id, null);
            customer.Customer_Code = "C-77";
            // Passing the fetched row back with its id updates it, and 9 is stored as Updated_By.
            customers.InsertUpdateCustomer(customer, 9);
            Assert.Equal("C-77", customers.GetCustomer(null, "Al Noor Trading").Customer_Code);
            // The id wins over a name that matches nothing.
            Assert.Equal(9, customers.GetCustomer(id, "no such name").Updated_By);
            // Exactly one row with that name shows that the update added no second row.
            Assert.Single(customers.GetAllCustomer(), c => c.Customer_Name == "Al Noor Trading");
        }

        [Fact]
        public void GetAllCustomerOfACountryKeepsOnlyItsLocations()
        {
            int dubai = Database.Customer("Dubai Mart", 2);
            int muscat = Database.Customer("Muscat Mart", 4);
            // With 2 as the argument, the customer at location 4 is kept and the one at location 2
            // is dropped.
            var omani = new CustomerManager().GetAllCustomer(2).Select(c => c.Customer_Id).ToList();
            Assert.Contains(muscat, omani);
            Assert.DoesNotContain(dubai, omani);
        }

        [Fact]
        public void CustomerSearchMatchesPartOfTheNameInAnyCase()
        {
            var customers = new CustomerManager();
            int id = Database.Customer("Blue Lagoon Stores", 3);
            // A middle part of the name matches regardless of case. The row carries the names of
            // its location, region and country.
            var found = Assert.Single(customers.GetCustomerLocationRegionCountry(1, "lagoon STO"));
            Assert.Equal((id, "Mussafah", "Abu Dhabi", "United Arab Emirates"), (found.Customer_Id, found.Location_Name, found.Region_Name, found.Country_Name));
            Assert.Contains(customers.GetCustomerLocationRegionCountry(1, ""), c => c.Customer_Id == id);
        }

        [Fact]
        public void InsertUpdateContactAddsThenUpdatesAndListsByCustomer()
        {
            var contacts = new ContactManager();
            int first = Database.Customer("Green Grocers", 1);
            int second = Database.Customer("Red Grocers", 1);
            // Given only the customer id, this returns the contact Database.Customer made, with
            // the customer's name joined in.
            var contact = contacts.GetContact(null, first);
            Assert.Equal("Green Grocers", contact.Customer_Name);
            contact.Mobile = "0501234567";
            contacts.InsertUpdateContact(contact);
            Assert.Equal("0501234567", contacts.GetContact(contact.Contact_Id, null).Mobile);
            // With no Contact_Id, this inserts a second contact.
            contacts.InsertUpdateContact(new ContactWithCustNameDTO { Contact_Name = "Second buyer", Customer_Id = first, Status = true });
            Assert.Equal(2, contacts.GetCustomerContacts(first).Count);
            // A null customer lists the contacts of every customer.
            Assert.Single(contacts.GetCustomerContacts(null), c => c.Customer_Id == second);
        }
    }
}
