/*
 * Flat row for one visit: customer, location and contact with their names, the user and day, the
 * objective, times as strings, and the visit's money figures and who updated it.
 */
using System;

namespace DataAccess
{
    public class GetDSR_Result
    {
        public int DSR_Id { get; set; }
        public int? Customer_Id { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public int? Location_Id { get; set; }
        public int? Contact_Id { get; set; }
        public string Contact_Name { get; set; }
        public string Contact_Name_BL { get; set; }
        public string Department { get; set; }
        public string Department_BL { get; set; }
        public string Mobile { get; set; }
        public int? Site_User_Id { get; set; }
        public DateTime? Date { get; set; }
        public int? Objective { get; set; }
        public string Time_In { get; set; }
        public string Time_Out { get; set; }
        public string Time_w_Merchandiser { get; set; }
        /// <summary>
        /// The money figures are nullable decimals, so a figure that was never set stays null
        /// rather than zero.
        /// </summary>
        public decimal? Collection { get; set; }
        public decimal? Secondary_Sales { get; set; }
        public decimal? Sales_LPO_Received { get; set; }
        public decimal? Discount { get; set; }
        public decimal? Sales_Return { get; set; }
        public string Remarks { get; set; }
        public int? Updated_By { get; set; }
    }
}
