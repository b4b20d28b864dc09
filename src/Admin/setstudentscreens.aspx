<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="setstudentscreens.aspx.cs" Inherits="Admin_setstudentscreens" Title="CAP- Student Screens" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">STUDENT SCREENS</div>
    <div id="lblMsg" class="error"></div>
    <div id="divScreens"></div>
    <script type="text/javascript">
        function ShowStudentScreens() {
            Admin_setstudentscreens.FillStudentScreens(function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divScreens').html(res.value);
            });
        }
        function onScreensSubmitClick() {
            var ids = $('#tblscreens tr:gt(0) input[type=checkbox]:checked').map(function () { return this.value; }).get().join(',');
            Admin_setstudentscreens.SaveStudentScreenPermissions(ids, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                ShowStudentScreens();
            });
        }
        ShowStudentScreens();
    </script>
</asp:Content>
