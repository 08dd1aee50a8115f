/*
 * Shows the logged-in user's invite records with paging and a computed commission, and moves that
 * commission into the user's rebate balance on request. On first load, Page_Load runs GetUpdata
 * before Bind and the count queries, so invites it newly marks valid are already counted. Bind
 * builds the pager from the request's page and page-size values. ReadXml turns the total and valid
 * invite counts into an amount using tiers from a config file, and btnRe_Click reuses it to credit
 * the balance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;


public partial class User_PromotUnion_userunioninviteview : System.Web.UI.Page
{
    /// <summary>
    /// Business-layer helpers, created for every request of the page.
    /// </summary>
    B_InviteRecord binv = new B_InviteRecord();
    B_User buser = new B_User();
    B_RebateOrder brebate = new B_RebateOrder();
    B_Group bgroup = new B_Group();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Passes the full request URL from GetPath to the login check.
        buser.CheckIsLogin(this.GetPath());
        LblSiteName.Text = EvreTix.Components.SiteConfig.SiteInfo.SiteName;
        if (!this.IsPostBack)
        {
            M_UserInfo mui = buser.GetLogin();
            GetUpdata();
            Bind();
            lblCountNum.Text = binv.GetCountNum(mui.UserID).ToString();
            lblCountIsVal.Text = binv.GetCountIsVal(mui.UserID).ToString();
            // The counts are read back from the label text just set, so ReadXml gets the same
            // numbers the user sees.
            ReadXml(DataConverter.CLng(lblCountNum.Text), DataConverter.CLng(lblCountIsVal.Text));

        }
    }


    private void GetUpdata()
    {
        // Only rows with reset value 0 for this user are checked; Bind shows the same query.
        DataTable dt = binv.GetSelecByResetAndUser(0, buser.GetLogin().UserID);
        if (dt != null && dt.Rows.Count > 0)
        {
            int id;
            string recommUserId;
            int isValid;
            int reset;
            int count;
            foreach (DataRow dr in dt.Rows)
            {
                id = DataConverter.CLng(dr["id"]);
                recommUserId = dr["RecommUserId"].ToString();
                isValid = DataConverter.CLng(dr["isValid"]);
                reset = DataConverter.CLng(dr["isReset"]);
                // Only invites that are neither valid nor reset are checked, so a row already
                // marked valid is never queried again.
                if (isValid == 0 && reset == 0)
                {
                    count = brebate.GetCountOrderByuserid(recommUserId);
                    // An invite becomes valid once the recommended user has at least one order;
                    // the count itself is not stored.
                    if (count > 0)
                    {
                        binv.GetUpdateVali(1, id);
                    }
                }
            }
        }
    }



    private string GetPath()
    {
        string url = "http://" + Request.ServerVariables["HTTP_HOST"] + Request.ServerVariables["PATH_INFO"] + "?" + Request.ServerVariables["QUERY_STRING"];
        if (url.EndsWith("?"))
        {
            url = url.Substring(0, url.Length - 1);
        }
        return url;
    }


    public string GetisVal(string isVal)
    {
        // Only the exact string "0" gives "否"; any other value, null included, gives "是".
        if (isVal == "0")
        {
            return "否";
        }
        return "是";
    }


    private void Bind()
    {
        int Currentpage;
        // A posted DropDownList1 value wins over the CurrentPage query value; a missing or
        // non-positive page becomes 1, so the "首页" link's Currentpage=0 lands on page 1.
        if (Request.Form["DropDownList1"] != null)
        {
            Currentpage = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            Currentpage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        if (Currentpage <= 0)
        {
            Currentpage = 1;
        }


        DataTable dt = binv.GetSelecByResetAndUser(0, buser.GetLogin().UserID);
        if (dt != null && dt.Rows.Count > 0)
        {  
            content.Visible=true;
            nocontent.Visible=false;
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dt.DefaultView;
            pds.AllowPaging = true;
            if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
            {
                pds.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
            }
            // The posted page size is applied after the query-string one, so it takes precedence;
            // with neither, the PagedDataSource default size stays.
            if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
            {
                pds.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
            }
            pds.CurrentPageIndex = Currentpage - 1;
            if (dt != null)
            {
                // When one page holds every row, the index is forced back to the first page
                // whatever page was asked for.
                if (pds.PageSize >= dt.Rows.Count)
                {
                    pds.CurrentPageIndex = 0;
                    Currentpage = 1;
                }
            }
            this.repf.DataSource = pds;
            this.repf.DataBind();
            Allnum.Text = dt.Rows.Count.ToString();
            int PageCount = pds.PageCount;
            int Uppage = Currentpage - 1;
            int Downp = Currentpage + 1;
            int Lastp = PageCount;
            // Example: 25 rows at size 10 give PageCount 3; on page 3 Downp stays 3 and the
            // Downpage link is disabled.
            if (PageCount <= Currentpage)
            {
                Downp = PageCount;
                Downpage.Enabled = false;
            }
            else
            {
                Downpage.Enabled = true;
            }
            // On page 1 Uppage is 0, so the Nextpage control, labelled "上一页", is disabled and
            // shows plain text.
            if (Uppage <= 0)
            {
                Uppage = 0;
                Nextpage.Enabled = false;
            }
            else
            {
                Nextpage.Enabled = true;

            }
            Toppage.Text = "<a href=?Currentpage=0&txtPage=" + pds.PageSize + ">首页</a>";
            if (Nextpage.Enabled == true)
            {
                Nextpage.Text = "<a href=?Currentpage=" + Uppage + "&txtPage=" + pds.PageSize + ">上一页</a>";
            }
            else
            {
                Nextpage.Text = "上一页";
            }
            if (Downpage.Enabled == true)
            {
                Downpage.Text = "<a href=?Currentpage=" + Downp + "&txtPage=" + pds.PageSize + ">下一页</a>";
            }
            else
            {
                Downpage.Text = "下一页";
            }
            this.Endpage.Text = "<a href=?Currentpage=" + Lastp + "&txtPage=" + pds.PageSize + ">尾页</a>";
            Nowpage.Text = Currentpage.ToString();
            PageSize.Text = PageCount.ToString();
            txtPage.Text = pds.PageSize.ToString();

            // The dropdown is refilled with 1..PageCount on every bind, then the current page is
            // selected if it exists in the list.
            DropDownList1.Items.Clear();
            for (int i = 1; i <= PageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
            for (int i = 0; i < DropDownList1.Items.Count; i++)
            {
                if (DropDownList1.Items[i].Value == Nowpage.Text)
                {
                    DropDownList1.SelectedValue = Nowpage.Text;
                    break;
                }
            }

        }
        else
        {
            content.Visible = false;
            nocontent.Visible = true;
        }
    }


    protected void txtPage_TextChanged(object sender, System.EventArgs e)
    {
        // Resets the "page" ViewState entry; Bind itself reads the page only from the form and
        // query string.
        this.ViewState["page"] = "1";
        Bind();
    }


    protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        Bind();
    }



    /// <summary>
    /// Returns the commission and also writes it to lblIncome and hfRemoney; it stays 0 when no
    /// tier matches.
    /// </summary>
    private double ReadXml(int count,int valiCount)
    {
        double surplus=0;
        XmlDocument xmlDoc = new XmlDocument();   
        xmlDoc .Load (Server.MapPath ("../../Config/ProjectConfige.xml"));   
        // Reads data nodes under the "confige" root and uses the first one whose type is
        // "MakeMoney".
        XmlNodeList nodeList = xmlDoc.SelectNodes ("confige");   
        foreach (XmlNode xn in nodeList)   
        {
            XmlNodeList dataList = xn.SelectNodes("data");
            for (int n = 0; n < dataList.Count; n++)
            {
                if (dataList[n].Attributes["type"].Value == "MakeMoney")//获取佣金信息
                {
                    XmlNodeList RenJun = dataList[n].SelectNodes("profect");
                    // The "profects" node's money attribute is the amount added per valid invite.
                    XmlNode ValMoney = dataList[n].SelectSingleNode("profects");//获取有效推广金额比例
                    double Valimoney = DataConverter.CDouble(ValMoney.Attributes["money"].Value);
                    if (RenJun != null && RenJun.Count > 0)
                    {
                        for (int a = 0; a < RenJun.Count; a++)
                        {
                            int id = DataConverter.CLng(RenJun[a].Attributes["id"].Value);
                            int min = DataConverter.CLng(RenJun[a].Attributes["MinNum"].Value);
                            int max = DataConverter.CLng(RenJun[a].Attributes["MaxNum"].Value);
                            double money = DataConverter.CDouble(RenJun[a].Attributes["money"].Value);
                            // Tiers are tried in file order and the first match wins; a MaxNum of
                            // -1 makes a tier open-ended, since any count above -1 matches it.
                            if (max != -1)
                            {
                                if (count >= min && count <= max)
                                {
                                    // Example: money 2, count 5, valiCount 3, Valimoney 1.5 gives
                                    // 10 + 4.5, and the label shows "2*5+3*1.5=14.50".
                                    surplus = money * count + valiCount * Valimoney;
                                    lblIncome.Text = money + "*" + count + "+" + valiCount + "*" + Valimoney + "=" + surplus.ToString("0.00");
                                    break;
                                }
                            }
                            else
                            {
                                if (count > max)
                                {
                                   surplus = money * count + valiCount * Valimoney;
                                     lblIncome.Text = money + "*" + count + "+" + valiCount + "*" + Valimoney + "=" + surplus.ToString("0.00");
                                    break;
                                }
                            }
                        }
                    }
                    // Leaves the data loop after the first MakeMoney node, whether or not a tier
                    // matched.
                    break;
                }
            }
        }
        hfRemoney.Value = surplus.ToString();
        return surplus;
    }
    protected void btnRe_Click(object sender, EventArgs e)
    {
        M_UserInfo mu = buser.GetLogin();
        // The amount is recomputed from fresh counts, not taken from the label or hidden field.
        double RebatesBalance = ReadXml(binv.GetCountNum(mu.UserID), binv.GetCountIsVal(mu.UserID));
        // Only the in-memory user object is changed here; it is saved only if flagging succeeds.
        mu.RebatesBalance += RebatesBalance;

        // The invites are flagged first through GetUpdateSet, and only after that is the balance
        // written. If no invite was left to flag, the balance stays as it was.
        bool isset = binv.GetUpdateSet(mu.UserID, 1);
        if (isset == true)
        {
            bool ischange = buser.UpdateRebatesBalance(mu.UserID, mu.RebatesBalance);
            if (ischange==true)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "script", "<script>alert('转入成功!')</script>");
                // Rebinds the list after a successful transfer so the repeater reflects the
                // current query result.
                Bind();
            }
            else
            {
                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "script", "<script>alert('转入失败!')</script>");
            }
        }
        else
        {
            this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "script", "<script>alert('转入失败!')</script>");
        }
    }
}
