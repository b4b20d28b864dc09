/*
 * Declares the certificates data grid, the add link and its image as controls of a
 * BasePage-derived page.
 */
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

public partial class Admin_coursecertificates : BasePage
{
    protected DataGrid dgCerts;
    protected LinkButton linkAdd;
    protected HtmlImage addNewImg;
}
