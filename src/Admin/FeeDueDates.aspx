<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="FeeDueDates.aspx.cs" Inherits="FeeDueDates" Title="CAP- Fee Due Dates" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">FEE DUE DATES</div>
    <table><tr><td>Course</td><td><asp:DropDownList ID="ddlCourse" runat="server" Width="150px"></asp:DropDownList></td></tr></table>
    <div id="lblMsg" class="error"></div>
    <div id="divDueDates" style="display:none"></div>
    <div id="divExisting"></div>
    <input type="date" id="dpPicker" style="position:absolute;opacity:0;width:1px;height:1px" onchange="OnDatePicked(this)" />
    <script type="text/javascript">
        var pickerRow = 0;
        function FeeDueDatesOnLoad() { LoadAllData(); }
        function LoadAllData() {
            $('#lblMsg').text('');
            FeeDueDates.GetFeeDueDates($('#<%= ddlCourse.ClientID %>').val(), true, true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                var parts = res.value.split('~');
                if (parts.length < 2) { $('#divDueDates').html('').hide(); $('#divExisting').html(parts[0]); return; }
                $('#divDueDates').html(parts[0]).hide();
                $('#divExisting').html(parts[1]).show();
            });
        }
        function ShowHideDiv() { $('#divDueDates').toggle(); $('#divExisting').toggle(); }
        function OnChangeFeeType(ddl) {
            var i = ddl.id.replace('ddlFeeType', ''), due = document.getElementById('ddlDueDate' + i);
            due.selectedIndex = ddl.selectedIndex;
            var text = due.options[due.selectedIndex].text;
            document.getElementById('txtDate' + i).value = (ddl.value == '-1' || text == 'Not Set') ? '' : text;
        }
        function OnDatePickerClick(i) {
            var p = document.getElementById('dpPicker'), img = $('#IMG' + i).offset();
            pickerRow = i;
            $(p).css({ left: img.left, top: img.top + 20 });
            try { p.showPicker(); } catch (e) { p.focus(); }
        }
        function OnDatePicked(p) {
            var d = p.value.split('-');
            if (d.length == 3) document.getElementById('txtDate' + pickerRow).value = d[2] + '/' + d[1] + '/' + d[0];
            p.value = '';
        }
        function OnClickSaveDueDate(i, val) {
            var fee = document.getElementById('ddlFeeType' + i), due = document.getElementById('ddlDueDate' + i);
            var date = document.getElementById('txtDate' + i).value;
            if (fee.value == '-1') { $('#lblMsg').text('Select fee type'); return; }
            if (date == '') { $('#lblMsg').text('Select due date'); return; }
            var yearId = $(fee).closest('tr').children('td').eq(0).text();
            FeeDueDates.InsertUpdateFeeDueDate(due.options[fee.selectedIndex].value, $('#<%= ddlCourse.ClientID %>').val(), yearId, fee.value, date, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                if (msg != '') { $('#lblMsg').text(msg); return; }
                LoadAllData(); $('#lblMsg').text('Saved');
            });
        }
    </script>
</asp:Content>
