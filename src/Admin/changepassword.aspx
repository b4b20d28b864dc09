<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="changepassword.aspx.cs" Inherits="Admin_changepassword" Title="CAP- Change Password" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">CHANGE PASSWORD</div>
    <table>
        <tr><td>Old Password</td><td><input type="password" id="txtOld" maxlength="50" /></td></tr>
        <tr><td>New Password</td><td><input type="password" id="txtNew" maxlength="50" /></td></tr>
        <tr><td>Confirm Password</td><td><input type="password" id="txtConfirm" maxlength="50" /></td></tr>
        <tr><td></td><td><input type="button" class="buttonStyle" value="Change" onclick="OnChangePasswordClick()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        function OnChangePasswordClick() {
            var oldPwd = $('#txtOld').val(), newPwd = $('#txtNew').val();
            if (oldPwd == '' || newPwd == '') { $('#lblMsg').text('Enter the old and new passwords'); return; }
            if (newPwd != $('#txtConfirm').val()) { $('#lblMsg').text('New and confirm passwords differ'); return; }
            Admin_changepassword.ChangePassword(oldPwd, newPwd, 'E', function (res) {
                var msg = res.error ? res.error.Message : res.value;
                if (msg == '' || msg == 'SE') {
                    alert(msg == '' ? 'Password changed. Log in with the new password.' : 'Your session has expired. Log in again.');
                    window.location = '<%= ResolveUrl("~/Login.aspx") %>';
                    return;
                }
                $('#lblMsg').text(msg);
            });
        }
    </script>
</asp:Content>
