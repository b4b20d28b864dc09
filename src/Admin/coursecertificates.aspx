<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" Inherits="Admin_coursecertificates" CodeBehind="coursecertificates.aspx.cs" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
   <script type="text/javascript" src="//www.google.com/jsapi"></script>
    <h1 class="rtTitle">Manage Certificates</h1>
    <div><asp:LinkButton ID="linkAdd" runat="server" OnClick="linkAdd_Click">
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
          <asp:TemplateColumn HeaderText="Preview">
             <ItemTemplate>
                <asp:HyperLink ID="linkEdit" runat="server">VIEW</asp:HyperLink>
             </ItemTemplate>
             <FooterTemplate>
             </FooterTemplate>
          </asp:TemplateColumn>
          <asp:TemplateColumn HeaderText="Certificate ID/Name">
             <ItemTemplate>
                <asp:HyperLink runat="server" ID="linkCertID" Text='<%# DataBinder.Eval(Container.DataItem, "CourseCert") %>'
                              NavigateUrl='<%# "new_coursecertificate.aspx?CertUID=" + DataBinder.Eval(Container.DataItem, "CertUID") %>'
                             ></asp:HyperLink>
             </ItemTemplate>
             <FooterTemplate>
             </FooterTemplate>
          </asp:TemplateColumn>
          <asp:BoundColumn Visible="False" DataField="CertUID"></asp:BoundColumn>
          <asp:TemplateColumn HeaderText="Area">
             <ItemTemplate>
                 <%# CertificateBLL.GetScopesForCertificate(Convert.ToInt64(DataBinder.Eval(Container.DataItem, "CertUID"))) %>
             </ItemTemplate>
          </asp:TemplateColumn>
          <asp:TemplateColumn>
             <ItemTemplate>
                <asp:LinkButton id="linkDelete" Text="Delete" CommandName="delete" runat="server"
                      CommandArgument='<%# DataBinder.Eval(Container.DataItem, "CertUID") %>'>
                </asp:LinkButton>
             </ItemTemplate>
          </asp:TemplateColumn>
       </Columns>
       <PagerStyle Visible="False"></PagerStyle>
    </asp:DataGrid>
</asp:Content>
