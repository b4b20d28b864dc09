using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;
using System.Data;
public partial class UserLevels:System.Web.UI.Page
{
    CAPAdminDAL dal = new CAPAdminDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataTable dt = new DataTable();
            dt = dal.GetAllModulesWithDetails(0);
            Session["dt"] = dt;
            // to bind modules drop down
            ddlModule.Items.Insert(0, new ListItem("-SELECT MODULE-", "0"));
            ddlModule.DataTextField = "ModuleName";
            ddlModule.DataValueField = "ModuleId";
            ddlModule.DataSource = dal.GetModules(0);
            ddlModule.DataBind();
            
        }
    }
}
