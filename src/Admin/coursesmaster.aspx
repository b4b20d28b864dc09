<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="coursesmaster.aspx.cs" Inherits="CoursesMaster" Title="CAP- Courses" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">COURSES</div>
    <div>The college's courses</div>
    <div id="divExisting"></div>
    <br />
    <div id="divNew" style="display:none"><div>Tick the courses to add; on edit, untick the college's courses to drop</div><span id="spnNew"></span></div>
    <div id="lblMsg" class="error"></div>
    <asp:Label ID="lblErr" runat="server" Visible="false" CssClass="style24"></asp:Label>
    <script type="text/javascript">
        function LoadAllCourses() {
            CoursesMaster.LoadCourses(true, true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                var halves = res.value.split('~');
                $('#spnNew').html(halves[0]);
                $('#divExisting').html(halves[1]);
                $('#divNew').hide();
            });
        }
        function OnNew1Click(btn) {
            $('#lblMsg').text('');
            $('#divNew').show();
        }
        function OnCourseEditClick(btn) {
            $('#lblMsg').text('');
            $('#tblExisting input:checkbox').show();
            $('#divNew').show();
        }
        function OnCourseCancelClick() {
            $('#lblMsg').text('');
            LoadAllCourses();
        }
        function OnCourseSaveClick() {
            var names = [], ids = [];
            $('#tblNew input:checkbox:checked').each(function () { names.push($.trim($(this).parent().text())); });
            $('#tblExisting input:checkbox:not(:checked)').each(function () { ids.push(this.id.substr(3)); });
            if (names.length == 0 && ids.length == 0) { $('#lblMsg').text('Tick the courses to add or untick the ones to drop'); return; }
            var done = function (res) {
                var msg = res.error ? res.error.Message : res.value;
                if (msg != '') { $('#lblMsg').text(msg); return; }
                if (ids.length > 0) { var del = ids.join(','); ids = []; CoursesMaster.DeleteCourses(del, done); return; }
                LoadAllCourses();
                $('#lblMsg').text('Saved');
            };
            if (names.length > 0) CoursesMaster.InsertCourses(names.join(','), done); else done({ value: '' });
        }
    </script>
</asp:Content>
