<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="SeatTypes.aspx.cs" Inherits="Admin_SeatTypes" Title="CAP- Seat Types" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">SEAT TYPES</div>
    <table>
        <tr><td>Full Name</td><td><input type="text" id="txtSType" runat="server" maxlength="100" /></td></tr>
        <tr><td>Short Name</td><td><input type="text" id="txtSName" runat="server" maxlength="20" /></td></tr>
        <tr><td></td><td><input type="button" id="btnSave" class="buttonStyle" value="Save" onclick="OnSaveSeatTypeClick()" />
            <input type="button" class="buttonStyle" value="Cancel" onclick="ClearSeatType()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <span id="spnSeatType" runat="server"></span>
    <script type="text/javascript">
        var seatMode = 'Save', seatTypeId = 0;
        var txtSType = document.getElementById('<%= txtSType.ClientID %>');
        var txtSName = document.getElementById('<%= txtSName.ClientID %>');
        function ShowSeatTypes() {
            Admin_SeatTypes.GetSeatTypes(true, true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#<%= spnSeatType.ClientID %>').html(res.value);
            });
        }
        function ClearSeatType() {
            seatMode = 'Save'; seatTypeId = 0; txtSType.value = ''; txtSName.value = ''; $('#btnSave').val('Save');
        }
        function OnSaveSeatTypeClick() {
            if ($.trim(txtSType.value) == '' || $.trim(txtSName.value) == '') { $('#lblMsg').text('Enter full name and short name'); return; }
            Admin_SeatTypes.SaveSeatType(txtSType.value, seatMode, seatTypeId, txtSName.value, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                if (msg == '') { ClearSeatType(); ShowSeatTypes(); }
            });
        }
        function OnEditSeatTypesClick(div) {
            var row = $(div).closest('tr');
            seatMode = 'Update'; seatTypeId = row.attr('name');
            txtSType.value = row.children('td').eq(0).text();
            txtSName.value = row.children('td').eq(1).text();
            $('#btnSave').val('Update');
        }
        function OnDeleteSeatTypeClick(id) {
            if (!confirm('Delete this seat type?')) return;
            Admin_SeatTypes.DeleteSeatType(id, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Deleted' : msg);
                ShowSeatTypes();
            });
        }
        ShowSeatTypes();
    </script>
</asp:Content>
