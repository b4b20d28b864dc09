using System.Data;

namespace NsCAPDAL
{
    /// <summary>
    /// Data access for the stores: revenue heads (the fee types of the fee screens).
    /// </summary>
    public partial class CAPStoresDAL
    {
        public DataTable GetRevenueHeads()
        {
            return DataAccess.GetTable("select RevenueId, RevenueName from tblRevenueHeads order by RevenueName");
        }
    }
}
