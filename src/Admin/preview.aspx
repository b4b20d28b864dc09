<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="preview.aspx.cs" Inherits="Admin_preview" Title="CAP- Certificate Preview" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <asp:Literal ID="litCertificate" runat="server" />
</asp:Content>
