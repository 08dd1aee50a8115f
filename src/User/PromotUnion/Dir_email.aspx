<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Dir_email.aspx.cs" Inherits="User_PromotUnion_Dir_email" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>红包链接</title></head>
<body>
<form id="form1" runat="server">
红包链接：<asp:TextBox ID="unionprolink" runat="server" Width="500" />
</form>
</body>
</html>
