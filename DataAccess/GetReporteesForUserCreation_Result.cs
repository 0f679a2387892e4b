/*
 * Flat row of a user's id and name with the role id, role name and location id.
 */
namespace DataAccess
{
    public class GetReporteesForUserCreation_Result
    {
        public int Site_User_Id { get; set; }
        public string Name { get; set; }
        public int? Role_Id { get; set; }
        public string Role_Name { get; set; }
        public int? Location_Id { get; set; }
    }
}
