namespace DTO
{
    /// <summary>
    /// One menu entry of a role: name, URL, display order and view flag.
    /// </summary>
    public class RoleRightsDTO
    {
        public int? Role_Id { get; set; }
        public string Menu_Name { get; set; }
        public string Menu_Url { get; set; }
        public int? MenuOrder { get; set; }
        public bool? ViewAccess { get; set; }
    }
}
