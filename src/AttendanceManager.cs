using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    /// <summary>
    /// Absences are keyed by user and date.
    /// </summary>
    public class AttendanceManager : BLBase
    {
        /// <summary>
        /// Gets the absent information of a user on a given date 
        /// </summary>
        /// <param name="UserId">UserId</param>
        /// <param name="Date">Date</param>
        /// <param name="OnLeave">OnLeave</param>
        /// <returns>AbsentDTO</returns>
        public AbsentDTO GetAbsent(int UserId, DateTime Date, bool? OnLeave)
        {
            // A null OnLeave leaves that filter open; only the first match is returned.
            GetAbsent_Result result = context.GetAbsent(null, Date, UserId, OnLeave).FirstOrDefault();
            AbsentDTO ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetAbsent_Result, AbsentDTO>();
                ret = Mapper.Map<GetAbsent_Result, AbsentDTO>(result);
            }
            return ret;

        }
        
        /// <summary>
        /// Updates or Inserts the absent information 
        /// </summary>
        /// <param name="Date">Date</param>
        /// <param name="UserId">UserId</param>
        /// <param name="OnLeave">OnLeave</param>
        public void InsertAbsent(DateTime Date, int UserId, bool OnLeave)
        {
            // One procedure does both insert and update, with the null first argument letting it
            // find the row by date and user.
            context.InsertUpdateAbsent(null, Date, UserId, OnLeave);
        }

        public void DeleteAbsent(DateTime Date, int UserId)
        {
            // The date must equal the stored value exactly, time part included, or nothing is
            // removed.
            Absent result = context.Absents.Where(c => c.Date == Date && c.Site_User_Id == UserId).FirstOrDefault();
            // A missing record is ignored instead of raising an error.
            if (result != null)
            {
                context.Absents.Remove(result);
                context.SaveChanges();
            }
        }

        

    }
}
