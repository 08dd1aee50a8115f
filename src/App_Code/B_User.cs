/*
 * Guards pages and loads the signed-in member. The CheckIsLogin overloads send unauthenticated
 * requests to the login page, and GetLogin looks up the member by the forms identity name.
 */
using System.Data;
using System.Web;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>The member of the forms login (see User/Login.aspx), read from the Users table.</summary>
    public class B_User
    {
        public void CheckIsLogin()
        {
            if (!HttpContext.Current.Request.IsAuthenticated)
            {
                HttpContext.Current.Response.Redirect("~/User/Login.aspx");
            }
        }

        public void CheckIsLogin(string returnUrl)
        {
            if (!HttpContext.Current.Request.IsAuthenticated)
            {
                // The return address is URL-encoded so that its own query string stays inside the
                // single ReturnUrl parameter, which Login.aspx reads back to redirect after
                // sign-in.
                HttpContext.Current.Response.Redirect("~/User/Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(returnUrl));
            }
        }

        public M_UserInfo GetLogin()
        {
            M_UserInfo info = new M_UserInfo();
            DataTable dt = SqlHelper.ExecuteTable("SELECT UserID, UserName, RebatesBalance FROM Users WHERE UserName = @p0", HttpContext.Current.User.Identity.Name);
            // With no matching row, the info keeps its defaults of UserID 0 and a null UserName
            // instead of being null.
            if (dt.Rows.Count > 0)
            {
                info.UserID = DataConverter.CLng(dt.Rows[0]["UserID"]);
                info.UserName = dt.Rows[0]["UserName"].ToString();
                info.RebatesBalance = DataConverter.CDouble(dt.Rows[0]["RebatesBalance"]);
            }
            return info;
        }

        public bool UpdateRebatesBalance(int userId, double balance)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE Users SET RebatesBalance = @p0 WHERE UserID = @p1", balance, userId) > 0;
        }
    }
}
