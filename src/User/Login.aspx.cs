/*
 * Checks the user name and MD5-hashed password against Users. A match sets a non-persistent forms
 * cookie and redirects to ReturnUrl or the promotion page; otherwise an error shows.
 */
using System;
using System.Web.Security;
using EvreTix.Common;

/// <summary>Stands in for the larger site's member login: checks the Users table and sets the forms cookie.</summary>
public partial class User_Login : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text, "MD5");
        object found = SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Users WHERE UserName = @p0 AND UserPwd = @p1", txtUserName.Text.Trim(), pwd);
        if (DataConverter.CLng(found) > 0)
        {
            // The name is trimmed the same way as in the lookup, so the cookie holds the name that
            // GetLogin searches for.
            FormsAuthentication.SetAuthCookie(txtUserName.Text.Trim(), false);
            string returnUrl = Request.QueryString["ReturnUrl"];
            Response.Redirect(string.IsNullOrEmpty(returnUrl) ? "PromotUnion/Default.aspx" : returnUrl);
        }
        else
        {
            lblMessage.Text = "用户名或密码错误!";
        }
    }
}
