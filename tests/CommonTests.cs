/*
 * Checks the common lookups against seeded data: absence records per user and day, parameter lists
 * grouped by type id, filters on location, region, country and role, and which linked users count
 * as executives. Each test makes its own users through Database, so emails do not clash in the
 * shared file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLayer;
using DataAccess;
using DTO;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void InsertAbsentUpdatesTheSameDayAndDeleteRemovesIt()
        {
            int user = Database.User("absent@x.com", 5, 1);
            var attendance = new AttendanceManager();
            var day = new DateTime(2026, 3, 2);
            attendance.InsertAbsent(day, user, false);
            // The same user and day again updates the row instead of adding one, so OnLeave
            // becomes true.
            attendance.InsertAbsent(day, user, true);
            Assert.Equal(1, new DalvitiaDSREntities().Absents.Count(a => a.Site_User_Id == user));
            Assert.True(attendance.GetAbsent(user, day, null).OnLeave);
            // The third argument filters on OnLeave: true matches this record and false finds
            // nothing.
            Assert.NotNull(attendance.GetAbsent(user, day, true));
            Assert.Null(attendance.GetAbsent(user, day, false));
            Assert.Null(attendance.GetAbsent(user, day.AddDays(1), null));
            attendance.DeleteAbsent(day, user);
            Assert.Null(attendance.GetAbsent(user, day, null));
            // Deleting a day that has no record must not throw.
            attendance.DeleteAbsent(day, user);
        }

        [Fact]
        public void ParameterListsReturnOnlyTheirGroup()
        {
            var common = new CommonManager();
            var customers = new CustomerManager();
            // Each key is the Parameter_Type_Id that every entry of its list must carry.
            var lists = new Dictionary<int, IList<ParameterDTO>> { [4] = common.GetShiftNames(), [8] = common.GetVisitObjective(), [9] = common.GetLanguages(),
                [10] = common.GetSalesChannel(), [5] = customers.GetBusinessType(), [6] = customers.GetCustomerType(), [7] = customers.GetCustomerGroup() };
            foreach (var list in lists)
            {
                Assert.NotEmpty(list.Value);
                Assert.All(list.Value, p => Assert.Equal(list.Key, p.Parameter_Type_Id));
            }
        }

        [Fact]
        public void GeographyAndRolesFilterByIdNameAndParent()
        {
            var common = new CommonManager();
            Assert.Equal("Deira", Assert.Single(common.GetLocation(1, null, null)).Location_Name);
            // An empty name filters nothing, and a third argument of 1 returns locations 1 and 2.
            Assert.Equal(new[] { 1, 2 }, common.GetLocation(null, "", 1).Select(l => l.Location_Id));
            Assert.Equal(2, common.GetCountry(null, "").Count);
            Assert.Equal(2, Assert.Single(common.GetRegion(null, "Abu Dhabi", null)).Region_Id);
            Assert.Equal(3, Assert.Single(common.GetRegion(null, null, 2)).Region_Id);
            Assert.Equal(3, Assert.Single(common.GetRole(null, "Manager")).Role_Id);
            // Nine parallel workers, each with its own manager, read the countries 300 times, so
            // any failure under concurrent use shows up here.
            System.Threading.Tasks.Parallel.For(0, 9, i => { var each = new CommonManager(); for (int n = 0; n < 300; n++) Assert.Equal(2, each.GetCountry(null, "").Count); });
        }

        [Fact]
        public void LinkedExecutivesAreNamedAndCanBeOnlyExecutives()
        {
            int executive = Database.User("linked.exec@x.com", 5, 1);
            int manager = Database.User("linked.manager@x.com", 3, 1);
            // The boss is linked to one user with role 5 and one with role 3.
            int boss = Database.User("linked.boss@x.com", 1, 1, executive, manager);
            var linked = new CommonManager().GetLinkedExecutives(boss, false);
            Assert.Equal(new[] { "User linked.exec@x.com", "User linked.manager@x.com" }, linked.OrderBy(e => e.Site_User_Id).Select(e => e.Site_User_Name));
            // With true, only the role 5 user is left.
            Assert.Equal(executive, Assert.Single(new CommonManager().GetLinkedExecutives(boss, true)).Site_User_Id);
        }
    }
}
