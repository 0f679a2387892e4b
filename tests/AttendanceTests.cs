using System;
using BusinessLayer;
using Xunit;

namespace Tests
{
    public class AttendanceTests
    {
        public AttendanceTests() { Database.Ready(); }

        [Fact]
        public void InsertAbsentRecordsThenUpdatesTheSameDay()
        {
            var attendance = new AttendanceManager();
            var day = new DateTime(2026, 3, 2);
            attendance.InsertAbsent(day, 900, false);
            attendance.InsertAbsent(day, 900, true);
            var absent = attendance.GetAbsent(900, day, null);
            Assert.True(absent.OnLeave);
            Assert.Null(attendance.GetAbsent(900, day, false));
            attendance.DeleteAbsent(day, 900);
            Assert.Null(attendance.GetAbsent(900, day, null));
        }
    }
}
