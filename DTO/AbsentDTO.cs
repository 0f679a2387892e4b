/*
 * Absence record for one user on one date; every field but the key is nullable.
 */
using System;

namespace DTO
{
    public class AbsentDTO
    {
        public int Absent_Id { get; set; }
        public DateTime? Date { get; set; }
        public int? Site_User_Id { get; set; }
        public bool? OnLeave { get; set; }
    }
}
