/*
 * Flat row setting the sales, collection and secondary sales targets beside the matching actual
 * amounts; any of them may be null.
 */
namespace DataAccess
{
    public class GetExecutiveTargetsActuals_Result
    {
        public decimal? Sales { get; set; }
        public decimal? Collection { get; set; }
        public decimal? Secondary_Sales { get; set; }
        public decimal? Actual_Sales { get; set; }
        public decimal? Actual_Collection { get; set; }
        public decimal? Actual_Secondary_Sales { get; set; }
    }
}
