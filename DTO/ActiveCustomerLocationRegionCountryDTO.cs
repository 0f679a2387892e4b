/*
 * One active customer flattened with the ids and names of its location, region and country, the
 * columns GetActiveCustomerLocationRegionCountry joins together.
 */
namespace DTO
{
    public class ActiveCustomerLocationRegionCountryDTO
    {
        public int Customer_Id { get; set; }
        public string Customer_Code { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public int? Location_Id { get; set; }
        public string Location_Name { get; set; }
        public int? Region_Id { get; set; }
        public string Region_Name { get; set; }
        public int? Country_Id { get; set; }
        public string Country_Name { get; set; }
    }
}
