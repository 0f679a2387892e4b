/*
 * Flat row of one user's targets for a month and year: sales, collection and secondary sales
 * amounts.
 */
namespace DataAccess
{
    public class GetTarget_Result
    {
        public int Target_Id { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
        public decimal? Sales { get; set; }
        public decimal? Collection { get; set; }
        public decimal? Secondary_Sales { get; set; }
        public int? Site_User_Id { get; set; }
    }
}
