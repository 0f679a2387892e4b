/*
 * Flat row of a region's id, name and country id.
 */
namespace DataAccess
{
    public class GetRegion_Result
    {
        public int Region_Id { get; set; }
        public string Region_Name { get; set; }
        public int? Country_Id { get; set; }
    }
}
