/*
 * Id and name of one country, the Country table's columns.
 */
namespace DTO
{
    public class CountryDTO
    {
        public int Country_Id { get; set; }
        public string Country_Name { get; set; }
    }
}
