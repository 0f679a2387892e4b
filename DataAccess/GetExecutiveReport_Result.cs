/*
 * Flat row of one day with its visit count and its sales, collection, secondary sales, discount
 * and return amounts.
 */
using System;

namespace DataAccess
{
    public class GetExecutiveReport_Result
    {
        public DateTime? Date { get; set; }
        public int? Visits { get; set; }
        public decimal? Sales_LPO_Received { get; set; }
        public decimal? Collection { get; set; }
        public decimal? Secondary_Sales { get; set; }
        public decimal? Discount { get; set; }
        public decimal? Sales_Return { get; set; }
    }
}
