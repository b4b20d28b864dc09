<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="batchsections.aspx.cs" Inherits="Admin_batchsections" Title="CAP- Batch Sections" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">BATCH SECTIONS</div>
    <table>
        <tr><td>Course</td><td><asp:DropDownList ID="ddlCourse" runat="server"></asp:DropDownList></td></tr>
        <tr><td>Batch</td><td><asp:DropDownList ID="ddlBatch" runat="server"></asp:DropDownList></td></tr>
    </table>
    <div id="divBranches"></div>
    <table>
        <tr><td>No. of Sections</td><td><span id="spnSections"></span></td>
            <td><input type="button" class="buttonStyle" value="Save" onclick="_onSaveClick()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        function _onBodyLoad() { _fillBranches(); }
        function _courseId() { return $('#<%= ddlCourse.ClientID %>').val(); }
        function _batch() { return $('#<%= ddlBatch.ClientID %>').val(); }
        function _fillBranches() {
            Admin_batchsections.FillBranches(_courseId(), function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divBranches').html(res.value);
                _showSections();
            });
        }
        function _showSections() {
            var branchId = $('#ddlBranch').val();
            $('#spnSections').html('');
            if (!branchId) return;
            Admin_batchsections.ShowBranchSections(_courseId(), _batch(), branchId, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#spnSections').html(res.value);
            });
        }
        function _onSaveClick() {
            var txt = $('#txtNo'), branchId = $('#ddlBranch').val();
            if (!branchId || txt.length == 0) { $('#lblMsg').text('Select a branch'); return; }
            var serialNo = parseInt(txt.attr('title'), 10);
            if ($.trim(txt.val()) == '' && serialNo == 0) { $('#lblMsg').text('Enter the number of sections'); return; }
            var no = parseInt(txt.val() || '0', 10);
            Admin_batchsections.SaveBranchSections(serialNo, _courseId(), branchId, _batch(), no, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? (no == 0 ? 'Deleted' : 'Saved') : msg);
                _showSections();
            });
        }
    </script>
</asp:Content>
