/*
 * Flat row for a user's day: the shift, the morning and evening in and out times as strings, and
 * comments, keyed by the header id.
 */
using System;

namespace DataAccess
{
    public class GetDSRHeader_Result
    {
        public int DSR_Header_Id { get; set; }
        public DateTime? Date { get; set; }
        public string Shift { get; set; }
        public string MorningIn { get; set; }
        public string MorningOut { get; set; }
        public string EveningIn { get; set; }
        public string EveningOut { get; set; }
        public string Comments { get; set; }
        public int? Site_User_Id { get; set; }
    }
}
