<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="periodmaster.aspx.cs" Inherits="PeriodMaster" Title="CAP- Periods" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">PERIODS</div>
    <asp:Label ID="lblError" runat="server" CssClass="error" Visible="false"></asp:Label>
    <table>
        <tr><td>Course</td><td colspan="2"><asp:DropDownList ID="ddlCourse" runat="server"></asp:DropDownList></td></tr>
        <tr><td valign="top">Years / Branch</td>
            <td><asp:ListBox ID="lstYears" runat="server" SelectionMode="Multiple" Rows="5" Width="120px"></asp:ListBox></td>
            <td><asp:ListBox ID="lstBranches" runat="server" Rows="5" Width="260px"></asp:ListBox></td></tr>
        <tr><td>Periods a day</td><td colspan="2"><input type="text" id="txtNoOfPeriods" maxlength="2" style="width:40px" onkeypress="validate(event)" />
            <input type="button" class="buttonStyle" value="Show" onclick="ShowPeriodRows([])" /></td></tr>
    </table>
    <div id="divPeriods"></div>
    <div id="divButtons" style="display:none">
        <input type="button" class="buttonStyle" value="Save" onclick="SavePeriods()" />
        <input type="button" class="buttonStyle" value="Delete" onclick="DeletePeriods()" />
    </div>
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        var lstYears = '#<%= lstYears.ClientID %>', lstBranches = '#<%= lstBranches.ClientID %>';
        function _onBodyLoad() { GetYears(); }
        function CourseId() { return $('#<%= ddlCourse.ClientID %>').val(); }
        function Fill(list, table, valueField, textField) {
            $(list).empty();
            $.each(table.Rows, function (i, r) { $(list).append($('<option/>').val(r[valueField]).text(r[textField])); });
        }
        function GetYears() {
            $('#divPeriods').html(''); $('#divButtons').hide();
            if (!CourseId()) return;
            PeriodMaster.GetYears(CourseId(), function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                Fill(lstBranches, res.value.Tables[0], 'BranchId', 'BranchName');
                Fill(lstYears, res.value.Tables[1], 'YearId', 'YearName');
            });
        }
        function ShowPeriodRows(rows) {
            var n = parseInt($('#txtNoOfPeriods').val(), 10) || 0;
            if (n == 0) { $('#divPeriods').html(''); $('#divButtons').hide(); return; }
            var html = "<table class='popupTable' cellpadding='2' cellspacing='0' id='tblPeriods'><tr class='gvHeaderStyle'><td>Period</td><td>From (hh:mm)</td><td>To (hh:mm)</td></tr>";
            for (var i = 0; i < n; i++) {
                var r = rows[i] || { StartTime: '', EndTime: '' };
                html += "<tr><td align='center'>" + (i + 1) + "</td><td><input type='text' maxlength='10' style='width:70px' value='" + r.StartTime + "'/></td>"
                    + "<td><input type='text' maxlength='10' style='width:70px' value='" + r.EndTime + "'/></td></tr>";
            }
            $('#divPeriods').html(html + '</table>');
            $('#divButtons').show();
        }
        function YearListOnClick() {
            var years = $(lstYears).val() || [], branchId = $(lstBranches).val();
            $('#lblMsg').text('');
            if (years.length != 1 || !branchId) return;
            PeriodMaster.GetPeriods(years[0], branchId, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                var rows = res.value.Tables[0].Rows;
                $('#txtNoOfPeriods').val(rows.length > 0 ? rows[0].NoOfPeriods : '');
                ShowPeriodRows(rows);
            });
        }
        function SavePeriods() {
            var years = $(lstYears).val() || [], branchId = $(lstBranches).val(), from = '', to = '', periods = '', ok = true;
            if (years.length == 0 || !branchId) { $('#lblMsg').text('Select the years and the branch'); return; }
            $('#tblPeriods tr:gt(0)').each(function () {
                var t = $(this).find('input');
                if ($.trim(t.eq(0).val()) == '' || $.trim(t.eq(1).val()) == '') ok = false;
                periods += $(this.cells[0]).text() + '|'; from += $.trim(t.eq(0).val()) + '|'; to += $.trim(t.eq(1).val()) + '|';
            });
            if (!ok) { $('#lblMsg').text('Enter the times of every period'); return; }
            var yearIds = years.join('|') + '|';
            PeriodMaster.PeriodsChecking(yearIds, function (res) {
                var msg = res.error ? 'Error ' + res.error.Message : res.value;
                if (msg.indexOf('Error ') == 0) { $('#lblMsg').text(msg); return; }
                if (msg != '' && !confirm(msg + '. Save the periods of the selected branch?')) return;
                PeriodMaster.SavePeriods(CourseId(), yearIds, from, to, periods, $('#tblPeriods tr').length - 1, branchId, function (r) {
                    var m = r.error ? r.error.Message : r.value;
                    $('#lblMsg').text(m == '' ? 'Saved' : m);
                });
            });
        }
        function DeletePeriods() {
            var years = $(lstYears).val() || [], branchId = $(lstBranches).val();
            if (years.length != 1 || !branchId) { $('#lblMsg').text('Select one year and the branch'); return; }
            if (!confirm('Delete the periods of this year and branch?')) return;
            PeriodMaster.DeleteYearPeriods(CourseId(), years[0], branchId, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Deleted' : msg);
                if (msg == '') { $('#txtNoOfPeriods').val(''); ShowPeriodRows([]); }
            });
        }
    </script>
</asp:Content>
