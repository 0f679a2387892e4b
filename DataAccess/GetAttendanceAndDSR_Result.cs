/*
 * Flat row for one user on one day. It holds absence and leave flags, the shift, its four in and
 * out times as strings, a visit count and the customers as one string.
 */
using System;

namespace DataAccess
{
    public class GetAttendanceAndDSR_Result
    {
        public DateTime? Date { get; set; }
        public int? Site_User_Id { get; set; }
        public string Name { get; set; }
        public bool? Absent { get; set; }
        public bool? OnLeave { get; set; }
        public string Shift { get; set; }
        public string MorningIn { get; set; }
        public string MorningOut { get; set; }
        public string EveningIn { get; set; }
        public string EveningOut { get; set; }
        public int? Visits { get; set; }
        public string Customers { get; set; }
    }
}
