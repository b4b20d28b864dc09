<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="collegedetails.aspx.cs" Inherits="Admin_collegedetails" Title="CAP- College Details" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">COLLEGE DETAILS</div>
    <div id="divDetails"></div>
    <table id="tblForm" style="display:none">
        <tr><td>Name</td><td><input type="text" id="txtName" maxlength="200" size="50" /></td></tr>
        <tr><td>Sub heading</td><td><input type="text" id="txtSubHeading" maxlength="200" size="50" /></td></tr>
        <tr><td>Short Name</td><td><input type="text" id="txtShort" maxlength="50" /></td></tr>
        <tr><td>Address</td><td><textarea id="txtAddress" rows="3" cols="48"></textarea></td></tr>
        <tr><td>Contact Number</td><td><input type="text" id="txtContactNo" maxlength="50" /></td></tr>
        <tr><td>Website</td><td><input type="text" id="txtWebsite" maxlength="100" /></td></tr>
        <tr><td>E-mail</td><td><input type="text" id="txtMail" maxlength="100" /></td></tr>
        <tr><td>Approved By</td><td><input type="text" id="txtApproved" maxlength="100" /></td></tr>
        <tr><td>Affiliated To</td><td><input type="text" id="txtAffiliate" maxlength="200" /> Place <input type="text" id="txtUnivPlace" maxlength="100" /></td></tr>
        <tr><td>Code</td><td><input type="text" id="txtCode" maxlength="20" /></td></tr>
        <tr><td></td><td><input type="button" class="buttonStyle" value="Save" onclick="OnSaveClick()" />
            <input type="button" class="buttonStyle" value="Cancel" onclick="_onBodyLoad()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        var fields = { tdName: 'txtName', tdubheading: 'txtSubHeading', tdShort: 'txtShort', tdAddress: 'txtAddress', tdContactNo: 'txtContactNo',
            tdWebsite: 'txtWebsite', tdMail: 'txtMail', tdApproved: 'txtApproved', tdCode: 'txtCode' };
        function _onBodyLoad() {
            $('#tblForm').hide();
            Admin_collegedetails.GetCollegeDetails(true, true, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divDetails').html(res.value).show();
            });
        }
        function OnNewClick() {
            $('#tblForm input:text, #tblForm textarea').val('');
            $('#divDetails').hide();
            $('#tblForm').show();
            $('#lblMsg').text('');
        }
        function OnEditClick() {
            for (var td in fields) $('#' + fields[td]).val($('#' + td).text());
            $('#txtAffiliate').val($('#tdAffiliate span').eq(0).text());
            $('#txtUnivPlace').val($('#tdAffiliate span').eq(1).text());
            $('#divDetails').hide();
            $('#tblForm').show();
            $('#lblMsg').text('');
        }
        function OnSaveClick() {
            var v = function (id) { return $.trim($('#' + id).val()); };
            if (v('txtName') == '') { $('#lblMsg').text('Enter the college name'); return; }
            Admin_collegedetails.SaveCollegeDetails(v('txtName'), v('txtAddress'), v('txtContactNo'), v('txtWebsite'), v('txtMail'), v('txtAffiliate'),
                v('txtCode'), v('txtShort'), v('txtApproved'), v('txtUnivPlace'), v('txtSubHeading'), function (res) {
                    var msg = res.error ? res.error.Message : res.value;
                    $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                    if (msg == '') _onBodyLoad();
                });
        }
    </script>
</asp:Content>
