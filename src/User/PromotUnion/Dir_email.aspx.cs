/*
 * On first load, shows the url query-string value in the unionprolink control; postbacks leave it
 * unchanged.
 */
using System;
using EvreTix.BLL;
using EvreTix.Model;

public partial class User_PromotUnion_Dir_email : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            unionprolink.Text=Request.QueryString["url"];
        }
    }
}
