<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>CAP - Login</title>
    <link rel="stylesheet" type="text/css" href="Styles/cap.css" />
</head>
<body>
    <form id="form1" runat="server" style="width:300px;margin:80px auto">
        <div class="MainHead">LOGIN</div>
        <p>User Code<br /><asp:TextBox ID="txtUserCode" runat="server" /></p>
        <p>Password<br /><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnLogin" runat="server" Text="Login" CssClass="buttonStyle" OnClick="btnLogin_Click" /></p>
        <asp:Label ID="lblError" runat="server" CssClass="error" />
    </form>
</body>
</html>
