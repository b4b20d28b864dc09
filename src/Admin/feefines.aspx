<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="feefines.aspx.cs" Inherits="Admin_feefines" Title="CAP- Fee Fines" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">FEE FINES</div>
    <div id="lblMsg" class="error"></div>
    <div id="divHeads"></div>
    <div id="divDetails" style="display:none">
        <div class="subMainHead">Fines for the ticked fee types</div>
        <table id="tblFines" class="popupTable" cellpadding="2" cellspacing="0">
            <tr class="gvHeaderStyle"><td>Days after due date</td><td>Fine amount</td><td></td></tr>
        </table>
        <input type="button" class="buttonStyle" value="Add" onclick="addFineRow('', '')" />
        <input type="button" class="buttonStyle" value="Save" onclick="onSaveFinesClick()" />
    </div>
    <script type="text/javascript">
        function showRevenueHeads() {
            Admin_feefines.ShowRevenueHeads(function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divHeads').html(res.value); showHideDetails();
            });
        }
        function checkedFees() {
            return $('#tblheads tr:gt(0) input:checkbox:checked').map(function () { return parseInt(this.value); }).get();
        }
        function showHideDetails() {
            var show = checkedFees().length > 0;
            $('#divDetails').toggle(show);
            if (show && $('#tblFines tr').length == 1) addFineRow('', '');
        }
        function addFineRow(days, amount) {
            $('#tblFines').append("<tr><td><input type='text' maxlength='3' onkeypress='validate(event)'/></td><td><input type='text' maxlength='5' onkeypress='validate(event)'/></td>"
                + "<td><div class='deleteimage' title='remove' onclick='$(this).closest(\"tr\").remove()'></div></td></tr>");
            var inputs = $('#tblFines tr:last input');
            inputs.eq(0).val(days); inputs.eq(1).val(amount);
        }
        function rowFee(div) { return $(div).closest('tr').find('input:checkbox').val(); }
        function onFineEditClick(div) {
            var fee = rowFee(div);
            $('#tblheads input:checkbox').prop('checked', false);
            $(div).closest('tr').find('input:checkbox').prop('checked', true);
            Admin_feefines.ShowFeeFines(fee, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#tblFines tr:gt(0)').remove();
                $.each(res.value.Rows, function (i, r) { addFineRow(r.DueDays, r.FineAmount); });
                showHideDetails();
            });
        }
        function onFineDeleteClick(div) {
            if (!confirm('Delete the fines of this fee type?')) return;
            Admin_feefines.DeleteFeeFine(rowFee(div), function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Deleted' : msg);
                showRevenueHeads();
            });
        }
        function onSaveFinesClick() {
            var days = [], amounts = [], ok = true;
            $('#tblFines tr:gt(0)').each(function () {
                var d = $.trim($(this).find('input').eq(0).val()), a = $.trim($(this).find('input').eq(1).val());
                if (d == '' && a == '') return;
                if (d == '' || a == '') ok = false;
                days.push(parseInt(d)); amounts.push(parseInt(a));
            });
            if (!ok || days.length == 0) { $('#lblMsg').text('Enter days and fine amount'); return; }
            Admin_feefines.SaveFeeFines(checkedFees(), days, amounts, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                if (msg == '') { $('#tblFines tr:gt(0)').remove(); showRevenueHeads(); }
            });
        }
        showRevenueHeads();
    </script>
</asp:Content>
