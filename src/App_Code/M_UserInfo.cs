/*
 * Holds the signed-in member's id, name and rebate balance from B_User.GetLogin.
 */
namespace EvreTix.Model
{
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public double RebatesBalance { get; set; }
    }
}
