/*
 * A user flattened with the ids and names of their role, location, region and country, as
 * GetUserRoleLocationRegionCountry returns them through left joins, so every joined field may be
 * null; it carries no Password.
 */
namespace DTO
{
    public class UserRoleLocationRegionCountryDTO
    {
        public int Site_User_Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Employee_Code { get; set; }
        public bool? Status { get; set; }
        public int? Role_Id { get; set; }
        public string Role_Name { get; set; }
        public int? Location_Id { get; set; }
        public string Location_Name { get; set; }
        public int? Region_Id { get; set; }
        public string Region_Name { get; set; }
        public int? Country_Id { get; set; }
        public string Country_Name { get; set; }
    }
}
