<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="applystudentfees.aspx.cs" Inherits="Admin_applystudentfees" Title="CAP- Apply Student Fees" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">APPLY STUDENT FEES</div>
    <table width="60%">
        <tr><td>Course</td><td><asp:DropDownList ID="ddlCourse" runat="server" Width="25%"></asp:DropDownList></td></tr>
        <tr><td>Batch</td><td><asp:DropDownList ID="ddlBatch" runat="server" Width="25%" onchange="$('#divFees').html('')"></asp:DropDownList></td></tr>
        <tr><td>Year</td><td><span id="spnYear"></span></td></tr>
        <tr><td>Academic Year</td><td><input type="text" id="txtAcadamicYear" maxlength="4" style="width:25%" onkeypress="validate(event)" /></td></tr>
        <tr><td></td><td><input type="button" class="buttonStyle" value="Show" onclick="_onShowClick()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <div id="divFees"></div>
    <script type="text/javascript">
        function _onBodyLoad() {
            $('#txtAcadamicYear').val(new Date().getFullYear());
            _fillYears(document.getElementById('<%= ddlCourse.ClientID %>'));
        }
        function _fillYears(ddl) {
            $('#divFees').html('');
            Admin_applystudentfees.LoadYears(ddl.value, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#spnYear').html(res.value);
            });
        }
        function _onShowClick() {
            $('#lblMsg').text('');
            if ($('#ddlYear').val() == '0') { $('#lblMsg').text('Select year'); return; }
            Admin_applystudentfees.ShowFees($('#<%= ddlCourse.ClientID %>').val(), $('#<%= ddlBatch.ClientID %>').val(), $('#ddlYear').val(), function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divFees').html(res.value);
            });
        }
        function _onRowCBClick(kind) { if (kind == 'R') OnClickRowCheckBox('tblFees', 1); }
        function _onSaveClick() {
            var fees = [], dates = [];
            $('#tblFees tr:gt(0)').each(function () {
                var cb = $(this).find('input:checkbox');
                if (cb.length && cb.prop('checked')) { fees.push(parseInt(cb.attr('title'))); dates.push($(this).find('input:text').val() || '-'); }
            });
            var acYear = $.trim($('#txtAcadamicYear').val());
            if (fees.length == 0) { $('#lblMsg').text('Tick the fees to apply'); return; }
            if (acYear.length != 4) { $('#lblMsg').text('Enter the academic year'); return; }
            Admin_applystudentfees.ApplyFees($('#<%= ddlCourse.ClientID %>').val(), $('#<%= ddlBatch.ClientID %>').val(), $('#ddlYear').val(), fees, dates, parseInt(acYear), function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Fees applied to the students' : msg);
                if (msg == '') $('#divFees').html('');
            });
        }
    </script>
</asp:Content>
