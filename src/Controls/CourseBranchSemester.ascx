<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CourseBranchSemester.ascx.cs" Inherits="CourseBranchSemester" %>
<table>
    <tr>
        <td>Course</td><td><asp:DropDownList ID="ddlCourse" runat="server" /></td>
        <td>Branch</td><td><asp:DropDownList ID="ddlBranch" runat="server" /></td>
        <td>Semester</td><td><asp:DropDownList ID="ddlSemester" runat="server" /></td>
        <td>Section</td><td><asp:DropDownList ID="ddlSection" runat="server" /></td>
    </tr>
</table>
<script type="text/javascript">
    function _cbsList(name) {
        return document.getElementById({ Course: '<%= ddlCourse.ClientID %>', Branch: '<%= ddlBranch.ClientID %>',
            Semester: '<%= ddlSemester.ClientID %>', Section: '<%= ddlSection.ClientID %>' }[name]);
    }
    function _cbsValue(name) {
        var list = _cbsList(name);
        return list.selectedIndex < 0 ? 0 : parseInt(list.value, 10);
    }
    function _cbsOptions(name, table, value, text) {
        var list = _cbsList(name);
        list.options.length = 0;
        for (var i = 0; i < table.Rows.length; i++) list.options.add(new Option(table.Rows[i][text], table.Rows[i][value]));
    }
    function _cbsFill(course) {
        CourseBranchSemester.GetLists(_cbsValue('Course'), course ? 0 : _cbsValue('Branch'), function (res) {
            if (res.error) { alert(res.error.Message); return; }
            var t = res.value.Tables;
            if (course) {
                _cbsOptions('Branch', t[0], 'BranchId', 'BranchName');
                _cbsOptions('Semester', t[1], 'SemesterId', 'SemesterName');
            }
            _cbsOptions('Section', t[2], 'Section', 'Section');
            if (course) { <%= CourseMethods %>; } else { <%= BranchMethods %>; }
        });
    }
</script>
