using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Redindulgence
    {
        /// <summary>The red envelope that the user sent to the address, or null when there is none.</summary>
        public M_Redindulgence GetSelectByMail(string mail, int userId)
        {
            DataTable dt = SqlHelper.ExecuteTable("SELECT id, Url FROM Redindulgence WHERE Email = @p0 AND UserID = @p1", mail, userId);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            M_Redindulgence model = new M_Redindulgence();
            model.id = DataConverter.CLng(dt.Rows[0]["id"]);
            model.Url = dt.Rows[0]["Url"].ToString();
            return model;
        }
    }
}
