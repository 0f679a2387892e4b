/*
 * Supplies customer records and the parameter lists used to classify customers, and saves customer
 * profiles. Most reads go through query functions on the inherited context. One overload reads the
 * Customers entity set directly. Results are mapped into DTOs with AutoMapper's static Mapper
 * after each method registers its own map. Single lookups keep the first row or return null, while
 * list reads map every row. Saving passes the DTO's fields, plus the id of the updating user, to
 * one insert-or-update function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class CustomerManager : BLBase
    {
        /// <summary>
        /// to get the list of business type
        /// </summary>
        /// <returns></returns>
        public IList<ParameterDTO> GetBusinessType()
        {
            // Category 5 with zeros for the other two arguments; the customer type and group lists
            // below use 6 and 7 the same way.
            IList<GetParameter_Result> result = context.GetParameter(5, 0, 0).ToList<GetParameter_Result>();
            IList<ParameterDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetParameter_Result, ParameterDTO>();
                ret = Mapper.Map<IList<GetParameter_Result>, IList<ParameterDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// to get the customer type
        /// </summary>
        /// <returns></returns>
        public IList<ParameterDTO> GetCustomerType()
        {
            IList<GetParameter_Result> result = context.GetParameter(6, 0, 0).ToList<GetParameter_Result>();
            IList<ParameterDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetParameter_Result, ParameterDTO>();
                ret = Mapper.Map<IList<GetParameter_Result>, IList<ParameterDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// to get the list of customer group
        /// </summary>
        /// <returns></returns>
        public IList<ParameterDTO> GetCustomerGroup()
        {
            IList<GetParameter_Result> result = context.GetParameter(7, 0, 0).ToList<GetParameter_Result>();
            IList<ParameterDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetParameter_Result, ParameterDTO>();
                ret = Mapper.Map<IList<GetParameter_Result>, IList<ParameterDTO>>(result);
            }
            return ret;
        }


        /// <summary>
        /// Get the information about a Customer 
        /// </summary>
        /// <param name="Customer_Id">Customer_Id</param>
        /// <returns>CustomerDTO</returns>
        public CustomerDTO GetCustomer(int? Customer_Id, String Customer_Name)
        {
            GetCustomer_Result result = null;
            // Customer_Id wins when given: it goes in the first position and the name is ignored.
            // Only a null id sends Customer_Name, in the third position, so GetCustomer(7, "X")
            // searches by 7 alone while GetCustomer(null, "X") searches by name.
            if (Customer_Id != null)
                result = context.GetCustomer(Customer_Id, null, null, null, null, null, null, null, null, null, null).FirstOrDefault();
            else
                result = context.GetCustomer(null, null, Customer_Name, null, null, null, null, null, null, null, null).FirstOrDefault();
            CustomerDTO ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetCustomer_Result, CustomerDTO>();
                ret = Mapper.Map<GetCustomer_Result, CustomerDTO>(result);
            }
            return ret;
        }



        /// <summary>
        /// to get the list of active customer
        /// </summary>
        /// <returns></returns>
        public IList<CustomerDTO> GetAllCustomer()
        {
            // All eleven filter arguments are null, so the query function alone decides which
            // customers come back.
            IList<GetCustomer_Result> result = context.GetCustomer(null, null, null, null, null, null, null, null, null, null, null).ToList<GetCustomer_Result>();
            IList<CustomerDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetCustomer_Result, CustomerDTO>();
                ret = Mapper.Map<IList<GetCustomer_Result>, IList<CustomerDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// This overload skips the query function and reads the Customers entity set directly,
        /// matching each customer's Location.Region.Country_Id, and maps the entity type Customer
        /// rather than a result row.
        /// </summary>
        public IList<CustomerDTO> GetAllCustomer(int Country_Id)
        {
            // Distinct drops repeated customer entities before the list is built.
            IList<Customer> result = context.Customers.Where(c => c.Location.Region.Country_Id == Country_Id).Distinct().ToList<Customer>();
            IList<CustomerDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<Customer, CustomerDTO>();
                ret = Mapper.Map<IList<Customer>, IList<CustomerDTO>>(result);
            }
            return ret;
        }
        
        /// <summary>
        /// Inserts or Updates the profile for a customer 
        /// </summary>
        /// <param name="Customer">CustomerDTO</param>
        public void InsertUpdateCustomer(CustomerDTO Customer, int UpdateUserId)
        {
            System.Data.Entity.Core.Objects.ObjectParameter outParam = new System.Data.Entity.Core.Objects.ObjectParameter("CustId", typeof(int));
            // Positional call: UpdateUserId sits between Status and Sales_Channel, and the CustId
            // output parameter fills the last slot.
            context.InsertUpdateCustomer(Customer.Customer_Id, Customer.Customer_Code, Customer.Customer_Name, Customer.Customer_Name_BL, Customer.Business_Type, Customer.Customer_Type, Customer.Customer_Group, Customer.Location_Id, Customer.Key_Account, Customer.Status, UpdateUserId, Customer.Sales_Channel, outParam);
        }

        public IList<ActiveCustomerLocationRegionCountryDTO> GetCustomerLocationRegionCountry(int UserId, string SearchCustomer)
        {
            IList<GetActiveCustomerLocationRegionCountry_Result> result = null;
            // A null or empty SearchCustomer keeps every row. Otherwise the function is still
            // called with null and the rows are filtered in memory afterwards, keeping names whose
            // lowercase form contains the lowercase search text, so "ab" keeps "Cabot".
            if(string.IsNullOrEmpty(SearchCustomer))
                result = context.GetActiveCustomerLocationRegionCountry(null).ToList<GetActiveCustomerLocationRegionCountry_Result>();
            else
                result = context.GetActiveCustomerLocationRegionCountry(null).Where(c=>c.Customer_Name.ToLower().Contains(SearchCustomer.ToLower())).ToList<GetActiveCustomerLocationRegionCountry_Result>();
            IList<ActiveCustomerLocationRegionCountryDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetActiveCustomerLocationRegionCountry_Result, ActiveCustomerLocationRegionCountryDTO>();
                ret = Mapper.Map<IList<GetActiveCustomerLocationRegionCountry_Result>, IList<ActiveCustomerLocationRegionCountryDTO>>(result);
            }
            return ret;
        }

    }
}
