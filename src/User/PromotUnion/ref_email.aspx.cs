/*
 * Requires a login. On submit, looks up a record by the entered email address and the current
 * user's id. If one is found, it redirects to Dir_email.aspx with the record's Url as the url
 * parameter. Otherwise it shows an alert and reloads this page.
 */
using System;
using EvreTix.BLL;

public partial class profile_ref_email : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_Redindulgence bred = new B_Redindulgence();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
    }
    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        EvreTix.Model.M_Redindulgence model = bred.GetSelectByMail(email_name.Text.Trim(), buser.GetLogin().UserID);
        // A record counts as found only when it is non-null and has a positive id.
        if (model != null&&model.id>0)
        {
            Response.Redirect("Dir_email.aspx?url=" + model.Url);
        }
        else
        {
            Response.Write("<script>alert('对不起,这个邮件地址您还没有发送过红包!');location.href='ref_email.aspx'</script>");
        }
    }
}
