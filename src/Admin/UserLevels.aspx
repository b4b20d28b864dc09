<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="UserLevels.aspx.cs" Inherits="UserLevels" Title="User Levels" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">USER LEVELS</div>
    <asp:Label ID="lblError" runat="server" CssClass="subMainHead"></asp:Label>
    <table>
        <tr><td>Level</td><td><span id="spnLevels"></span></td></tr>
        <tr><td>Level Name</td><td><input type="text" id="txtLevelName" maxlength="50" />
            <input type="button" id="btnSaveLevel" class="buttonStyle" value="Save" onclick="OnSaveLevelClick()" />
            <input type="button" class="buttonStyle" value="Cancel" onclick="ClearLevel()" /></td></tr>
        <tr><td>Module</td><td>
    <asp:DropDownList ID="ddlModule" runat="server">
    </asp:DropDownList>
        </td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <div id="divScreens"></div>
    <script type="text/javascript">
        var editLevelId = 0;
        function ShowMsg(res, done) {
            var msg = res.error ? res.error.Message : res.value;
            $('#lblMsg').text(msg == '' ? done : msg);
            return msg == '';
        }
        function InitializeControls() {
            Ajax_GetUserLevels(0);
        }
        function Ajax_GetUserLevels(selected) {
            UserLevels.GetUserLevels(function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#spnLevels').html(res.value);
                $('#ddlLevel').val(selected);
                OnLevelChange();
            });
        }
        function LevelId() { return parseInt($('#ddlLevel').val() || '0', 10); }
        function ModuleId() { return parseInt($('#<%= ddlModule.ClientID %>').val(), 10); }
        function OnLevelChange() {
            $('#btnedit, #btnDelete').toggle(LevelId() != 0);
            ClearLevel();
            FillScreens();
        }
        function ClearLevel() {
            editLevelId = 0; $('#txtLevelName').val(''); $('#btnSaveLevel').val('Save');
        }
        function _onEditClick() {
            editLevelId = LevelId();
            $('#txtLevelName').val($('#ddlLevel option:selected').text());
            $('#btnSaveLevel').val('Update');
        }
        function OnSaveLevelClick() {
            var name = $.trim($('#txtLevelName').val()), id = editLevelId;
            if (name == '') { $('#lblMsg').text('Enter the level name'); return; }
            UserLevels.InsertUserLevel(name, id, function (res) {
                if (ShowMsg(res, 'Saved')) Ajax_GetUserLevels(id);
            });
        }
        function _onDeleteClick() {
            if (!confirm('Delete this level and its permissions?')) return;
            UserLevels.DeleteUserLevel(LevelId(), function (res) {
                if (ShowMsg(res, 'Deleted')) Ajax_GetUserLevels(0);
            });
        }
        function FillScreens() {
            $('#divScreens').html('');
            if (ModuleId() <= 0 || LevelId() == 0) return;
            UserLevels.GetScreens(ModuleId(), LevelId(), function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divScreens').html(res.value);
            });
        }
        function PermissionRows() {
            var rows = document.getElementById('tblScreens').rows, list = [];
            for (var i = 1; i < rows.length - 1; i++) list.push(rows[i]);
            return list;
        }
        function RowBox(row, col) { return row.cells[col].getElementsByTagName('input')[0]; }
        function OnPermissionCheckBoxClick(col, i, chk) {
            var row = PermissionRows()[i], c;
            if (col == 8) for (c = 2; c < 8; c++) RowBox(row, c).checked = chk.checked;
            var all = true;
            for (c = 2; c < 8; c++) all = all && RowBox(row, c).checked;
            RowBox(row, 8).checked = all;
            for (c = 2; c <= 8; c++) OnClickRowCheckBox('tblScreens', c);
        }
        function OnClickFullControl(chk) {
            $('#tblScreens input[type=checkbox]').prop('checked', chk.checked);
        }
        function OnSubmitClick() {
            var ids = '', cols = ['', '', '', '', '', '', '', ''];
            $.each(PermissionRows(), function (n, row) {
                ids += $(row.cells[0]).attr('name') + '|';
                for (var c = 2; c <= 8; c++) cols[c - 1] += (RowBox(row, c).checked ? '1' : '0') + '|';
            });
            UserLevels.InsertLevelPermissions(LevelId(), ModuleId(), $('#ddlLevel option:selected').text(), ids,
                cols[1], cols[2], cols[3], cols[4], cols[5], cols[7], cols[6], function (res) {
                    if (ShowMsg(res, 'Permissions saved')) FillScreens();
                });
        }
        function OnPermissionsCalcelClick() {
            FillScreens();
        }
    </script>
</asp:Content>
