<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="batchregulation.aspx.cs" Inherits="Admin_batchregulation" Title="CAP- Batch Regulation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">REGULATION MAXIMUM MARKS</div>
    <table>
        <tr><td>Course</td><td><asp:DropDownList ID="ddlCourse" runat="server"></asp:DropDownList></td></tr>
        <tr><td>Regulation</td><td><span id="spnRegulations"></span></td></tr>
    </table>
    <div id="divMarks"></div>
    <input type="button" id="btnSave" class="buttonStyle" value="Save" onclick="saveMaxMarks()" style="display:none" />
    <div id="lblMsg" class="error"></div>
    <script type="text/javascript">
        function courseId() { return $('#<%= ddlCourse.ClientID %>').val(); }
        function fillRegulations() {
            $('#divMarks').html(''); $('#btnSave').hide(); $('#lblMsg').text('');
            Admin_batchregulation.ShowRegulations(courseId(), function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#spnRegulations').html(res.value);
            });
        }
        function fillMaxMarks() {
            var reg = $('#ddlRegulation').val();
            $('#divMarks').html(''); $('#btnSave').hide();
            if (reg == '0') return;
            Admin_batchregulation.GetMaxMarks(courseId(), reg, function (res) {
                if (res.error) { $('#lblMsg').text(res.error.Message); return; }
                $('#divMarks').html(res.value);
                $('#btnSave').show();
            });
        }
        function saveMaxMarks() {
            var types = [], im = [], em = [], ep = [], tp = [], bad = false;
            $('#tblMarks tr[name]').each(function () {
                var v = $(this).find('input').map(function () { return $.trim(this.value); }).get();
                if (v.join('') == '') return;
                for (var i = 0; i < 4; i++) if (!/^\d*$/.test(v[i])) bad = true;
                types.push($(this).attr('name'));
                im.push(parseInt(v[0] || '0', 10)); em.push(parseInt(v[1] || '0', 10));
                ep.push(parseInt(v[2] || '0', 10)); tp.push(parseInt(v[3] || '0', 10));
            });
            if (bad) { $('#lblMsg').text('Marks are whole numbers'); return; }
            Admin_batchregulation.SaveMaxMarks(courseId(), $('#ddlRegulation').val(), types, im, em, ep, tp, function (res) {
                var msg = res.error ? res.error.Message : res.value;
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                if (msg == '') fillMaxMarks();
            });
        }
    </script>
</asp:Content>
