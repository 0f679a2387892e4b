/*
 * Entity mapped to the Country table, keyed by Country_Id.
 */
using System.ComponentModel.DataAnnotations;

namespace DataAccess
{
    public class Country
    {
        [Key] public int Country_Id { get; set; }
        public string Country_Name { get; set; }
    }
}
