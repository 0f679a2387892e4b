/*
 * Writes the daily report header for a user and reads report data back as DTOs. The header write
 * passes times and comments to an insert-or-update function. The reads call query functions on the
 * inherited context with only the user and date, or only a report id, filled, then map the results
 * with AutoMapper's static Mapper, keeping the first row for single lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class DSRManager : BLBase
    {
        /// <summary>
        /// to insert or update the dsr header
        /// </summary>
        public void InsertUpdateDSRHeader(DateTime Date, string Shift, TimeSpan? MorningIn, TimeSpan? MorningOut, TimeSpan? EveningIn, TimeSpan? EveningOut, string Comments, int UserId)
        {
            // The leading argument is passed as null, and everything else comes from the caller;
            // any of the four nullable times may be left unset.
            context.InsertUpdateDSRHeader(null, Date, Shift, MorningIn, MorningOut, EveningIn, EveningOut, Comments, UserId);
        }

        /// <summary>
        /// To get the active dsr contact, customer and location information of a user on a date
        /// </summary>
        /// <returns></returns>
        public IList<DataAccess.ActiveDsrContactCustomerLocationDTO> GetDsrContactCustomerLocation(int User_Id, DateTime Date)
        {
            IList<GetActiveDsrContactCustomerLocation_Result> result = context.GetActiveDsrContactCustomerLocation(User_Id, Date).ToList<GetActiveDsrContactCustomerLocation_Result>();
            IList<DataAccess.ActiveDsrContactCustomerLocationDTO> ret = null;
            if (result != null)
            {
                // The destination type is named with its DataAccess namespace, so this maps into
                // the DTO type declared there.
                Mapper.CreateMap<GetActiveDsrContactCustomerLocation_Result, DataAccess.ActiveDsrContactCustomerLocationDTO>();
                ret = Mapper.Map<IList<GetActiveDsrContactCustomerLocation_Result>, IList<DataAccess.ActiveDsrContactCustomerLocationDTO>>(result);
            }
            return ret;
        }

        /// <summary>
        /// To get the DsrHeader of an executive user on a date
        /// </summary>
        /// <param name="User_Id">User_Id</param>
        /// <param name="Date">Date</param>
        /// <returns></returns>
        public DSRHeaderDTO GetDsrHeader(int User_Id, DateTime Date)
        {
            // Only Date (second) and User_Id (last) are filled, with the seven other positions
            // null; the first matching header is returned, or null when none is found.
            GetDSRHeader_Result result = context.GetDSRHeader(null, Date, null, null, null, null, null, null, User_Id).FirstOrDefault<GetDSRHeader_Result>();
            DSRHeaderDTO ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetDSRHeader_Result, DSRHeaderDTO>();
                ret = Mapper.Map<GetDSRHeader_Result, DSRHeaderDTO>(result);
            }
            return ret;
        }

        public DSRDTO GetDSR(int DSRId)
        {
            // Only DSRId, the first of fifteen arguments, is set; the first row is mapped, or null
            // is returned when the id matches nothing.
            GetDSR_Result result = context.GetDSR(DSRId, null, null, null, null, null, null, null, null, null, null, null, null, null, null).FirstOrDefault<GetDSR_Result>();
            DSRDTO ret = null;
            if (result != null)
            {
                Mapper.CreateMap<GetDSR_Result, DSRDTO>();
                ret = Mapper.Map<GetDSR_Result, DSRDTO>(result);
            }
            return ret;
        }
    }
}
