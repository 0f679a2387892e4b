/*
 * Reads a user's targets for one year and writes target rows back, with one stored procedure call
 * per DTO.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

namespace BusinessLayer
{
    public class TargetManager : BLBase
    {
        public IList<DTO.TargetDTO> GetTarget(int UserId, int Year)
        {
            // Only UserId and Year are given; the other filters are passed as null.
            IList<DataAccess.GetTarget_Result> Target = context.GetTarget(UserId, null, null, Year, null, null, null).ToList();

            IList<DTO.TargetDTO> TargetData = null;
            if (Target != null)
            {
                Mapper.CreateMap<DataAccess.GetTarget_Result, DTO.TargetDTO>();
                TargetData = Mapper.Map<IList<DataAccess.GetTarget_Result>, IList<DTO.TargetDTO>>(Target);
            }

            return TargetData;
        }

        public void InsertUpdateTargets(IList<DTO.TargetDTO> TargetList)
        {
            // Calls run in list order; an empty list sends nothing and a null list throws.
            foreach (DTO.TargetDTO Item in TargetList)
            {
                context.InsertUpdateTarget(Item.Target_Id, Item.Month, Item.Year, Item.Sales, Item.Collection, Item.Secondary_Sales, Item.Site_User_Id);
            }
        }

    }
}
