using System;

namespace DTO
{
    /// <summary>
    /// One user's daily header: date, shift, morning and evening in and out times, and comments,
    /// the columns InsertUpdateDSRHeader saves with DSR_Header_Id first.
    /// </summary>
    public class DSRHeaderDTO
    {
        public int DSR_Header_Id { get; set; }
        public DateTime? Date { get; set; }
        public string Shift { get; set; }
        public TimeSpan? MorningIn { get; set; }
        public TimeSpan? MorningOut { get; set; }
        public TimeSpan? EveningIn { get; set; }
        public TimeSpan? EveningOut { get; set; }
        public string Comments { get; set; }
        public int? Site_User_Id { get; set; }
    }
}
