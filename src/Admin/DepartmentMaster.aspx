<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="DepartmentMaster.aspx.cs" Inherits="Admin_DepartmentMaster" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">DEPARTMENTS</div>
    <table>
        <tr><td>Code</td><td><input type="text" id="txtDeptCode" maxlength="10" /></td></tr>
        <tr><td>Name</td><td><input type="text" id="txtDeptName" maxlength="100" /></td></tr>
        <tr><td>Head of the department</td><td><span id="spnHod"></span>
    <asp:DropDownList ID="ddldesignation" runat="server">
    </asp:DropDownList></td></tr>
        <tr><td></td><td><input type="button" id="btnSave" class="buttonStyle" value="Save" onclick="OnSaveDept()" />
            <input type="button" class="buttonStyle" value="Cancel" onclick="ClearDept()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <div id="divDepts"></div>
    <script type="text/javascript">
        var deptMode = 'I', deptId = 0;
        function LoadDepartments() {
            Admin_DepartmentMaster.AllDepartments(true, true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divDepts').html(res.value);
                var ids = [], names = [];
                $('#tblDept tr:gt(0)').each(function () { ids.push(parseInt(this.cells[0].innerHTML)); names.push($(this.cells[2]).text()); });
                Admin_DepartmentMaster.LoadEmployees(ids, names, function (r) {
                    if (r.error) { $('#lblMsg').text(r.error.Message); return; }
                    $('#spnHod').html(r.value);
                });
            });
        }
        function ClearDept() {
            deptMode = 'I'; deptId = 0;
            $('#txtDeptCode, #txtDeptName').val('');
            $('#ddlhod').val('0');
            $('#btnSave').val('Save');
        }
        function OnEdit(i, hod) {
            var row = document.getElementById('tblDept').rows[i + 1];
            deptMode = 'U'; deptId = parseInt(row.cells[0].innerHTML);
            $('#txtDeptCode').val($(row.cells[1]).text());
            $('#txtDeptName').val($(row.cells[2]).text());
            $('#ddlhod').val(String(hod));
            $('#btnSave').val('Update');
            $('#lblMsg').text('');
        }
        function OnSaveDept() {
            var code = $.trim($('#txtDeptCode').val()), name = $.trim($('#txtDeptName').val());
            if (code == '' || name == '') { $('#lblMsg').text('Enter code and name'); return; }
            Admin_DepartmentMaster.saveDepartment(deptMode, deptId, code, name, parseInt($('#<%= ddldesignation.ClientID %>').val()), parseInt($('#ddlhod').val() || '0'), function (res) {
                var msg = res.error ? res.error.Message : res.value;
                if (msg == 'SE') { alert('Session expired: log in again'); location.href = '<%= ResolveUrl("~/Login.aspx") %>'; return; }
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                if (msg == '') { ClearDept(); LoadDepartments(); }
            });
        }
        function OnDelDept(id) {
            if (!confirm('Delete this department?')) return;
            Admin_DepartmentMaster.delDept(id, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                if (msg == 'SE') { alert('Session expired: log in again'); location.href = '<%= ResolveUrl("~/Login.aspx") %>'; return; }
                $('#lblMsg').text(msg == '' ? 'Deleted' : msg);
                if (msg == '') { ClearDept(); LoadDepartments(); }
            });
        }
        LoadDepartments();
    </script>
</asp:Content>
