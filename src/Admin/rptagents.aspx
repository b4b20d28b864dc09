<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptagents.aspx.cs" Inherits="Admin_rptagents" Title="CAP- Agents" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">AGENTS</div>
</asp:Content>
