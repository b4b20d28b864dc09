using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.OleDb;
using NsCAPDAL;
using System.Web.SessionState;

public class Admin_coursecertificates : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

}
