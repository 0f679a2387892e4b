namespace DTO
{
    /// <summary>
    /// Id and display name of one site user.
    /// </summary>
    public class ManagerExecutivesDTO
    {
        public int Site_User_Id { get; set; }
        public string Site_User_Name { get; set; }
    }
}
