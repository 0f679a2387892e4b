/*
 * Base for the managers: each instance opens its own entity context with a 180-second command
 * timeout.
 */
namespace BusinessLayer
{
    public class BLBase
    {
        protected DataAccess.DalvitiaDSREntities context;
        public BLBase()
        {
            context = new DataAccess.DalvitiaDSREntities();
            ((System.Data.Entity.Infrastructure.IObjectContextAdapter)context).ObjectContext.CommandTimeout = 180;
        }
    }
}
