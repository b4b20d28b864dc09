<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptacademiccalender.aspx.cs" Inherits="Admin_rptacademiccalender" Title="CAP- Academic Calendar" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">ACADEMIC CALENDAR</div>
    <table>
        <tr><td>Course</td><td><select id="ddlCourse"><option value="0">All</option>
            <% foreach (System.Data.DataRow r in new NsCAPDAL.CAPAdminDAL().GetCourses(false)[0].Rows) { %>
            <option value="<%= r["CourseId"] %>"><%= HttpUtility.HtmlEncode(r["CourseName"].ToString()) %></option><% } %></select></td>
            <td>Academic Year</td><td><select id="ddlAcademicYear"><option value="0">Present</option></select></td>
            <td><input type="button" class="buttonStyle" value="Show" onclick="ShowAcademicCalender()" /></td></tr>
    </table>
    <div id="divreport"></div>
    <script type="text/javascript">
        function ShowAcademicCalender() {
            var course = parseInt($('#ddlCourse').val(), 10), ids = [], names = [];
            $('#ddlCourse option').each(function () {
                if (this.value != '0' && (course == 0 || this.value == course)) { ids.push(parseInt(this.value, 10)); names.push($(this).text()); }
            });
            Admin_rptacademiccalender.ShowAcademicCalenderReport(parseInt($('#ddlAcademicYear').val(), 10), course, ids, names, function (res) {
                if (res.error) { $('#divreport').html('<span class="error"></span>').children().text(res.error.Message); return; }
                if (res.value == 'SE') { window.location = '../Login.aspx'; return; }
                $('#divreport').html(res.value);
                ResizeIFrame();
            });
        }
        for (var y = new Date().getFullYear(); y > new Date().getFullYear() - 5; y--) $('#ddlAcademicYear').append('<option value="' + y + '">' + y + '-' + (y + 1) % 100 + '</option>');
    </script>
</asp:Content>
