/*
 * Lists active contact, customer and location rows for a user and records sales visits through
 * stored procedures. Insert and update send the same visit fields in the same order, and update
 * also passes DSR_Id first.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

namespace BusinessLayer
{
    public class VisitManager: BLBase
    {
        public IList<DTO.ActiveContactCustomerLocationDTO> GetActiveContactCustomerLocation(int UserId, int? Search_UserId)
        {
            IList<DataAccess.GetActiveContactCustomerLocation_Result> ActiveContactCustomerLocation = null;

            // Without Search_UserId all rows for UserId are kept; with it, the procedure still
            // runs for UserId and the rows are then narrowed to that Site_User_Id.
            if (!Search_UserId.HasValue)
                ActiveContactCustomerLocation = context.GetActiveContactCustomerLocation(UserId).ToList();
            else
                ActiveContactCustomerLocation = context.GetActiveContactCustomerLocation(UserId).Where(c => c.Site_User_Id == Search_UserId).ToList();

            IList<DTO.ActiveContactCustomerLocationDTO> ActiveContactCustomerLocationData = null;
            if (ActiveContactCustomerLocation != null)
            {
                Mapper.CreateMap<DataAccess.GetActiveContactCustomerLocation_Result, DTO.ActiveContactCustomerLocationDTO>();
                ActiveContactCustomerLocationData = Mapper.Map<IList<DataAccess.GetActiveContactCustomerLocation_Result>, IList<DTO.ActiveContactCustomerLocationDTO>>(ActiveContactCustomerLocation);
            }

            return ActiveContactCustomerLocationData;
        }

        public void InsertVisit(DTO.VisitDTO Visit)
        {
            // Arguments are positional and follow the procedure's parameter order, so adding or
            // moving a VisitDTO field means changing this call to match.
            context.InsertVisit(Visit.Customer_Id, Visit.Customer_Name, Visit.Customer_Name_BL, Visit.Location_Id, Visit.Contact_Id, Visit.Contact_Name, Visit.Contact_Name_BL, Visit.Department, Visit.Department_BL, Visit.Mobile, Visit.Site_User_Id, Visit.Date, Visit.Objective, Visit.Time_In, Visit.Time_Out, Visit.Time_w_Merchandiser, Visit.Collection, Visit.Secondary_Sales, Visit.Sales_LPO_Received, Visit.Discount, Visit.Sales_Return, Visit.Remarks, Visit.Updated_By);
        }
        public void UpdateVisit(DTO.VisitDTO Visit)
        {
            // Takes the same arguments as InsertVisit with DSR_Id placed first; keep the two lists
            // aligned when fields change.
            context.UpdateVisit(Visit.DSR_Id, Visit.Customer_Id, Visit.Customer_Name, Visit.Customer_Name_BL, Visit.Location_Id, Visit.Contact_Id, Visit.Contact_Name, Visit.Contact_Name_BL, Visit.Department, Visit.Department_BL, Visit.Mobile, Visit.Site_User_Id, Visit.Date, Visit.Objective, Visit.Time_In, Visit.Time_Out, Visit.Time_w_Merchandiser, Visit.Collection, Visit.Secondary_Sales, Visit.Sales_LPO_Received, Visit.Discount, Visit.Sales_Return, Visit.Remarks, Visit.Updated_By);
        }
    }
}
