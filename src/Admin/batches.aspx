<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="batches.aspx.cs" Inherits="Admin_batches" Title="CAP- Lab Batches" %>
<%@ Register Src="~/Controls/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">LAB BATCHES</div>
    <asp:Label ID="lblError" runat="server" CssClass="error" />
    <uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
    <table>
        <tr><td>No. of Batches</td><td><input type="text" id="txtNoOfBatches" maxlength="2" onkeypress="validate(event)" /></td></tr>
        <tr><td></td><td><input type="button" id="btnSave" class="buttonStyle" value="Save" onclick="_onSaveBatch()" />
            <input type="button" class="buttonStyle" value="Cancel" onclick="_showBatches()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        var batchId = 0;
        function _OnBatchesLoad() {
            _showBatches();
        }
        function _showBatches(msg) {
            Admin_batches.GetBatches(_cbsValue('Course'), _cbsValue('Branch'), _cbsValue('Semester'), _cbsValue('Section'), function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                var batch = res.value.split('~');
                batchId = batch.length == 2 ? parseInt(batch[0], 10) : 0;
                $('#txtNoOfBatches').val(batch.length == 2 ? batch[1] : '');
                $('#btnSave').val(batchId == 0 ? 'Save' : 'Update');
                $('#lblMsg').text(msg || '');
            });
        }
        function _onSaveBatch() {
            var n = parseInt($('#txtNoOfBatches').val(), 10);
            if (isNaN(n) || n < 1) { $('#lblMsg').text('Enter the number of batches'); return; }
            Admin_batches.SaveBatch(batchId, _cbsValue('Course'), _cbsValue('Branch'), _cbsValue('Semester'), n, _cbsValue('Section'), function (res) {
                var msg = res.error ? res.error.Message : res.value;
                if (msg == '') _showBatches('Saved'); else $('#lblMsg').text(msg);
            });
        }
    </script>
</asp:Content>
