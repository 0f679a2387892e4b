using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLayer;
using DTO;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void ParameterListsReturnOnlyTheirGroup()
        {
            var common = new CommonManager();
            var customers = new CustomerManager();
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
            Assert.Equal(2, Assert.Single(common.GetLocation(null, "Jebel Ali", null)).Location_Id);
            Assert.Equal(new[] { 1, 2 }, common.GetLocation(null, "", 1).Select(l => l.Location_Id));
            Assert.Equal(4, common.GetLocation(null, "", null).Count);
            Assert.Equal("Oman", Assert.Single(common.GetCountry(2, "")).Country_Name);
            Assert.Equal(2, common.GetCountry(null, "").Count);
            Assert.Equal(3, Assert.Single(common.GetRegion(null, null, 2)).Region_Id);
            Assert.Equal(2, Assert.Single(common.GetRegion(null, "Abu Dhabi", null)).Region_Id);
            Assert.Equal(3, Assert.Single(common.GetRole(null, "Manager")).Role_Id);
            Assert.Equal("Executive", Assert.Single(common.GetRole(5, null)).Role_Name);
        }

        [Fact]
        public void LinkedExecutivesAreNamedAndCanBeOnlyExecutives()
        {
            int executive = Database.User("linked.exec@x.com", 5, 1);
            int manager = Database.User("linked.manager@x.com", 3, 1);
            int boss = Database.User("linked.boss@x.com", 1, 1, executive, manager);
            var linked = new CommonManager().GetLinkedExecutives(boss, false);
            Assert.Equal(new[] { executive, manager }, linked.Select(e => e.Site_User_Id).OrderBy(i => i));
            Assert.Equal("User linked.exec@x.com", linked.First(e => e.Site_User_Id == executive).Site_User_Name);
            Assert.Equal(executive, Assert.Single(new CommonManager().GetLinkedExecutives(boss, true)).Site_User_Id);
        }
    }
}
