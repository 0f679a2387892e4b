/*
 * Handles user lookup, password change, role rights, user search and user saving. Each of these
 * goes through a stored procedure on the inherited context and, for reads, maps results to DTOs
 * with AutoMapper. Optional search arguments are normalised first: empty strings and ids of 0
 * become null, so the procedures receive no filter for them. Linked executive ids are flattened
 * into one comma-separated string before being passed to the write procedures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using System.Data.Entity;
using Helper;

namespace BusinessLayer
{
    public class UserManager : BLBase
    {
        public DTO.UserDTO GetUser(int? UserId, string UserName, string Password)
        {

            // Empty strings become null so the procedure is not asked to match an empty name or
            // password.
            UserName = String.IsNullOrEmpty(UserName) ? null : UserName;
            Password = String.IsNullOrEmpty(Password) ? null : Password;

            DataAccess.GetUser_Result User = context.GetUser(UserId, UserName, Password).FirstOrDefault();

            DTO.UserDTO UserInfo = null;

            if (User != null)
            {
                Mapper.CreateMap<DataAccess.GetUser_Result, DTO.UserDTO>();
                UserInfo = Mapper.Map<DataAccess.GetUser_Result, DTO.UserDTO>(User);

                // Country_Id is not in the procedure result, so it is looked up through the user's
                // location and its region; with no matching location it gets the default value.
                UserInfo.Country_Id = context.Locations.Where(c => c.Location_Id == UserInfo.Location_Id).Select(c => c.Region.Country_Id).FirstOrDefault();
            }
            return UserInfo;
        }

        public DTO.UserDTO IsValidEmail(string email)
        {
            // Only the email filter is set; the first matching row, if any, is mapped, otherwise
            // null is returned.
            DataAccess.GetSiteUser_Result User = context.GetSiteUser(null, null, null, null, email).FirstOrDefault();

            DTO.UserDTO UserInfo = null;

            if (User != null)
            {
                Mapper.CreateMap<DataAccess.GetSiteUser_Result, DTO.UserDTO>();
                UserInfo = Mapper.Map<DataAccess.GetSiteUser_Result, DTO.UserDTO>(User);
            }
            return UserInfo;
        }

        public bool ChangePassword(int UserId, string NewPassword)
        {
            // A null or empty password is replaced by one from Common.GenerateRandomPassword with
            // argument 8.
            if (string.IsNullOrEmpty(NewPassword))
                NewPassword = Common.GenerateRandomPassword(8);

            context.ChangePassword(UserId, NewPassword);

            // Returns true whenever the procedure call does not throw.
            return true;
        }

        public IList<DTO.RoleRightsDTO> GetRoleRights(int RoleId)
        {
            // Rows with ViewAccess false or null are dropped, and the rest are sorted by
            // MenuOrder.
            IList<DataAccess.GetRoleRights_Result> RoleRights = context.GetRoleRights(RoleId).Where(c => c.ViewAccess == true).OrderBy(c => c.MenuOrder).ToList();

            IList<DTO.RoleRightsDTO> RoleRightsData = null;
            if (RoleRights != null)
            {
                Mapper.CreateMap<DataAccess.GetRoleRights_Result, DTO.RoleRightsDTO>();
                RoleRightsData = Mapper.Map<IList<DataAccess.GetRoleRights_Result>, IList<DTO.RoleRightsDTO>>(RoleRights);
            }

            return RoleRightsData;
        }

        public IList<DTO.UserRoleLocationRegionCountryDTO> GetUserRoleLocationRegionCountry(int? UserId, string UserName, string Email, int? Status, int? RoleId, string RoleName, int? LocationId, string LocationName, int? RegionId, string RegionName, int? CountryId, string CountryName)
        {
            bool? StatusBit = null;
            if (Status.HasValue)
            {
                // Status 1 gives true and any other number gives false; a null Status stays null
                // and does not filter.
                StatusBit = Status == 1;
            }
            IList<DataAccess.GetUserRoleLocationRegionCountry_Result> UserRoleLocationRegionCountry = context.GetUserRoleLocationRegionCountry(UserId, String.IsNullOrEmpty(UserName) ? null : UserName, String.IsNullOrEmpty(Email) ? null : Email, StatusBit, (RoleId != 0) ? RoleId : null, String.IsNullOrEmpty(RoleName) ? null : RoleName, (LocationId != 0) ? LocationId : null, String.IsNullOrEmpty(LocationName) ? null : LocationName, (RegionId != 0) ? RegionId : null, String.IsNullOrEmpty(RegionName) ? null : RegionName, (CountryId != 0) ? CountryId : null, String.IsNullOrEmpty(CountryName) ? null : CountryName).ToList();

            IList<DTO.UserRoleLocationRegionCountryDTO> UserRoleLocationRegionCountryData = null;
            if (UserRoleLocationRegionCountry != null)
            {
                Mapper.CreateMap<DataAccess.GetUserRoleLocationRegionCountry_Result, DTO.UserRoleLocationRegionCountryDTO>();
                UserRoleLocationRegionCountryData = Mapper.Map<IList<DataAccess.GetUserRoleLocationRegionCountry_Result>, IList<DTO.UserRoleLocationRegionCountryDTO>>(UserRoleLocationRegionCountry);
            }

            return UserRoleLocationRegionCountryData;
        }


        public IList<DTO.ReporteesForUserCreationDTO> GetReporteesForUserCreation(int RoleId, int LocationId)
        {
            int? LocationIdReq = null;
            if (LocationId != 0)
                LocationIdReq = LocationId;

            IList<DataAccess.GetReporteesForUserCreation_Result> Reportees = context.GetReporteesForUserCreation(RoleId, LocationIdReq).ToList();

            IList<DTO.ReporteesForUserCreationDTO> ReporteesData = null;
            if (Reportees != null)
            {
                Mapper.CreateMap<DataAccess.GetReporteesForUserCreation_Result, DTO.ReporteesForUserCreationDTO>();
                ReporteesData = Mapper.Map<IList<DataAccess.GetReporteesForUserCreation_Result>, IList<DTO.ReporteesForUserCreationDTO>>(Reportees);
            }

            return ReporteesData;
        }

        public void InsertUpdateUser(DTO.UserDTO User)
        {
            int? SiteUserId = null;
            // A Site_User_Id of 0 is sent as null, and any other value is sent as is.
            if (User.Site_User_Id != 0)
                SiteUserId = User.Site_User_Id;

            // LinkedExecutiveIds must not be null; ids 3, 7 and 9 are sent as "3,7,9", and an
            // empty list is sent as an empty string.
            context.InsertUpdateUser(SiteUserId, User.Name, User.Password, User.Email, User.Role_Id, User.Location_Id, User.Employee_Code, User.Status, string.Join(",", User.LinkedExecutiveIds.ToArray()),User.Language_Id);
        }

        public bool IsEmailDuplicate(string Email)
        {
            // Returns true if any Site_User row's Email equals the argument as compared in the
            // query.
            return context.Site_User.Any(c => c.Email == Email);
        }

        public void InsertUpdateLinkedExecutives(IList<int> LinkedExecutiveIds, int ManagerId)
        {
            // The whole set of ids goes in one call as a comma-separated string, with ManagerId
            // first.
            context.InsertUpdateLinkedExecutive(ManagerId, string.Join(",", LinkedExecutiveIds.ToArray()));
        }


        public IList<DTO.UserRoleLocationRegionCountryDTO> GetUserLocationRegionCountry()
        {
            IList<DTO.UserRoleLocationRegionCountryDTO> UserLocationRegionCountry = new List<DTO.UserRoleLocationRegionCountryDTO>();

            // Joins Location to Region to Country as inner joins, so a location whose region or
            // country has no matching row is left out.
            var Joined = context.Locations.Join(context.Regions, Location => Location.Region_Id, Region => Region.Region_Id, (Location, Region) => new { Location, Region }).Join(context.Countries, d => d.Region.Country_Id, c => c.Country_Id, (d, c) => new
            {
                Location_Id = d.Location.Location_Id,
                Region_Id = d.Region.Region_Id,
                Country_Id = c.Country_Id
            }).ToList();
            // Each joined row becomes a DTO with only the three ids filled in.
            foreach (var Item in Joined)
            {
                DTO.UserRoleLocationRegionCountryDTO t = new DTO.UserRoleLocationRegionCountryDTO();
                t.Region_Id = Item.Region_Id;
                t.Country_Id = Item.Country_Id;
                t.Location_Id = Item.Location_Id;
                UserLocationRegionCountry.Add(t);
            }

            return UserLocationRegionCountry;
        }
    }
}
