<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="credits.aspx.cs" Inherits="Admin_credits" Title="CAP- Credits" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">CREDITS</div>
    <table>
        <tr><td>Course</td><td><asp:DropDownList ID="ddlCourse" runat="server"></asp:DropDownList></td>
            <td><input type="button" class="buttonStyle" value="New" onclick="_onNewClick()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <div id="divCredits" style="width:60%"></div>
    <script type="text/javascript">
        var creditMode = 'N';
        function _onBodyLoad() { _fillSemesters(); }
        function _courseId() { return $('#<%= ddlCourse.ClientID %>').val(); }
        function _fillSemesters() {
            Admin_credits.FillSemesters(_courseId(), true, true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divCredits').html(res.value == '' ? 'No semesters for this course' : res.value);
            });
        }
        function _onNewClick() {
            creditMode = 'N';
            $('#ddlFrom, #ddlTo').val('0').prop('disabled', false);
            $('#txtCredits').val('');
            $('#divnew').show();
        }
        function _onEditClick(i) {
            var row = document.getElementById('tblCredits').rows[i], sems = $(row.cells[5]).text().split('|');
            creditMode = 'E';
            $('#ddlFrom').val(sems[0]).prop('disabled', true);
            $('#ddlTo').val(sems[1]).prop('disabled', true);
            $('#txtCredits').val($(row.cells[2]).text());
            $('#divnew').show();
        }
        function _onSaveClick() {
            var from = parseInt($('#ddlFrom').val(), 10), to = parseInt($('#ddlTo').val(), 10), credits = $.trim($('#txtCredits').val());
            if (from == 0 || to == 0) { $('#lblMsg').text('Select the semesters'); return; }
            if ($('#ddlFrom')[0].selectedIndex > $('#ddlTo')[0].selectedIndex) { $('#lblMsg').text('From semester comes after To semester'); return; }
            if (!/^\d+$/.test(credits)) { $('#lblMsg').text('Enter the number of credits'); return; }
            Admin_credits.SaveCredits(_courseId(), from, to, parseInt(credits, 10), creditMode, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                if (msg == '') _fillSemesters();
            });
        }
        function _onDeleteClick(i) {
            var sems = $(document.getElementById('tblCredits').rows[i].cells[5]).text().split('|');
            if (!confirm('Delete these credits?')) return;
            Admin_credits.DeleteCredits(_courseId(), sems[0], sems[1], function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Deleted' : msg);
                _fillSemesters();
            });
        }
    </script>
</asp:Content>
