/*
 * Location entity keyed by Location_Id. By Entity Framework convention, the nullable Region_Id is
 * the foreign key behind the virtual Region navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace DataAccess
{
    public class Location
    {
        [Key] public int Location_Id { get; set; }
        public string Location_Name { get; set; }
        public int? Region_Id { get; set; }
        public virtual Region Region { get; set; }
    }
}
