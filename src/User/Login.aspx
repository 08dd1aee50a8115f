<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Login.aspx.cs" Inherits="User_Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员登录</title></head>
<body>
<form id="form1" runat="server">
<p>用户名：<asp:TextBox ID="txtUserName" runat="server" /></p>
<p>密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /> <asp:Label ID="lblMessage" runat="server" /></p>
</form>
</body>
</html>
