<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptcomplaints.aspx.cs" Inherits="Admin_rptcomplaints" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">COMPLAINTS/SUGGESTIONS REGISTER</div>
    <table>
        <tr><td>From Date</td><td><input type="text" id="txtFromDate" maxlength="10" size="10" /> (dd/mm/yyyy)</td>
            <td>To Date</td><td><input type="text" id="txtToDate" maxlength="10" size="10" /></td>
            <td><input type="button" class="buttonStyle" value="Show" onclick="ShowRegister()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <div id="divReport"></div>
    <script type="text/javascript">
        function DateText(d) {
            return ('0' + d.getDate()).slice(-2) + '/' + ('0' + (d.getMonth() + 1)).slice(-2) + '/' + d.getFullYear();
        }
        function ShowRegister() {
            var from = $.trim($('#txtFromDate').val()), to = $.trim($('#txtToDate').val()), re = /^\d{1,2}\/\d{1,2}\/\d{4}$/;
            $('#lblMsg').text('');
            if (!re.test(from) || !re.test(to)) { $('#lblMsg').text('Enter the dates as dd/mm/yyyy'); return; }
            Admin_rptcomplaints.ShowRegister(from, to, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divReport').html(res.value);
                if (res.value.indexOf('reportTable') < 0) $('#lblMsg').text('No complaints or suggestions in these dates');
                ResizeIFrame();
            });
        }
        var today = new Date();
        $('#txtFromDate').val(DateText(new Date(today.getFullYear(), today.getMonth(), 1)));
        $('#txtToDate').val(DateText(today));
    </script>
</asp:Content>
