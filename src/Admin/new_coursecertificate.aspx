<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="new_coursecertificate.aspx.cs" Inherits="Admin_new_coursecertificate" Title="CAP- Certificate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">CERTIFICATE</div>
    <table>
        <tr><td>Certificate ID/Name</td><td><asp:TextBox ID="txtCourseCert" runat="server" MaxLength="200" Width="300px" /></td></tr>
        <tr><td>Location</td><td><asp:TextBox ID="txtLocation" runat="server" MaxLength="200" Width="300px" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" CssClass="buttonStyle" OnClick="btnSave_Click" />
            <a href="coursecertificates.aspx">Back</a></td></tr>
    </table>
    <asp:Label ID="lblMsg" runat="server" CssClass="error" />
</asp:Content>
