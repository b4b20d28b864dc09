<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="uploaddata.aspx.cs" Inherits="Admin_uploaddata" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<div class="MainHead" style="width:100%">UPLOAD</div>
<div>&nbsp;</div>
<div><font color="Blue" face="Arial" size="3px"><b><asp:Label ID="lblError" runat="server"></asp:Label></b></font></div>
<div>&nbsp;</div>
<div style="float:left"><asp:Button ID="btnUpload" runat="server" Text="Upload Data" CssClass="buttonStyle" OnClientClick="return confirm('Are you sure to upload data ?')" OnClick="btnUpload_Click" /></div>
<div style="float:left">&nbsp;</div>
<div style="float:left"><asp:Button ID="btnUploadOld" runat="server" CssClass="buttonStyle" Text="Upload Attendance" OnClientClick="return confirm('Are you sure to upload attendance data ?')" OnClick="btnUploadOld_Click" /></div>
<div style="float:left">&nbsp;</div>
<div style="float:left"><asp:Button ID="btnInternalMarks" runat="server" CssClass="buttonStyle" Text="Upload Internal Marks" OnClick="btnInternalMarks_Click" /></div>
<div style="float:left"><asp:Button ID="btnExternalMarks" runat="server" CssClass="buttonStyle" Text="Upload External Marks" OnClick="btnExternalMarks_Click" /></div>
</asp:Content>
