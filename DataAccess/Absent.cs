/*
 * Entity for the Absent table, keyed by Absent_Id; Date and Site_User_Id are required here, and
 * OnLeave is optional.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DataAccess
{
    public class Absent
    {
        [Key] public int Absent_Id { get; set; }
        public DateTime Date { get; set; }
        public int Site_User_Id { get; set; }
        public bool? OnLeave { get; set; }
    }
}
