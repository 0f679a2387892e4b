/*
 * Flat row of a parameter: its id, type id, name and optional parent id.
 */
namespace DataAccess
{
    public class GetParameter_Result
    {
        public int Parameter_Id { get; set; }
        public int? Parameter_Type_Id { get; set; }
        public string Parameter_Name { get; set; }
        public int? Parent_Id { get; set; }
    }
}
