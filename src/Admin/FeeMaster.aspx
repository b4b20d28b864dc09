<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="FeeMaster.aspx.cs" Inherits="FeeMaster" Title="CAP- Fee Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <script type="text/javascript">
        var feeTypeId = 0, editSeat = 0, editAdmn = 'A';
        function _course() { return $('#<%= drpCourse.ClientID %>').val(); }
        function _year() { return $('#spnYear select').val(); }
        function _msg(res, done) {
            var msg = res.error ? res.error.Message : res.value;
            $('#<%= lblError.ClientID %>').text(msg == '' ? done : msg);
            return msg == '';
        }
        function FeeTypesOnLoad() {
            FeeMaster.getYears(_course(), function (res) {
                if (res.error) { $('#<%= lblError.ClientID %>').text(res.error.Message); return; }
                var ddl = $('#spnYear select');
                $.each(res.value.Rows, function (i, r) { ddl.append($('<option>').val(r.YearId).text(r.YearName)); });
            });
        }
        function _loadYears() {
            _hideMain();
            FeeMaster.LoadYears(_course(), function (res) { if (!res.error) $('#spnYear').html(res.value); });
        }
        function _hideMain() { $('#divMain').hide(); $('#divEntry').hide(); }
        function _showFees() {
            FeeMaster.ShowFeeMasterDetails(_course(), $('#<%= ddlBatch.ClientID %>').val(), true, true, _year(),
                $('#<%= ddlSeatType.ClientID %>').val(), $('#ddlAdmnType').val(), function (res) {
                    if (res.error) { $('#<%= lblError.ClientID %>').text(res.error.Message); return; }
                    $('#divFees').html(res.value); $('#divMain').show(); $('#divEntry').hide();
                });
        }
        function _onPaybleChange() { $('#trRAmount').toggle($('#ddlPaybleBy').val() == 'G'); }
        function _onNewClick() {
            feeTypeId = 0; editSeat = $('#<%= ddlSeatType.ClientID %>').val(); editAdmn = $('#ddlAdmnType').val();
            $('#<%= ddlRevenueHeads.ClientID %>').val('0');
            $('#<%= txtFee.ClientID %>, #<%= txtFinePerDay.ClientID %>, #txtRAmount').val('');
            $('#ddlPaybleBy').val('S'); _onPaybleChange(); $('#btnSave').val('Save'); $('#divEntry').show();
        }
        function _optionByText(ddl, text) {
            var v = null;
            $(ddl).find('option').each(function () { if ($(this).text() == text) v = $(this).val(); });
            return v;
        }
        function _onEditClick(sl, id) {
            var c = $('#tblData tr').eq(sl).children('td');
            feeTypeId = id;
            $('#<%= ddlRevenueHeads.ClientID %>').val(c.eq(1).attr('name'));
            $('#<%= txtFee.ClientID %>').val(c.eq(2).text());
            $('#<%= txtFinePerDay.ClientID %>').val(c.eq(3).text());
            $('#ddlPaybleBy').val(c.eq(4).text() == 'Self' ? 'S' : 'G');
            $('#txtRAmount').val(c.eq(5).text());
            editSeat = _optionByText('#<%= ddlSeatType.ClientID %>', c.eq(6).text()) || 0;
            editAdmn = _optionByText('#ddlAdmnType', c.eq(7).text()) || 'A';
            _onPaybleChange(); $('#btnSave').val('Update'); $('#divEntry').show();
        }
        function _onSaveClick() {
            var rev = $('#<%= ddlRevenueHeads.ClientID %>').val(), amount = $.trim($('#<%= txtFee.ClientID %>').val());
            var fine = $.trim($('#<%= txtFinePerDay.ClientID %>').val()) || '0', payble = $('#ddlPaybleBy').val();
            var ramount = payble == 'G' ? ($.trim($('#txtRAmount').val()) || '0') : '0';
            if (rev == '0') { $('#<%= lblError.ClientID %>').text('Select fee type'); return; }
            if (amount == '' || isNaN(amount) || isNaN(fine) || isNaN(ramount)) { $('#<%= lblError.ClientID %>').text('Enter valid amounts'); return; }
            FeeMaster.SaveFee(feeTypeId, _course(), parseFloat(amount), parseFloat(fine), _year(), editSeat, payble, rev, editAdmn,
                $('#<%= ddlBatch.ClientID %>').val(), parseFloat(ramount), function (res) {
                    if (_msg(res, 'Saved')) _showFees();
                });
        }
        function _onDeleteClick(id) {
            if (!confirm('Delete this fee type?')) return;
            FeeMaster.DeleteFee(id, function (res) { if (_msg(res, 'Deleted')) _showFees(); });
        }
    </script>
    <div class="MainHead">FEE MASTER</div>
    <asp:Label ID="lblError" runat="server" CssClass="style24"></asp:Label>
    <table width="100%">
        <tr><td align="right" style="width: 45%">Course :</td><td align="left"><asp:DropDownList ID="drpCourse" runat="server" Width="125px"></asp:DropDownList></td></tr>
        <tr><td align="right">Batch</td><td align="left"><asp:DropDownList ID="ddlBatch" runat="server" Width="125px"></asp:DropDownList></td></tr>
        <tr><td align="right" valign="top">Year</td><td align="left"><span id="spnYear"><asp:DropDownList ID="ddlYear" runat="server" Width="125px"></asp:DropDownList></span></td></tr>
        <tr><td align="right">Seat Type</td><td align="left"><asp:DropDownList ID="ddlSeatType" runat="server" Width="125px" onchange="_hideMain()"></asp:DropDownList></td></tr>
        <tr><td align="right">Admission Type</td><td align="left"><select id="ddlAdmnType" style="width:125px" onchange="_hideMain()">
            <option value="A">All</option><option value="D">Direct</option><option value="L">Lateral</option></select></td></tr>
        <tr><td></td><td align="left"><input type="button" class="buttonStyle" value="Show" onclick="$('#<%= lblError.ClientID %>').text(''); _showFees()" /></td></tr>
    </table>
    <div id="divMain" style="display:none">
        <div id="divFees"></div>
        <div id="divEntry" style="display:none">
            <table align="center">
                <tr><td align="right">Fee Type</td><td align="left"><asp:DropDownList ID="ddlRevenueHeads" runat="server"></asp:DropDownList>
                    <asp:TextBox ID="txtFeeName" runat="server" MaxLength="75"></asp:TextBox></td></tr>
                <tr><td align="right">Amount</td><td align="left"><asp:TextBox ID="txtFee" runat="server" MaxLength="10"></asp:TextBox></td></tr>
                <tr><td align="right">Fine/Day</td><td align="left"><asp:TextBox ID="txtFinePerDay" runat="server" MaxLength="6"></asp:TextBox></td></tr>
                <tr><td align="right">Payble By</td><td align="left"><select id="ddlPaybleBy" onchange="_onPaybleChange()"><option value="S">Self</option><option value="G">Govt</option></select></td></tr>
                <tr id="trRAmount" style="display:none"><td align="right">Reimbursed Amount by Govt.</td><td align="left"><input type="text" id="txtRAmount" maxlength="10" /></td></tr>
                <tr><td></td><td align="left"><input type="button" id="btnSave" class="buttonStyle" value="Save" onclick="_onSaveClick()" />
                    <input type="button" class="buttonStyle" value="Cancel" onclick="$('#divEntry').hide()" /></td></tr>
            </table>
        </div>
    </div>
</asp:Content>
