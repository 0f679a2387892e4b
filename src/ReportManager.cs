/*
 * Runs report stored procedures through the inherited context and maps each result row type to its
 * DTO with AutoMapper. Each method registers its map just before mapping, so no separate setup
 * call is needed first. Executive reports are keyed by the month and year of a date, while the
 * manager report takes a date range and optional filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using System.Data.Entity;

namespace BusinessLayer
{
    public class ReportManager : BLBase
    {
        /// <summary>
        /// Only Date.Month and Date.Year reach the procedure, so any day in March of a given year
        /// returns the same rows.
        /// </summary>
        public IList<DTO.ExecutiveReportDTO> GetExecutiveReport(DateTime Date, int Executive_Id)
        {
            IList<DataAccess.GetExecutiveReport_Result> ExecutiveReport = context.GetExecutiveReport(Date.Month, Date.Year, Executive_Id).ToList();

            IList<DTO.ExecutiveReportDTO> ExecutiveReportData = null;

            if (ExecutiveReport != null)
            {

                Mapper.CreateMap<DataAccess.GetExecutiveReport_Result, DTO.ExecutiveReportDTO>();
                ExecutiveReportData = Mapper.Map<IList<DataAccess.GetExecutiveReport_Result>, IList<DTO.ExecutiveReportDTO>>(ExecutiveReport);
            }
            return ExecutiveReportData;
        }

        /// <summary>
        /// Takes only the first result row and returns null when the procedure yields none.
        /// </summary>
        public DTO.ExecutiveTargetsActualsDTO GetExecutiveTargetsActuals(DateTime Date, int Executive_Id)
        {
            DataAccess.GetExecutiveTargetsActuals_Result ExecutiveTargetsActuals = context.GetExecutiveTargetsActuals(Date.Month, Date.Year, Executive_Id).FirstOrDefault();

            DTO.ExecutiveTargetsActualsDTO ExecutiveTargetsActualsData = null;
            if (ExecutiveTargetsActuals != null)
            {

                Mapper.CreateMap<DataAccess.GetExecutiveTargetsActuals_Result, DTO.ExecutiveTargetsActualsDTO>();
                ExecutiveTargetsActualsData = Mapper.Map<DataAccess.GetExecutiveTargetsActuals_Result, DTO.ExecutiveTargetsActualsDTO>(ExecutiveTargetsActuals);
            }
            return ExecutiveTargetsActualsData;
        }

        public IList<DTO.ManagerReportDTO> GetManagerReport(DateTime? FromDate, DateTime? ToDate, int? CountryId, int? RegionId, int? LocationId, string KeyAccounts, int ManagerId, int? SearchExecutiveId, bool ReportExecutiveWise)
        {
            // KeyAccounts becomes a three-state flag: "2" gives true, "3" gives false, and any
            // other value, including null, leaves it null.
            bool? KeyAccHighLow = null;
            if (KeyAccounts == "2")
                KeyAccHighLow = true;
            if (KeyAccounts == "3")
                KeyAccHighLow = false;

            // An id of 0 is sent as null, and a null id also stays null because null != 0 is true
            // for a nullable int.
            IList<DataAccess.GetManagerReport_Result> ManagerReport = context.GetManagerReport(FromDate, ToDate, (CountryId != 0) ? CountryId : null, (RegionId != 0) ? RegionId : null, (LocationId != 0) ? LocationId : null, KeyAccHighLow, ManagerId, SearchExecutiveId, ReportExecutiveWise).ToList();

            IList<DTO.ManagerReportDTO> ManagerReportData = null;
            if (ManagerReport != null)
            {
                Mapper.CreateMap<DataAccess.GetManagerReport_Result, DTO.ManagerReportDTO>();
                ManagerReportData = Mapper.Map<IList<DataAccess.GetManagerReport_Result>, IList<DTO.ManagerReportDTO>>(ManagerReport);
            }
            return ManagerReportData;
        }
    }
}
