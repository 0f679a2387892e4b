/*
 * Serves read-only lookup data to callers as DTO lists: attendance-and-DSR rows, the executives
 * linked to a manager, numbered parameter lists, and location, country, region and role records.
 * Every method follows one path: call a query function on the context inherited from BLBase, copy
 * the rows into a list with ToList, register the result-to-DTO map in AutoMapper's static Mapper,
 * then map the whole list. No fields are kept here. The only state the methods share is that
 * context and the static map configuration, which each method registers itself just before
 * mapping, so no setup call has to come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class CommonManager : BLBase
    {
        /// <summary>
        /// to get list of customers along with daily performance of the executive
        /// </summary>
        /// <param name="DatePreiod">DatePreiod</param>
        /// <param name="User_Id">User_Id</param>
        /// <returns>IList<AttendanceAndDSRDTO></returns>
        public IList<AttendanceAndDSRDTO> GetAttandanceAndDSR(int? DatePreiod, DateTime? SpecificDate, int User_Id, int? Search_User_Id)
        {
            // DatePreiod and SpecificDate are both passed through unchanged, and the query
            // function decides how they set the date range; User_Id is required while
            // Search_User_Id may be null.
            IList<GetAttendanceAndDSR_Result> result = context.GetAttendanceAndDSR(DatePreiod,SpecificDate, User_Id, Search_User_Id).ToList<GetAttendanceAndDSR_Result>();
            IList<AttendanceAndDSRDTO> ret = null;
            if (result != null)
            {
                // CreateMap with no member options maps by matching property names, so a DTO
                // property only gets a value when the result row has a property of the same name.
                Mapper.CreateMap<GetAttendanceAndDSR_Result, AttendanceAndDSRDTO>();
                ret = Mapper.Map<IList<GetAttendanceAndDSR_Result>, IList<AttendanceAndDSRDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// Gets the list of the executive under manager 
        /// </summary>
        /// <param name="Manager_Id">Manager_Id</param>
        /// <returns>IList<ManagerExecutivesDTO></returns>
        public IList<ManagerExecutivesDTO> GetLinkedExecutives(int Manager_Id, bool OnlyExecutives)
        {
            // The second argument is null, so only Manager_Id narrows the query here; the rows are
            // listed first so the in-memory filter below can run on them.
            IList<GetManagerExecutive_Result> result = context.GetManagerExecutive(Manager_Id, null).ToList<GetManagerExecutive_Result>();
            if (OnlyExecutives)
            {
                // With OnlyExecutives set, the ids of every Site_User whose Role_Id is 5 are
                // loaded into memory, and only rows whose Executive_Id is among them are kept; for
                // example, rows for users 11 and 12 with only 12 in that id list leave one row.
                List<int> executiveIds = context.Site_User.Where(c => c.Role_Id == 5).Select(c=>c.Site_User_Id).ToList<int>();
                result = result.Where(c => executiveIds.Contains(c.Executive_Id)).ToList<GetManagerExecutive_Result>();
            }
            IList<ManagerExecutivesDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetManagerExecutive_Result, ManagerExecutivesDTO>();
                // The result row carries the user id as Executive_Id and the name as Name, so
                // these ForMember options send them into Site_User_Id and Site_User_Name; other
                // members still map by matching name.
                Mapper.CreateMap<GetManagerExecutive_Result, ManagerExecutivesDTO>().ForMember(dest => dest.Site_User_Id, opt => opt.MapFrom(src => src.Executive_Id));
                Mapper.CreateMap<GetManagerExecutive_Result, ManagerExecutivesDTO>().ForMember(dest => dest.Site_User_Name, opt => opt.MapFrom(src => src.Name));
                ret = Mapper.Map<IList<GetManagerExecutive_Result>, IList<ManagerExecutivesDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// to get the list of the shift
        /// </summary>
        /// <returns></returns>
        public IList<ParameterDTO> GetShiftNames()
        {
            // GetParameter takes a category number first and zeros for the other two arguments;
            // the parameter-list methods differ only in that number (4, 8, 9 and 10 in this
            // class), and the query function decides which rows each number returns.
            IList<GetParameter_Result> result = context.GetParameter(4, 0, 0).ToList<GetParameter_Result>();
            IList<ParameterDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetParameter_Result, ParameterDTO>();
                ret = Mapper.Map<IList<GetParameter_Result>, IList<ParameterDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// to get the list of visit objective
        /// </summary>
        /// <returns></returns>
        public IList<ParameterDTO> GetVisitObjective()
        {
            IList<GetParameter_Result> result = context.GetParameter(8, 0, 0).ToList<GetParameter_Result>();
            IList<ParameterDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetParameter_Result, ParameterDTO>();
                ret = Mapper.Map<IList<GetParameter_Result>, IList<ParameterDTO>>(result);
            }
            return ret;
        }


        /// <summary>
        /// to get the information of a location
        /// </summary>
        /// <param name="LocationId">LocationId</param>
        /// <param name="LocationName">Location Name</param>
        /// <param name="RegionId">RegionId</param>
        /// <returns>list of LocationDTO</returns>
        public IList<LocationDTO> GetLocation(int? LocationId, string LocationName, int? RegionId)
        {
            // An empty LocationName is turned into null before the call, so "" and null reach the
            // query function the same way; LocationId and RegionId pass through as given.
            IList<GetLocation_Result> result = context.GetLocation(LocationId, string.IsNullOrEmpty(LocationName) ? null : LocationName, RegionId).ToList<GetLocation_Result>();
            IList<LocationDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetLocation_Result, LocationDTO>();
                ret = Mapper.Map<IList<GetLocation_Result>, IList<LocationDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// to get the list of country
        /// </summary>
        /// <param name="CountryId">CountryId</param>
        /// <param name="CountryName">CountryName</param>
        /// <returns></returns>
        public IList<CountryDTO> GetCountry(int? CountryId, string CountryName)
        {
            // The same empty-to-null step means GetCountry(null, "") and GetCountry(null, null)
            // make identical calls.
            IList<GetCountry_Result> result = context.GetCountry(CountryId,string.IsNullOrEmpty(CountryName)?null:CountryName).ToList<GetCountry_Result>();
            IList<CountryDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetCountry_Result, CountryDTO>();
                ret = Mapper.Map<IList<GetCountry_Result>, IList<CountryDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// to get the information of a Region
        /// </summary>
        /// <param name="RegionId">RegionId</param>
        /// <param name="RegionName">RegionName</param>
        /// <param name="CountryId">CountryId</param>
        /// <returns></returns>
        public IList<RegionDTO> GetRegion(int? RegionId, string RegionName, int? CountryId)
        {
            IList<GetRegion_Result> result = context.GetRegion(RegionId, string.IsNullOrEmpty(RegionName) ? null : RegionName, CountryId).ToList<GetRegion_Result>();
            IList<RegionDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetRegion_Result, RegionDTO>();
                ret = Mapper.Map<IList<GetRegion_Result>, IList<RegionDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// to get the information of a Role
        /// </summary>
        /// <param name="RoleId">RoleId</param>
        /// <param name="RoleName">RoleName</param>
        /// <returns>RoleDTO</returns>
        public IList<RoleDTO> GetRole(int? RoleId, string RoleName)
        {
            // Every row the query returns is mapped, so callers get a list of roles, not a single
            // one.
            IList<GetRole_Result> result = context.GetRole(RoleId, string.IsNullOrEmpty(RoleName) ? null : RoleName).ToList<GetRole_Result>();
            IList<RoleDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetRole_Result, RoleDTO>();
                ret = Mapper.Map<IList<GetRole_Result>, IList<RoleDTO>>(result);
            }
            return ret;
        }
        
        /// <summary>
        /// to get the list of the language
        /// </summary>
        /// <returns>ParameterDTO</returns>
        public IList<ParameterDTO> GetLanguages()
        {
            IList<GetParameter_Result> result = context.GetParameter(9, 0, 0).ToList<GetParameter_Result>();
            IList<ParameterDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetParameter_Result, ParameterDTO>();
                ret = Mapper.Map<IList<GetParameter_Result>, IList<ParameterDTO>>(result);
            }
            return ret;
        }
        /// <summary>
        /// to get the list of the sales channel
        /// </summary>
        /// <returns></returns>
        public IList<ParameterDTO> GetSalesChannel()
        {
            // The same parameter-list pattern with 10 as the category, giving ParameterDTO rows
            // like the other lists.
            IList<GetParameter_Result> result = context.GetParameter(10, 0, 0).ToList<GetParameter_Result>();
            IList<ParameterDTO> ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetParameter_Result, ParameterDTO>();
                ret = Mapper.Map<IList<GetParameter_Result>, IList<ParameterDTO>>(result);
            }
            return ret;
        }


    }
}
