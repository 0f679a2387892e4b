/*
 * Customer fields matching the Customer columns InsertUpdateCustomer writes; Status and
 * Key_Account are nullable flags, and Location_Id links the customer to the location the
 * active-customer joins follow.
 */
namespace DTO
{
    public class CustomerDTO
    {
        public int Customer_Id { get; set; }
        public string Customer_Code { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public int? Business_Type { get; set; }
        public int? Customer_Type { get; set; }
        public int? Customer_Group { get; set; }
        public int? Location_Id { get; set; }
        public bool? Key_Account { get; set; }
        public bool? Status { get; set; }
        public int? Updated_By { get; set; }
        public int? Sales_Channel { get; set; }
    }
}
