namespace DTO
{
    /// <summary>
    /// One row of GetManagerReport: the visit count and summed amounts either per executive, with
    /// Site_User_Id and Name set, or per customer, with Customer_Id and Customer_Name set instead.
    /// </summary>
    public class ManagerReportDTO
    {
        public int? Site_User_Id { get; set; }
        public string Name { get; set; }
        public int? Customer_Id { get; set; }
        public string Customer_Name { get; set; }
        public int? Visits { get; set; }
        public decimal? Sales_LPO_Received { get; set; }
        public decimal? Collection { get; set; }
        public decimal? Secondary_Sales { get; set; }
        public decimal? Discount { get; set; }
        public decimal? Sales_Return { get; set; }
    }
}
