/*
 * Lists course certificates in a grid and handles deleting them. Page_Load hides column 3 for
 * users without global super admin scope. It then handles a "function=delete" request, which
 * redirects and ends the request. Otherwise it binds the grid on the first load only. Each bound
 * row gets a preview popup and a confirmed delete link that posts back to this page with that
 * delete request. CertUID is kept in session.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

public partial class Admin_coursecertificates : BasePage
{
    /// <summary>
    /// The session value is read first; only when it is absent is the query string read and copied
    /// into session, so later requests reuse it. With neither present the value is 0. For example,
    /// ?CertUID=5 on the first request stores and returns 5.
    /// </summary>
    public int CertUID
    {
        get
        {
            if (Session["CertUID"] == null)
            {
                if (Request.QueryString["CertUID"] == null)
                {
                    Session["CertUID"] = 0;
                    return 0;
                }

                Session["CertUID"] = Convert.ToInt32(Request.QueryString["CertUID"]);
                return Convert.ToInt32(Request.QueryString["CertUID"]);
            }
            return Convert.ToInt32(Session["CertUID"]);

        }
        set
        {
            Session["CertUID"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // show or suppress area columns appropriately
        if (!User.ScopeAssigning.IsGlobalSuperAdminScope)
        {
            dgCerts.Columns[3].Visible = false;
        }

        string strFunction = Request.QueryString["function"];
        if (strFunction != null)
        {
            switch (strFunction)
            {
                case "delete":
                    //Delete a certificate
                    CertUID = Convert.ToInt32(Request.QueryString["CertUID"]);
                    // Deletion proceeds for global super admins, or when at least one scope
                    // assignment for this certificate is in the user's descendant scope list;
                    // otherwise nothing is deleted, but the redirect still runs.
                    if (User.ScopeAssigning.IsGlobalSuperAdminScope || Convert.ToInt32(DataLibrary.GetValue("select count(*) from dbo.certificate_scope_assignment where certuid = @cert and track_user_scope_assignment_uid in ("
                        + User.ScopeAssigning.CommaDelimIDListOfAllDescendants + ")", "@cert", CertUID)) > 0)
                    {
                        DataLibrary.Execute("DELETE FROM dbo.certificates WHERE certuid=" + CertUID + ";");
                        DataLibrary.Execute("DELETE FROM dbo.certificate_criteria WHERE certuid=" + CertUID + ";");
                    }
                    // Redirecting to the bare page drops the delete function from the URL, and the
                    // return skips grid binding.
                    Response.Redirect("coursecertificates.aspx");
                    return;
                default:
                    break;
            }
        }
        if (!IsPostBack)
        {
            BindGrid();
        }
    }

    protected void dgCerts_EditCommand(object source, DataGridCommandEventArgs e)
    {
        // The edit link's NavigateUrl from control index 1 of the first cell is passed on as the
        // CertUID value.
        Response.Redirect("new_coursecertificate.aspx?CertUID=" + Convert.ToString(((HyperLink)e.Item.Cells[0].Controls[1]).NavigateUrl));
    }

    protected void dgCerts_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        DataGridItem dgi = e.Item;

        if (dgi.ItemType != ListItemType.Header && dgi.ItemType != ListItemType.Footer)
        {
            // This cell's text is the certificate id used in both the preview popup URL and the
            // delete postback URL.
            string certUID = dgi.Cells[2].Text;
            HyperLink linkButton = (HyperLink)dgi.FindControl("linkEdit");
            linkButton.Attributes["onclick"] =
            "window.open('preview.aspx?thisCertUID=" + certUID + "','preview','width=1000,height=700,scrollbars=1,left=0,titlebars=1,resizable=1,toolbar=no,top=0'); return false;";
            LinkButton linkButton1 = (LinkButton)dgi.FindControl("linkDelete");
            linkButton1.Attributes["onclick"] =
            "return confirm('Are you sure you want to delete this?')";
            linkButton1.PostBackUrl = "coursecertificates.aspx?function=delete&CertUID=" + certUID;
        }
    }


    private void BindGrid()
    {
        string strSQL = "SELECT CertUID, CourseCert, location FROM dbo.certificates";

        if (!User.ScopeAssigning.IsGlobalSuperAdminScope)
        {
            // Non-global users see only certificates with a scope assignment among their
            // descendant scope ids.
            strSQL = strSQL + " WHERE certuid in (select certuid from dbo.certificate_scope_assignment WHERE track_user_scope_assignment_uid in (" + User.ScopeAssigning.CommaDelimIDListOfAllDescendants + "))";
        }

        dgCerts.DataSource = DataLibrary.GetDataSet(strSQL);
        dgCerts.DataBind();
        dgCerts.ShowFooter = true;
    }

    protected void linkAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("new_coursecertificate.aspx");
    }

}
