using System;
using System.Linq;
using BusinessLayer;
using DataAccess;
using Xunit;

namespace Tests
{
    public class AttendanceTests
    {
        [Fact]
        public void InsertAbsentUpdatesTheSameDayAndDeleteRemovesIt()
        {
            int user = Database.User("absent@x.com", 5, 1);
            var attendance = new AttendanceManager();
            var day = new DateTime(2026, 3, 2);
            attendance.InsertAbsent(day, user, false);
            attendance.InsertAbsent(day, user, true);
            Assert.Equal(1, new DalvitiaDSREntities().Absents.Count(a => a.Site_User_Id == user));
            Assert.True(attendance.GetAbsent(user, day, null).OnLeave);
            Assert.NotNull(attendance.GetAbsent(user, day, true));
            Assert.Null(attendance.GetAbsent(user, day, false));
            Assert.Null(attendance.GetAbsent(user, day.AddDays(1), null));
            attendance.DeleteAbsent(day, user);
            Assert.Null(attendance.GetAbsent(user, day, null));
            attendance.DeleteAbsent(day, user);
        }
    }
}
