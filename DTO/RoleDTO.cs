namespace DTO
{
    /// <summary>
    /// Id and name of one role.
    /// </summary>
    public class RoleDTO
    {
        public int Role_Id { get; set; }
        public string Role_Name { get; set; }
    }
}
