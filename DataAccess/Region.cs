/*
 * Region entity keyed by Region_Id, holding its name and a plain country id with no navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace DataAccess
{
    public class Region
    {
        [Key] public int Region_Id { get; set; }
        public string Region_Name { get; set; }
        public int? Country_Id { get; set; }
    }
}
