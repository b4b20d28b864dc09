<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="UserLevels.aspx.cs" Inherits="UserLevels" Title="User Levels" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <asp:Label ID="lblError" runat="server" CssClass="subMainHead"></asp:Label>
    <asp:DropDownList ID="ddlModule" runat="server">
    </asp:DropDownList>
</asp:Content>
