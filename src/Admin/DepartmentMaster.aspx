<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="DepartmentMaster.aspx.cs" Inherits="Admin_DepartmentMaster" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <asp:DropDownList ID="ddldesignation" runat="server">
    </asp:DropDownList>
</asp:Content>
