/*
 * xUnit tests run UserManager, and CommonManager for linked executives, against a database seeded
 * by Database.User, which returns the new user's id. Each test seeds users with its own email
 * addresses and asserts on what the managers read back. The tests cover login, updates, email
 * checks, password changes, role rights, search, reportees, executive links and the location list.
 */
using System.Linq;
using BusinessLayer;
using Xunit;

namespace Tests
{
    public class UserTests
    {
        [Fact]
        public void InsertUpdateUserCreatesAndUpdatesAndGetUserLogsIn()
        {
            var users = new UserManager();
            int executive = Database.User("login.exec@x.com", 5, 1);
            int id = Database.User("login@x.com", 3, 4);
            // With a null id, GetUser looks the user up by email and password.
            var user = users.GetUser(null, "login@x.com", "secret");
            Assert.Equal((id, "Manager", 2), (user.Site_User_Id, user.Role_Name, user.Country_Id));
            // A wrong password gives null rather than throwing.
            Assert.Null(users.GetUser(null, "login@x.com", "wrong"));
            user.Name = "Renamed";
            user.LinkedExecutiveIds.Add(executive);
            // The object keeps its existing Site_User_Id, so this saves over the same row, and the
            // executive link added above is stored as well, as the last assertion checks.
            users.InsertUpdateUser(user);
            Assert.Equal("Renamed", users.GetUser(null, "login@x.com", "secret").Name);
            Assert.Equal("Renamed", users.GetUser(id, null, null).Name);
            Assert.Single(new CommonManager().GetLinkedExecutives(id, false));
        }

        [Fact]
        public void EmailLookups()
        {
            var users = new UserManager();
            int id = Database.User("mail@x.com", 5, 1);
            Assert.Equal(id, users.IsValidEmail("mail@x.com").Site_User_Id);
            Assert.Null(users.IsValidEmail("nobody@x.com"));
            Assert.True(users.IsEmailDuplicate("mail@x.com"));
            Assert.False(users.IsEmailDuplicate("nobody@x.com"));
        }

        [Fact]
        public void ChangePasswordSetsTheGivenOrARandomOne()
        {
            var users = new UserManager();
            int id = Database.User("password@x.com", 5, 1);
            users.ChangePassword(id, "new-one");
            Assert.NotNull(users.GetUser(null, "password@x.com", "new-one"));
            // An empty password makes ChangePassword choose a random one, which the last assertion
            // reads straight from the entity set and expects to be eight letters or digits.
            users.ChangePassword(id, "");
            Assert.Null(users.GetUser(null, "password@x.com", "new-one"));
            Assert.Matches("^[A-Za-z0-9]{8}$", new DataAccess.DalvitiaDSREntities().Site_User.Single(u => u.Site_User_Id == id).Password);
        }

        [Fact]
        public void GetRoleRightsKeepsViewableRowsInMenuOrder()
        {
            // Role 3 is expected to get exactly these two menus, in this order.
            Assert.Equal(new[] { "Targets", "Manager Report" }, new UserManager().GetRoleRights(3).Select(r => r.Menu_Name));
        }

        [Fact]
        public void UserSearchFiltersByStatusIdsAndPartOfTheText()
        {
            var users = new UserManager();
            int active = Database.User("search.one@x.com", 5, 4);
            var inactive = users.IsValidEmail("search.one@x.com");
            // Resetting the id to 0 makes InsertUpdateUser add a second, inactive user instead of
            // overwriting the first, so the search below has one of each status.
            inactive.Site_User_Id = 0;
            inactive.Email = "search.two@x.com";
            inactive.Status = false;
            users.InsertUpdateUser(inactive);
            // Upper-case "SEARCH." still matches both lower-case emails, and the null fourth
            // argument leaves status open, so both users come back; the next query passes 1 there
            // and gets only the active one.
            var found = users.GetUserRoleLocationRegionCountry(0, "", "SEARCH.", null, 0, "", 0, "", 0, "", 2, "om");
            Assert.Equal(2, found.Count);
            Assert.Equal(("Executive", "Ruwi", "Muscat"), (found[0].Role_Name, found[0].Location_Name, found[0].Region_Name));
            Assert.Equal(active, Assert.Single(users.GetUserRoleLocationRegionCountry(null, null, "search.", 1, 5, null, 4, null, null, null, null, null)).Site_User_Id);
        }

        [Fact]
        public void ReporteesAreActiveUsersOfLowerRoles()
        {
            var users = new UserManager();
            int executive = Database.User("reportee@x.com", 5, 3);
            int manager = Database.User("reportee.manager@x.com", 3, 2);
            // Exactly one reportee is expected for these arguments: the executive created just
            // above.
            Assert.Equal(executive, Assert.Single(users.GetReporteesForUserCreation(3, 3)).Site_User_Id);
            Assert.Contains(manager, users.GetReporteesForUserCreation(1, 0).Select(u => u.Site_User_Id));
        }

        [Fact]
        public void InsertUpdateLinkedExecutivesReplacesTheLinks()
        {
            int first = Database.User("link.first@x.com", 5, 1);
            int second = Database.User("link.second@x.com", 5, 1);
            int manager = Database.User("link.manager@x.com", 3, 1, first);
            // The manager was seeded linked to the first executive; after this call only the
            // second should remain, so the call replaces links rather than adding to them.
            new UserManager().InsertUpdateLinkedExecutives(new[] { second }, manager);
            Assert.Equal(second, Assert.Single(new CommonManager().GetLinkedExecutives(manager, true)).Site_User_Id);
        }

        [Fact]
        public void GetUserLocationRegionCountryListsEveryLocation()
        {
            var all = new UserManager().GetUserLocationRegionCountry();
            // The count of four comes from the seeded locations, not from anything this test adds.
            Assert.Equal(4, all.Count);
            Assert.Contains(all, l => (l.Location_Id, l.Region_Id, l.Country_Id) == (4, 3, 2));
        }
    }
}
