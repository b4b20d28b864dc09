<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="resourcestypes.aspx.cs" Inherits="Admin_resourcestypes" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div class="MainHead">RESOURCE TYPES</div>
    <table>
        <tr><td>Resource Type</td><td><input type="text" id="txtResourceType" maxlength="100" /></td>
            <td><input type="button" id="btnSaveResource" class="buttonStyle" value="Save" onclick="SaveResourceType()" />
                <input type="button" class="buttonStyle" value="Cancel" onclick="ClearResourceType()" /></td></tr>
    </table>
    <div id="lblMsg" class="error"></div>
    <table class="popupTable" cellspacing="0" cellpadding="2" width="50%" id="tblResourceTypes"></table>
    <script type="text/javascript">
        var resourceId = 0;
        function PageMethod(name, data, done) {
            $.ajax({ type: 'POST', url: 'resourcestypes.aspx/' + name, data: JSON.stringify(data), contentType: 'application/json; charset=utf-8',
                dataType: 'json', success: function (r) { done(r.d); },
                error: function (x) { var r = {}; try { r = JSON.parse(x.responseText); } catch (e) { } $('#lblMsg').text(r.Message || x.status + ' ' + x.statusText); }
            });
        }
        function BindResourceTypes() {
            PageMethod('BindResoursetypetoTable', {}, function (list) {
                var tbl = $('#tblResourceTypes').empty().append("<tr class='gvHeaderStyle'><td>Resource Type</td><td></td><td></td></tr>");
                $.each(list, function (i, r) {
                    var row = $('<tr><td></td><td><div title="edit" class="editimage"></div></td><td><div title="delete" class="deleteimage"></div></td></tr>');
                    row.children().eq(0).text(r.ResourceType);
                    row.find('.editimage').click(function () { resourceId = r.ResourceTypeId; $('#txtResourceType').val(r.ResourceType); $('#btnSaveResource').val('Update'); });
                    row.find('.deleteimage').click(function () { DeleteResourceType(r.ResourceTypeId); });
                    tbl.append(row);
                });
            });
        }
        function ClearResourceType() {
            resourceId = 0; $('#txtResourceType').val(''); $('#btnSaveResource').val('Save');
        }
        function SaveResourceType() {
            var name = $.trim($('#txtResourceType').val());
            if (name == '') { $('#lblMsg').text('Enter the resource type'); return; }
            PageMethod('Save_NewResourceType', { Resourceid: resourceId, ResourceName: name }, function (msg) {
                $('#lblMsg').text(msg == '' ? 'Saved' : msg);
                if (msg == '') { ClearResourceType(); BindResourceTypes(); }
            });
        }
        function DeleteResourceType(id) {
            if (!confirm('Delete this resource type?')) return;
            PageMethod('Delete_ResourceType', { Resourceid: id }, function (msg) {
                $('#lblMsg').text(msg == '' ? 'Deleted' : msg);
                ClearResourceType(); BindResourceTypes();
            });
        }
        BindResourceTypes();
    </script>
</asp:Content>
