/*
 * A site user with password, email, role, location, employee code, status and language, plus the
 * ids of executives linked to them as manager.
 */
using System.Collections.Generic;

namespace DTO
{
    public class UserDTO
    {
        public int Site_User_Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public int? Role_Id { get; set; }
        public string Role_Name { get; set; }
        public int? Location_Id { get; set; }
        public string Employee_Code { get; set; }
        public bool? Status { get; set; }
        public int? Language_Id { get; set; }
        public int? Country_Id { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is never null unless a caller assigns null.
        /// </summary>
        public List<int> LinkedExecutiveIds { get; set; } = new List<int>();
    }
}
