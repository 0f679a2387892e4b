namespace DTO
{
    /// <summary>
    /// Id and name of one region and the country it belongs to.
    /// </summary>
    public class RegionDTO
    {
        public int Region_Id { get; set; }
        public string Region_Name { get; set; }
        public int? Country_Id { get; set; }
    }
}
