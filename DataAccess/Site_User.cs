/*
 * User entity keyed by Site_User_Id. It holds name, password, email, employee code and status,
 * with role, location and language as plain nullable ids.
 */
using System.ComponentModel.DataAnnotations;

namespace DataAccess
{
    public class Site_User
    {
        [Key] public int Site_User_Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public int? Role_Id { get; set; }
        public int? Location_Id { get; set; }
        public string Employee_Code { get; set; }
        public bool? Status { get; set; }
        public int? Language_Id { get; set; }
    }
}
