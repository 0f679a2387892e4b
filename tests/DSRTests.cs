/*
 * Checks the day-report side: monthly targets saved and then overwritten, the daily header written
 * and then rewritten, and the visit form and visit records of an executive and a linked manager.
 * Each test works on its own user made through Database.
 */
using System;
using System.Linq;
using BusinessLayer;
using DTO;
using Xunit;

namespace Tests
{
    public class DSRTests
    {
        [Fact]
        public void InsertUpdateTargetsSavesAndUpdatesTheMonth()
        {
            int user = Database.User("target@x.com", 5, 1);
            var targets = new TargetManager();
            targets.InsertUpdateTargets(new[] { new TargetDTO { Month = 1, Year = 2026, Sales = 1000, Site_User_Id = user }, new TargetDTO { Month = 2, Year = 2026, Sales = 2000, Site_User_Id = user },
                new TargetDTO { Month = 1, Year = 2025, Sales = 500, Site_User_Id = user } });
            // The same user, month and year again replaces the February target with 2500 instead
            // of adding a row.
            targets.InsertUpdateTargets(new[] { new TargetDTO { Month = 2, Year = 2026, Sales = 2500, Site_User_Id = user } });
            // Asking for 2026 leaves out the 2025 target. The months come back in order, January
            // and then February.
            Assert.Equal(new decimal?[] { 1000, 2500 }, targets.GetTarget(user, 2026).Select(t => t.Sales));
        }

        [Fact]
        public void InsertUpdateDSRHeaderRecordsThenUpdatesTheDay()
        {
            int user = Database.User("header@x.com", 5, 1);
            var dsr = new DSRManager();
            var day = new DateTime(2026, 4, 6);
            dsr.InsertUpdateDSRHeader(day, "Split", new TimeSpan(8, 0, 0), null, null, null, "first", user);
            // A second call for the same user and day overwrites the header's times and comments.
            dsr.InsertUpdateDSRHeader(day, "Split", new TimeSpan(8, 30, 0), null, null, null, "late start", user);
            var header = dsr.GetDsrHeader(user, day);
            Assert.Equal((new TimeSpan(8, 30, 0), (TimeSpan?)null, "late start"), (header.MorningIn, header.MorningOut, header.Comments));
            // The next day has no header and gives null.
            Assert.Null(dsr.GetDsrHeader(user, day.AddDays(1)));
        }

        [Fact]
        public void VisitFormOffersTheTeamsContactsAndVisitsAreRecorded()
        {
            // The executive is at location 2; the manager is at location 3 and linked to the
            // executive.
            int executive = Database.User("visit.exec@x.com", 5, 2);
            int manager = Database.User("visit.manager@x.com", 3, 3, executive);
            int jebelAli = Database.Customer("Jebel Ali Supplies", 2);
            int mussafah = Database.Customer("Mussafah Supplies", 3);
            var visits = new VisitManager();
            var form = visits.GetActiveContactCustomerLocation(manager, null);
            // With no executive given, the manager's own rows offer the customer at the manager's
            // location but not the one at the executive's location.
            Assert.Contains(form, r => r.Site_User_Id == manager && r.Customer_Id == mussafah);
            Assert.DoesNotContain(form, r => r.Site_User_Id == manager && r.Customer_Id == jebelAli);
            // Naming the executive narrows the form to that executive's rows.
            Assert.All(visits.GetActiveContactCustomerLocation(manager, executive), r => Assert.Equal(executive, r.Site_User_Id));
            var day = new DateTime(2026, 4, 7);
            Database.Visit(executive, jebelAli, day, 120.5m);
            var listed = Assert.Single(new DSRManager().GetDsrContactCustomerLocation(executive, day));
            // The 9:00 time in comes from Database.Visit; the contact and location names are
            // joined in.
            Assert.Equal(("Buyer of Jebel Ali Supplies", "Jebel Ali", new TimeSpan(9, 0, 0)), (listed.Contact_Name, listed.Location_Name, listed.Time_In));
            var visit = new DSRManager().GetDSR(listed.DSR_Id);
            visit.Time_Out = new TimeSpan(10, 15, 0);
            // Only Time_Out changes; after reloading, the sales figure is still 120.5.
            visits.UpdateVisit(visit);
            visit = new DSRManager().GetDSR(listed.DSR_Id);
            Assert.Equal((new TimeSpan(10, 15, 0), 120.5m), (visit.Time_Out, visit.Sales_LPO_Received));
        }
    }
}
