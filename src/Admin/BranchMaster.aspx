<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="BranchMaster.aspx.cs" Inherits="BranchMaster" Title="CAP- Branches" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">BRANCHES</div>
    <div>Course <asp:DropDownList ID="ddlCourse" runat="server"></asp:DropDownList></div>
    <br />
    <div id="divBranches"></div>
    <table id="tblBranchForm" style="display:none">
        <tr><td>Branch Name</td><td><input type="text" id="txtBranchName" maxlength="100" /></td></tr>
        <tr><td>Short Name</td><td><input type="text" id="txtShortName" maxlength="20" /></td></tr>
        <tr><td>Department</td><td><asp:DropDownList ID="ddlDept" runat="server"></asp:DropDownList></td></tr>
        <tr><td></td><td><input type="button" id="btnSave" class="buttonStyle" value="Save" onclick="onSaveClick()" />
            <input type="button" class="buttonStyle" value="Cancel" onclick="onCancelClick()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        var branchId = 0;
        var ddlCourse = '#<%= ddlCourse.ClientID %>', ddlDept = '#<%= ddlDept.ClientID %>';
        function onBodyLoad() {
            showBranches();
        }
        function showBranches() {
            onCancelClick();
            var courseId = $(ddlCourse).val();
            if (courseId == '0') { $('#divBranches').html(''); return; }
            BranchMaster.GetExistsBranches(courseId, true, true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divBranches').html(res.value);
            });
        }
        function onNewClick() {
            onCancelClick();
            $('#tblBranchForm').show();
        }
        function onEditClick(id, name, deptId, shortName) {
            branchId = id;
            $('#txtBranchName').val(name);
            $('#txtShortName').val(shortName);
            $(ddlDept).val(deptId);
            $('#btnSave').val('Update');
            $('#lblMsg').text('');
            $('#tblBranchForm').show();
        }
        function onCancelClick() {
            branchId = 0;
            $('#txtBranchName, #txtShortName').val('');
            $('#btnSave').val('Save');
            $('#tblBranchForm').hide();
        }
        function onSaveClick() {
            var name = $.trim($('#txtBranchName').val()), shortName = $.trim($('#txtShortName').val());
            if (name == '' || shortName == '') { $('#lblMsg').text('Enter branch name and short name'); return; }
            BranchMaster.SaveBranch(branchId, $(ddlCourse).val(), $(ddlDept).val(), name, shortName, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                if (msg == '') showBranches();
            });
        }
        function onDeleteClick(id) {
            if (!confirm('Delete this branch?')) return;
            BranchMaster.DeleteBranch(id, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Deleted' : msg);
                showBranches();
            });
        }
    </script>
</asp:Content>
