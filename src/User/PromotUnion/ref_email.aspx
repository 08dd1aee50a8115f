<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ref_email.aspx.cs" Inherits="profile_ref_email" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>查询红包链接</title></head>
<body>
<form id="form1" runat="server">
邮件地址：<asp:TextBox ID="email_name" runat="server" />
<asp:Button ID="btnsubmit" runat="server" Text="查询" OnClick="btnsubmit_Click" />
</form>
</body>
</html>
