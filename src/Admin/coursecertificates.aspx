<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" Inherits="Admin_coursecertificates" CodeBehind="coursecertificates.aspx.cs" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
   <script type="text/javascript" src="//www.google.com/jsapi"></script>
    <h1 class="rtTitle">Manage Certificates</h1>
    <div><asp:LinkButton ID="linkAdd" runat="server" OnClick="linkAdd_Click" meta:resourcekey="linkAddResource1">
       <img src="/Images/addNew.gif" runat="server" alt="Add New" border="0" id="addNewImg" /></asp:LinkButton>
     </div>
    <asp:DataGrid ID="dgCerts" runat="server"
                    CellPadding="4"
                    AutoGenerateColumns="False"
                    AllowCustomPaging="false"
                    Width="100%" OnItemDataBound="dgCerts_ItemDataBound" 
        CssClass="table table-striped table-bordered footable"
               ShowFooter="True">
       <HeaderStyle CssClass="th" />
       <Columns>
          <asp:TemplateColumn HeaderText="Preview" meta:resourcekey="TemplateColumnResource1">
             <ItemTemplate>
                <asp:HyperLink ID="linkEdit" runat="server" meta:resourcekey="linkEditResource1">VIEW</asp:HyperLink>
             </ItemTemplate>
             <FooterTemplate>
             </FooterTemplate>
          </asp:TemplateColumn>
          <asp:TemplateColumn HeaderText="Certificate ID/Name" meta:resourcekey="TemplateColumnResource2">
             <ItemTemplate>
                <asp:HyperLink runat="server" ID="linkCertID" Text='<%# DataBinder.Eval(Container.DataItem, "CourseCert") %>'
                              NavigateUrl='<%# "new_coursecertificate.aspx?CertUID=" + DataBinder.Eval(Container.DataItem, "CertUID") %>'
                              meta:resourcekey="linkCertIDResource1"></asp:HyperLink>
             </ItemTemplate>
             <FooterTemplate>
             </FooterTemplate>
          </asp:TemplateColumn>
          <asp:BoundColumn Visible="False" DataField="CertUID" meta:resourcekey="BoundColumnResource1"></asp:BoundColumn>
          <asp:TemplateColumn HeaderText="Area" meta:resourcekey="TemplateColumnResource3">
             <ItemTemplate>
                 <%# CertificateBLL.GetScopesForCertificate(Convert.ToInt64(DataBinder.Eval(Container.DataItem, "CertUID"))) %>
             </ItemTemplate>
          </asp:TemplateColumn>
          <asp:TemplateColumn meta:resourcekey="TemplateColumnResource4">
             <ItemTemplate>
                <asp:LinkButton id="linkDelete" Text="Delete" CommandName="delete" runat="server"
                      CommandArgument='<%# DataBinder.Eval(Container.DataItem, "CertUID") %>' meta:resourcekey="linkDeleteResource1">
                </asp:LinkButton>
             </ItemTemplate>
          </asp:TemplateColumn>
       </Columns>
       <PagerStyle Visible="False"></PagerStyle>
    </asp:DataGrid>
</asp:Content>
