/*
 * Flat row pairing a user with a customer, its location and one contact. The customer, contact and
 * department names each sit beside a second column ending in BL.
 */
namespace DataAccess
{
    public class GetActiveContactCustomerLocation_Result
    {
        public int? Site_User_Id { get; set; }
        public int? Customer_Id { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public int? Location_Id { get; set; }
        public string Location_Name { get; set; }
        public int Contact_Id { get; set; }
        public string Contact_Name { get; set; }
        public string Contact_Name_BL { get; set; }
        public string Department { get; set; }
        public string Department_BL { get; set; }
        public string Mobile { get; set; }
    }
}
