/*
 * Flat row of a location's id, name and region id.
 */
namespace DataAccess
{
    public class GetLocation_Result
    {
        public int Location_Id { get; set; }
        public string Location_Name { get; set; }
        public int? Region_Id { get; set; }
    }
}
