<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="backuprestore.aspx.cs" Inherits="Admin_backuprestore" Title="CAP- Backup / Restore" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">BACKUP / RESTORE</div>
    <asp:Label ID="lblerror" runat="server" CssClass="error"></asp:Label>
    <asp:HiddenField ID="hdnType" runat="server" />
    <table>
        <tr><td>Data</td><td><select id="ddlType"><option value="E">College database</option><option value="L">Library database</option></select></td></tr>
        <tr><td>Backup Location</td><td><input type="text" id="txtLocation" runat="server" size="50" readonly="readonly" />
            <input type="button" class="buttonStyle" value="Backup" onclick="OnBackupClick()" /></td></tr>
        <tr><td></td><td><span id="spnLink"></span></td></tr>
        <tr><td>Restore From</td><td><input type="text" id="txtRestore" size="50" title="a backup file's full path on the server, or a file name in the site's backup folder" />
            <input type="button" class="buttonStyle" value="Restore" onclick="OnRestoreClick()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        function _onBodyLoad() {
            var t = $('#<%= hdnType.ClientID %>').val().toUpperCase();
            if (t == 'E' || t == 'L') $('#ddlType').val(t);
        }
        function OnBackupClick() {
            $('#lblMsg').text('Backing up...'); $('#spnLink').html('');
            Admin_backuprestore.DBBackUp($('#<%= txtLocation.ClientID %>').val(), $('#ddlType').val(), function (res) {
                var r = res.error ? [res.error.Message] : res.value;
                $('#lblMsg').text(r[0] == '' ? 'Backup done' : r[0]);
                if (r[0] != '') return;
                $('#spnLink').html($('<a/>').attr('href', r[1]).text(r[2])).append(' ')
                    .append($('<input type="button" class="buttonStyle" value="Delete file" />').click(function () { OnDeleteFileClick(r[2]); }));
                $('#txtRestore').val(r[2]);
            });
        }
        function OnDeleteFileClick(name) {
            Admin_backuprestore.DeleteBackupFile(name, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Deleted ' + name : msg);
                if (msg == '') { $('#spnLink').html(''); $('#txtRestore').val(''); }
            });
        }
        function OnRestoreClick() {
            var path = $.trim($('#txtRestore').val());
            if (path == '') { $('#lblMsg').text('Enter the backup file'); return; }
            if (!confirm('Restore the ' + $('#ddlType option:selected').text() + ' from ' + path + '?')) return;
            $('#lblMsg').text('Restoring...');
            Admin_backuprestore.DBRestore(path, $('#ddlType').val(), function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Restored' : msg);
            });
        }
    </script>
</asp:Content>
