/*
 * Reads and writes contacts through functions on the inherited context. Both reads call
 * GetContactWithCustName with only the contact-id and customer-id positions filled, then map the
 * rows to ContactWithCustNameDTO, keeping one row for a single lookup or every row for a customer.
 * The write hands the DTO's fields to InsertUpdateContact.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class ContactManager : BLBase
    {
        /// <summary>
        /// Get the information about a Contact 
        /// </summary>
        /// <param name="ContactId">Contact Id</param>
        /// <param name="CustomerId">Customer Id</param>
        /// <returns>ContactWithCustNameDTO</returns>
        public ContactWithCustNameDTO GetContact(int? ContactId, int? CustomerId)
        {
            // The nine arguments are positional: ContactId first, CustomerId fifth, the rest null.
            // Only the first returned row is kept, so a lookup matching several contacts yields
            // one, and no match gives null.
            GetContactWithCustName_Result result = context.GetContactWithCustName(ContactId, null, null, null, CustomerId, null, null, null, null).FirstOrDefault<GetContactWithCustName_Result>();
            ContactWithCustNameDTO ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetContactWithCustName_Result, ContactWithCustNameDTO>();
                ret = Mapper.Map<GetContactWithCustName_Result, ContactWithCustNameDTO>(result);
            }
            return ret;
        }

        /// <summary>
        /// Gets a list of Contacts or All the contacts of a Customer
        /// </summary>
        /// <param name="CustomerId">Customer Id</param>
        /// <returns>IList<ContactWithCustNameDTO></returns>
        public IList<ContactWithCustNameDTO> GetCustomerContacts(int? CustomerId)
        {
            // The same call with ContactId null, so every row matched for the customer is mapped.
            IList<GetContactWithCustName_Result> result = context.GetContactWithCustName(null, null, null, null, CustomerId, null, null, null, null).ToList<GetContactWithCustName_Result>();
            IList<ContactWithCustNameDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetContactWithCustName_Result, ContactWithCustNameDTO>();
                ret = Mapper.Map<IList<GetContactWithCustName_Result>, IList<ContactWithCustNameDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// Inserts or Updates the profile for a Contact 
        /// </summary>
        /// <param name="Contact">ContactWithCustNameDTO</param>
        public void InsertUpdateContact(ContactWithCustNameDTO Contact)
        {
            // ObjectParameter is how Entity Framework function imports return an output value;
            // this one is named Cont_Id, typed int, and fills the last argument.
            System.Data.Entity.Core.Objects.ObjectParameter outParam = new System.Data.Entity.Core.Objects.ObjectParameter("Cont_Id", typeof(int));
            // The arguments follow the function's positional order, so swapping two strings such
            // as Contact_Name and Department would still compile but store each in the other's
            // column.
            context.InsertUpdateContact(Contact.Contact_Id, Contact.Contact_Name, Contact.Contact_Name_BL, Contact.Customer_Id, Contact.Department, Contact.Department_BL, Contact.Mobile, Contact.Status, outParam);
        }   

    }
}
