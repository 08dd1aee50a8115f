/*
 * Builds referral links to partner shops for the logged-in user and saves them as promotion
 * records. On first load it fills a list of every shop, a list of shop categories, and a list of
 * shops in the selected category. Picking a shop in rblShop shows its link in goodshoplink.
 * Picking a category refills the shop list. The button builds a link for the shop chosen in that
 * list and inserts a promotion record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using EvreTix.BLL;
using EvreTix.Model;



public partial class User_PromotUnion_Userunionshop : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_Shopsite bshop = new B_Shopsite();
    B_Promotion bpro = new B_Promotion();
    B_ShopsiteClass bshclass = new B_ShopsiteClass();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The page's own full URL is passed to the login check.
        buser.CheckIsLogin(GetPath());
        if (!IsPostBack)
        {
            // Getyoumtype must run before Getyoumtype_small, because the latter reads youmtype's
            // selected value.
            BindCheckBox();
            Getyoumtype();
            Getyoumtype_small();
        }
    }
    private string GetPath()
    {
        string url;
        // The server variables are joined with "?"; when QUERY_STRING is empty this leaves a
        // trailing "?", which the next step strips.
        url = "http://" + Request.ServerVariables["HTTP_HOST"] + Request.ServerVariables["PATH_INFO"] + "?" + Request.ServerVariables["QUERY_STRING"];
        if (url.EndsWith("?"))
        {
            url = url.Substring(0, url.Length - 1);
        }
        return url;
    }
    private void BindCheckBox()
    {
        List<M_Shopsite> all = bshop.GetSelectAll();
        if (all != null && all.Count > 0)
        {
            rblShop.Items.Clear();
            ListItem item;
            foreach (M_Shopsite art in all)
            {
                item = new ListItem();
                item.Value = art.id.ToString();
                item.Text = art.Sname;
                this.rblShop.Items.Add(item);
            }
        }
    }
    protected void rblShop_SelectedIndexChanged(object sender, EventArgs e)
    {
        M_Shopsite artinfo = bshop.GetSelectById(EvreTix.Common.DataConverter.CLng(rblShop.SelectedValue));
        // Only a shop with a positive id produces a link; otherwise goodshoplink keeps its
        // previous text.
        if (artinfo != null && artinfo.id>0)
        {
            this.goodshoplink.Text = GetUrl(artinfo.name, artinfo.id.ToString());
        }
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        // The id comes from the category-filtered shop list, not from rblShop.
        M_Shopsite artinfo = bshop.GetSelectById(EvreTix.Common.DataConverter.CLng(youmtype_small.SelectedValue));
        if (artinfo != null && artinfo.id>0)
        {
            this.unionlink.Text = GetUrl(artinfo.name, artinfo.id.ToString());
        }
        // If the lookup fails, unionlink keeps any text it already held, and that text is still
        // saved below.
        if (!string.IsNullOrEmpty(unionlink.Text.Trim()))
        {
            M_Promotion pro = new M_Promotion();
            pro.userId = buser.GetLogin().UserID;
            // PromoUrl receives the selected shop's id, not a URL.
            pro.PromoUrl = youmtype_small.SelectedValue;
            pro.LinkUrl = unionlink.Text.Trim();
            pro.type = "5";
            bpro.GetInsert(pro);
        }
    }
    ///拼接商家相应的URL
    private string GetUrl(string valu,string id)
    {
        // The site URL gets exactly one trailing slash before "go.aspx"; the id, shop name and
        // user id are then joined by "?". For example, id 7, name "abc" and user 12 give the site
        // URL followed by "/go.aspx?7?abc?12".
        string LT;
        LT = EvreTix.Components.SiteConfig.SiteInfo.SiteUrl;
        if (LT.Substring(LT.Length - 1) != "/") { LT = LT + "/"; }
        LT = LT + "go.aspx?" + id + "?" + valu + "?" + buser.GetLogin().UserID;
        return LT;
    }
    //获取商铺的分类
    private void Getyoumtype()
    {
        List<M_ShopsiteClass> all = bshclass.GetSelectAll();
        if (all != null && all.Count > 0)
        {
            youmtype.Items.Clear();
            ListItem item;
            foreach (M_ShopsiteClass artinfo in all)
            {
                item = new ListItem();
                item.Text = artinfo.Name;
                item.Value = artinfo.Id.ToString();
                this.youmtype.Items.Add(item);
            }
        }
    }
    //商铺分类
    protected void youmtype_SelectedIndexChanged(object sender, EventArgs e)
    {
        Getyoumtype_small();
    }
    //获取该分类下的商铺
    private void Getyoumtype_small()
    {
        // The list is cleared first so shops from a previously selected category do not remain. If
        // there are no categories or no matching shops, the list stays empty.
        youmtype_small.Items.Clear();
        if (youmtype.Items.Count > 0)
        {
            List<M_Shopsite> all = bshop.GetSelByCid(EvreTix.Common.DataConverter.CLng(youmtype.SelectedValue));
            if (all != null && all.Count > 0)
            {
                ListItem item;
                foreach (M_Shopsite artinfo in all)
                {
                    item = new ListItem();
                    item.Text = artinfo.Sname;
                    item.Value = artinfo.id.ToString();
                    youmtype_small.Items.Add(item);
                }
            }
        }
    }
}
