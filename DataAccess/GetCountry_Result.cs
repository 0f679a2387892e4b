/*
 * Flat row of a country's id and name.
 */
namespace DataAccess
{
    public class GetCountry_Result
    {
        public int Country_Id { get; set; }
        public string Country_Name { get; set; }
    }
}
