<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="User_PromotUnion_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>推广联盟</title></head>
<body>
<form id="form1" runat="server">
<h1>推广联盟</h1>
<ul>
<li><a href="Userunionshop.aspx">商家联盟链接</a></li>
<li><a href="userunioninviteview.aspx">我的邀请</a></li>
<li><a href="ref_email.aspx">查询红包链接</a></li>
</ul>
</form>
</body>
</html>
