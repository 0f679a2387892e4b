/*
 * One user's day as GetAttendanceAndDSR returns it: the absence and leave flags, the shift with
 * its four clock times, the visit count, and the visited customer names joined into one
 * comma-separated string.
 */
using System;

namespace DTO
{
    public class AttendanceAndDSRDTO
    {
        public DateTime? Date { get; set; }
        public int? Site_User_Id { get; set; }
        public string Name { get; set; }
        public bool? Absent { get; set; }
        public bool? OnLeave { get; set; }
        public string Shift { get; set; }
        public TimeSpan? MorningIn { get; set; }
        public TimeSpan? MorningOut { get; set; }
        public TimeSpan? EveningIn { get; set; }
        public TimeSpan? EveningOut { get; set; }
        public int? Visits { get; set; }
        public string Customers { get; set; }
    }
}
