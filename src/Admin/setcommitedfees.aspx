<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="setcommitedfees.aspx.cs" Inherits="Admin_setcommitedfees" Title="CAP- Committed Fees" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">COMMITTED FEES</div>
    <table>
        <tr><td>Excel file</td><td><asp:FileUpload ID="ctlFile" runat="server" /></td></tr>
        <tr><td>Sheet name</td><td><input type="text" id="txtSheet" value="Sheet1" maxlength="31" /></td></tr>
        <tr><td>Sheet holds</td><td><select id="ddlKind">
            <option value="R">Roll No, Name, Year, Acadamic Year, Tuition and Special reimbursed amounts, then a column per fee type</option>
            <option value="A">Roll No, Name, Year, then a column per fee type (a negative amount is an advance)</option></select></td></tr>
        <tr><td></td><td><input type="button" id="btnImport" class="buttonStyle" value="Import" onclick="onImportClick()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <div id="divResult"></div>
    <script type="text/javascript">
        function onImportClick() {
            var file = document.getElementById('<%= ctlFile.ClientID %>'), sheet = $.trim($('#txtSheet').val());
            if (file.files.length == 0 || sheet == '') { $('#lblMsg').text('Choose the excel file and enter the sheet name'); return; }
            var name = file.files[0].name;
            $('#lblMsg').text('Importing...'); $('#divResult').html(''); $('#btnImport').prop('disabled', true);
            var done = function (res) {
                $('#btnImport').prop('disabled', false);
                $('#lblMsg').text(res.error ? res.error.Message : '');
                if (!res.error) $('#divResult').html(res.value);
            };
            $.ajax({ url: location.href, type: 'POST', data: new FormData(document.forms[0]), processData: false, contentType: false })
                .done(function () {
                    if ($('#ddlKind').val() == 'R') Admin_setcommitedfees.ImportGovtReceipts(name, sheet, done);
                    else Admin_setcommitedfees.ImportGovtReceipts_WithAdvanceFee(name, sheet, done);
                })
                .fail(function () { done({ error: { Message: 'Upload failed'} }); });
        }
    </script>
</asp:Content>
