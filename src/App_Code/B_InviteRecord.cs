using System.Data;
using EvreTix.Common;

namespace EvreTix.BLL
{
    /// <summary>A user's invites. isValid 1: the invited user has ordered; isReset 1: moved into the rebate balance.</summary>
    public class B_InviteRecord
    {
        public DataTable GetSelecByResetAndUser(int isReset, int userId)
        {
            return SqlHelper.ExecuteTable("SELECT id, RecommUserId, isValid, isReset FROM InviteRecord WHERE isReset = @p0 AND UserID = @p1 ORDER BY id", isReset, userId);
        }

        public int GetCountNum(int userId)
        {
            return DataConverter.CLng(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM InviteRecord WHERE isReset = 0 AND UserID = @p0", userId));
        }

        public int GetCountIsVal(int userId)
        {
            return DataConverter.CLng(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM InviteRecord WHERE isReset = 0 AND isValid = 1 AND UserID = @p0", userId));
        }

        public bool GetUpdateVali(int isValid, int id)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE InviteRecord SET isValid = @p0 WHERE id = @p1", isValid, id) > 0;
        }

        /// <summary>Sets isReset on the user's invites still at 0; true when any row changed.</summary>
        public bool GetUpdateSet(int userId, int isReset)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE InviteRecord SET isReset = @p0 WHERE isReset = 0 AND UserID = @p1", isReset, userId) > 0;
        }
    }
}
