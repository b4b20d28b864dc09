<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="locations.aspx.cs" Inherits="Admin_locations" Title="CAP- Locations" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">LOCATIONS</div>
    <table>
        <tr><td>Location type</td><td><select id="ddlType" onchange="_onTypeChange()">
            <option value="C">Country</option><option value="S">State</option><option value="D">District</option><option value="T">Town</option></select></td></tr>
        <tr id="trParent"><td id="tdParent"></td><td><select id="ddlParent" onchange="_showLocations()"></select></td></tr>
        <tr><td>Name</td><td><input type="text" id="txtName" maxlength="100" /></td></tr>
        <tr><td></td><td><input type="button" id="btnSave" class="buttonStyle" value="Save" onclick="_onSaveClick()" />
            <input type="button" class="buttonStyle" value="Cancel" onclick="_clear()" /></td></tr>
        <tr><td>Import from excel</td><td><asp:FileUpload ID="ctlFile" runat="server" /> Sheet <input type="text" id="txtSheet" value="Sheet1" maxlength="31" size="10" />
            <input type="button" class="buttonStyle" value="Import" onclick="_onImportClick()" /> (names in the second column)</td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <div id="divLocations" style="width:60%"></div>
    <script type="text/javascript">
        var locMode = 'Save', locId = 0;
        function _type() { return $('#ddlType').val(); }
        function _parent() { return _type() == 'C' ? 0 : parseInt($('#ddlParent').val() || '-1'); }
        function _result(res, done) {
            var msg = res.error ? res.error.Message : res.value;
            $('#lblMsg').text(msg == '' ? done : msg);
            if (msg == '') { _clear(); _showLocations(); }
        }
        function _onBodyLoad() { _onTypeChange(); }
        function _onTypeChange() {
            var i = $('#ddlType')[0].selectedIndex;
            _clear(); $('#ddlParent').html(''); $('#divLocations').html('');
            if (i == 0) { $('#trParent').hide(); _showLocations(); return; }
            var p = $('#ddlType option').eq(i - 1);
            $('#tdParent').text(p.text()); $('#trParent').show();
            Admin_locations.GetLocations(p.val(), -1, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $.each(res.value.Rows, function (k, r) { $('#ddlParent').append($('<option>').val(r.LocationId).text(r.LocationName)); });
                _showLocations();
            });
        }
        function _showLocations() {
            if (_parent() < 0) { $('#divLocations').html(''); return; }
            Admin_locations.GetLocations(_type(), _parent(), function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                var ids = $.map(res.value.Rows, function (r) { return r.LocationId; }), names = $.map(res.value.Rows, function (r) { return r.LocationName; });
                Admin_locations.LoadTable(ids, names, $('#ddlType option:selected').text(), function (r) { $('#divLocations').html(r.value); });
            });
        }
        function _clear() { locMode = 'Save'; locId = 0; $('#txtName').val(''); $('#btnSave').val('Save'); }
        function _onEditClick(id, name) { locMode = 'Update'; locId = id; $('#txtName').val(name); $('#btnSave').val('Update'); }
        function _onDeleteClick(id) {
            if (!confirm('Delete this location?')) return;
            Admin_locations.DeleteLocation(id, function (res) { _result(res, 'Deleted'); });
        }
        function _onSaveClick() {
            var name = $.trim($('#txtName').val());
            if (name == '' || _parent() < 0) { $('#lblMsg').text('Enter the name'); return; }
            Admin_locations.SaveUpdateLocation(locMode, _type(), locId, name, _parent(), function (res) { _result(res, 'Saved'); });
        }
        function _onImportClick() {
            var file = document.getElementById('<%= ctlFile.ClientID %>'), sheet = $.trim($('#txtSheet').val());
            if (file.files.length == 0 || sheet == '' || _parent() < 0) { $('#lblMsg').text('Choose the excel file and enter the sheet name'); return; }
            var ext = file.files[0].name.replace(/^.*(\.[^.]*)$/, '$1');
            $('#lblMsg').text('Importing...');
            $.ajax({ url: location.href, type: 'POST', data: new FormData(document.forms[0]), processData: false, contentType: false })
                .done(function () { Admin_locations.ImportData(_type(), _parent(), sheet, ext, function (res) { _result(res, 'Imported'); }); })
                .fail(function () { $('#lblMsg').text('Upload failed'); });
        }
    </script>
</asp:Content>
