/*
 * Holds one absence row: its id, the day, the user and whether it was leave.
 */
using System;

namespace DataAccess
{
    public class GetAbsent_Result
    {
        public int Absent_Id { get; set; }
        public DateTime? Date { get; set; }
        public int? Site_User_Id { get; set; }
        public bool? OnLeave { get; set; }
    }
}
