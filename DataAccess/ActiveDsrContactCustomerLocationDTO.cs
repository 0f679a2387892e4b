/*
 * One visit's customer, contact and location ids and names, with its objective and in and out
 * times; a plain holder with no key that is not one of the context's sets.
 */
using System;

namespace DataAccess
{
    public class ActiveDsrContactCustomerLocationDTO
    {
        public int DSR_Id { get; set; }
        public int? Customer_Id { get; set; }
        public string Customer_Name { get; set; }
        public int? Contact_Id { get; set; }
        public string Contact_Name { get; set; }
        public int? Location_Id { get; set; }
        public string Location_Name { get; set; }
        public int? Objective { get; set; }
        public TimeSpan? Time_In { get; set; }
        public TimeSpan? Time_Out { get; set; }
    }
}
