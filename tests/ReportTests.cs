/*
 * Checks the reports against visits made with Database.Visit: the attendance and visits grid of a
 * manager's team, the per-day executive report, the month's targets beside actuals, and the
 * manager report grouped by executive or by customer. Each visit collects 10, so collection totals
 * are ten times the visit count.
 */
using System;
using System.Linq;
using BusinessLayer;
using DTO;
using Xunit;

namespace Tests
{
    public class ReportTests
    {
        [Fact]
        public void AttendanceAndDSRGivesOneRowPerUserAndDay()
        {
            int present = Database.User("attendance.present@x.com", 5, 1);
            int absent = Database.User("attendance.absent@x.com", 5, 1);
            int manager = Database.User("attendance.manager@x.com", 3, 1, present, absent);
            int customer = Database.Customer("Attendance Foods", 1);
            DateTime today = DateTime.Today, yesterday = today.AddDays(-1);
            new DSRManager().InsertUpdateDSRHeader(today, "Morning", new TimeSpan(8, 0, 0), null, null, null, null, present);
            Database.Visit(present, customer, today, 1);
            Database.Visit(present, customer, today, 2);
            new AttendanceManager().InsertAbsent(yesterday, absent, true);
            var common = new CommonManager();
            var row = Assert.Single(common.GetAttandanceAndDSR(null, null, manager, null));
            // One row for the present user: morning in at 8:00, 2 visits, the customer named once
            // per visit with a comma between, and not absent.
            Assert.Equal((present, new TimeSpan(8, 0, 0), 2, "Attendance Foods, Attendance Foods", false), (row.Site_User_Id, row.MorningIn, row.Visits, row.Customers, row.Absent));
            Assert.Equal(2, common.GetAttandanceAndDSR(2, null, manager, null).Count);
            row = Assert.Single(common.GetAttandanceAndDSR(null, yesterday, manager, null));
            // Asking for yesterday finds only the absent user, flagged both absent and on leave.
            Assert.Equal((absent, true, true), (row.Site_User_Id, row.Absent, row.OnLeave));
            Assert.Equal(absent, Assert.Single(common.GetAttandanceAndDSR(7, null, manager, absent)).Site_User_Id);
        }

        [Fact]
        public void ExecutiveAndManagerReportsSumTheVisits()
        {
            int dubai = Database.User("report.dubai@x.com", 5, 1);
            int muscat = Database.User("report.muscat@x.com", 5, 4);
            int manager = Database.User("report.manager@x.com", 3, 1, dubai, muscat);
            int key = Database.Customer("Report Key Account", 1);
            int other = Database.Customer("Report Small Shop", 1, false);
            int omani = Database.Customer("Report Muscat Shop", 4);
            DateTime first = new DateTime(2026, 5, 4), second = first.AddDays(1);
            Database.Visit(dubai, key, first, 100);
            Database.Visit(dubai, other, first, 50);
            // Dubai has 100 and 50 on the first day and 20 on the second; Muscat has 7 on the
            // first day.
            Database.Visit(dubai, key, second, 20);
            Database.Visit(muscat, omani, first, 7);
            new TargetManager().InsertUpdateTargets(new[] { new TargetDTO { Month = 5, Year = 2026, Sales = 1000, Site_User_Id = dubai } });
            var reports = new ReportManager();

            // The first day has 2 visits, sales of 100 + 50 = 150 and 2 × 10 = 20 collected; the
            // second day has one visit, with sales of 20 and 10 collected.
            Assert.Equal(new[] { (first, 2, 150m, 20m), (second, 1, 20m, 10m) }, reports.GetExecutiveReport(first, dubai).Select(d => (d.Date.Value, d.Visits.Value, d.Sales_LPO_Received.Value, d.Collection.Value)));
            var month = reports.GetExecutiveTargetsActuals(first, dubai);
            // The May target is 1000. The actuals add all three Dubai visits, 100 + 50 + 20 = 170,
            // with 3 × 10 = 30 collected.
            Assert.Equal((1000m, 170m, 30m), (month.Sales, month.Actual_Sales, month.Actual_Collection));
            month = reports.GetExecutiveTargetsActuals(first, muscat);
            // Without a target, the target is null while the actual figures still come through.
            Assert.Equal((null, 7m), (month.Sales, month.Actual_Sales));

            var executives = reports.GetManagerReport(first, null, 0, 0, 0, "1", manager, null, true);
            // Grouped by executive: Dubai has 3 visits totalling 170 and Muscat 1 visit of 7.
            Assert.Equal(new[] { (dubai, 3, 170m), (muscat, 1, 7m) }, executives.Select(r => (r.Site_User_Id.Value, r.Visits.Value, r.Sales_LPO_Received.Value)).OrderBy(r => r.Item1));
            var customers = reports.GetManagerReport(first, first, 1, 0, 0, "1", manager, null, false);
            // Ending on the first day with 1 as the third argument leaves first-day sales only,
            // 100 and 50, and no Muscat shop.
            Assert.Equal(new[] { (key, 100m), (other, 50m) }, customers.Select(r => (r.Customer_Id.Value, r.Sales_LPO_Received.Value)).OrderBy(r => r.Item1));
            Assert.Equal(key, Assert.Single(reports.GetManagerReport(first, first, 0, 1, 1, "2", manager, dubai, false)).Customer_Id);
            // With "3", only the shop made with keyAccount false remains.
            Assert.Equal(other, Assert.Single(reports.GetManagerReport(first, null, 0, 0, 0, "3", manager, null, false)).Customer_Id);
        }
    }
}
