<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="subjectgrading.aspx.cs" Inherits="Admin_subjectgrading" Title="CAP- Subject Grading" %>
<%@ Register Src="~/Controls/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">SUBJECT GRADING</div>
    <uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
    <div id="lblMsg" class="error"></div>
    <span id="spnSubjects"></span>
    <script type="text/javascript">
        function _onBodyLoad() {
            _onDropDownChange();
        }
        function _onDropDownChange() {
            $('#lblMsg').text('');
            Admin_subjectgrading.ShowSubjects(_cbsValue('Course'), _cbsValue('Branch'), _cbsValue('Semester'), true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#spnSubjects').html(res.value);
            });
        }
        function _onSaveClick() {
            var ids = [], grades = [];
            $('#tblSubjects tr').each(function (i) {
                var id = $(this).children('td').eq(0).text();
                if (i == 0 || !document.getElementById('txtGrade' + id)) return;
                ids.push(id);
                grades.push($.trim(document.getElementById('txtGrade' + id).value.replace(/~/g, '')));
            });
            Admin_subjectgrading.SaveSubjectsGrade(ids.join(','), grades.join('~'), function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
            });
        }
        function _onCancelClick() {
            _onDropDownChange();
        }
    </script>
</asp:Content>
