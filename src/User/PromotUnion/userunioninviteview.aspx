<%@ Page Language="C#" AutoEventWireup="true" CodeFile="userunioninviteview.aspx.cs" Inherits="User_PromotUnion_userunioninviteview" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的邀请</title></head>
<body>
<form id="form1" runat="server">
<h1><asp:Label ID="LblSiteName" runat="server" /> 我的邀请</h1>
<p>邀请：<asp:Label ID="lblCountNum" runat="server" /> 有效：<asp:Label ID="lblCountIsVal" runat="server" />
佣金：<asp:Label ID="lblIncome" runat="server" /><asp:HiddenField ID="hfRemoney" runat="server" />
<asp:Button ID="btnRe" runat="server" Text="转入返利余额" OnClick="btnRe_Click" /></p>
<asp:Panel ID="content" runat="server">
<table>
<tr><th>被邀请用户</th><th>有效</th></tr>
<asp:Repeater ID="repf" runat="server"><ItemTemplate>
<tr><td><%# Eval("RecommUserId") %></td><td><%# GetisVal(Eval("isValid").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>共<asp:Label ID="Allnum" runat="server" />条 <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
每页<asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" Width="30" />条
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></p>
</asp:Panel>
<asp:Panel ID="nocontent" runat="server">还没有邀请记录。</asp:Panel>
</form>
</body>
</html>
