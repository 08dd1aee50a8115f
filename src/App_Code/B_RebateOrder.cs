/*
 * Counts a user's Orders rows; a null or unparsable count gives 0.
 */
using EvreTix.Common;

namespace EvreTix.BLL
{
    public class B_RebateOrder
    {
        public int GetCountOrderByuserid(string userId)
        {
            return DataConverter.CLng(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Orders WHERE UserID = @p0", userId));
        }
    }
}
