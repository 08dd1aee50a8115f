<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Userunionshop.aspx.cs" Inherits="User_PromotUnion_Userunionshop" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商家联盟链接</title></head>
<body>
<form id="form1" runat="server">
<p>商家：<asp:RadioButtonList ID="rblShop" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="rblShop_SelectedIndexChanged" /></p>
<p>链接：<asp:TextBox ID="goodshoplink" runat="server" Width="500" /></p>
<p>分类：<asp:DropDownList ID="youmtype" runat="server" AutoPostBack="true" OnSelectedIndexChanged="youmtype_SelectedIndexChanged" />
商家：<asp:DropDownList ID="youmtype_small" runat="server" />
<asp:Button ID="btn" runat="server" Text="生成链接" OnClick="btn_Click" /></p>
<p>链接：<asp:TextBox ID="unionlink" runat="server" Width="500" /></p>
</form>
</body>
</html>
