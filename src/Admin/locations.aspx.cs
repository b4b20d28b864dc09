/*
 * Backs an admin page for locations: renders them as an editable HTML table, and saves, deletes
 * and bulk-imports them through the data layer. Import takes two steps in one session. First, a
 * postback uploads a spreadsheet, which Page_Load stores under TempPhotos as LI_ plus the session
 * id and the file's extension. Then ImportData rebuilds that same path from the session id and a
 * client-given extension, reads the sheet and deletes the file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Ajax;
using System.IO;
using System.Data.OleDb;

public partial class Admin_locations : System.Web.UI.Page
{
    private NsCAPDAL.CAPAdminDAL objAdmin;
    protected FileUpload ctlFile;

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Admin_locations));

        // On first load this hooks the master page body's onload to _onBodyLoad; a later postback
        // saves any uploaded file for ImportData instead.
        if (!IsPostBack)
        {
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
        else if (ctlFile.HasFile)
            ctlFile.SaveAs(Server.MapPath("..\\TempPhotos") + "\\LI_" + Session.SessionID + Path.GetExtension(ctlFile.FileName));
    }

    /// <summary>
    /// arrId and arrName are parallel arrays, so arrName must be at least as long as arrId.
    /// </summary>
    [AjaxMethod()]
    public string LoadTable(int[] arrId, string[] arrName, string headName)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("<div style='height:200px;overflow-y:scroll'>");
        sb.Append("<table width='100%' cellpadding='2' cellspacing='0' class='popupTable' id='tblLocData'>");
        sb.Append("<tr class='gvHeaderStyle' align='left'>");
        sb.Append("<td>Sl.No</td><td>" + HttpUtility.HtmlEncode(headName) + "</td><td>Edit</td><td>Delete</td>");
        sb.Append("</tr>");
        int counter = 1;
        for (int i = 0; i < arrId.Length; i++)
        {
            sb.Append("<tr align='left'>");
            sb.Append("<td>" + counter + "</td>");
            sb.Append("<td>" + HttpUtility.HtmlEncode(arrName[i]) + "</td>");
            // The name sits in a single-quoted JavaScript literal inside a double-quoted
            // attribute. It is escaped for JavaScript first and HTML-encoded second, because the
            // browser undoes the HTML layer before the script runs.
            sb.Append("<td><div class='editimage' title='edit' onclick=\"_onEditClick(" + arrId[i] + ",'" + HttpUtility.HtmlEncode(EscapeJsString(arrName[i])) + "')\"></div></td>");
            sb.Append("<td><div class='deleteimage' title='delete' onclick=\"_onDeleteClick(" + arrId[i] + ")\"></div></td>");
            sb.Append("</tr>");
            counter++;
        }
        sb.Append("</table>");

        return sb.ToString();
    }

    /// <summary>
    /// Backslashes are doubled first so that those added by later replacements are not doubled
    /// again; for example, a\b'c becomes a\\b\'c. U+2028 and U+2029 are escaped because they end a
    /// line inside a JavaScript string.
    /// </summary>
    private static string EscapeJsString(string value)
    {
        if (value == null)
        {
            return string.Empty;
        }
        return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
            .Replace("\r", "\\r").Replace("\n", "\\n")
            .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
    }
    [AjaxMethod]
    public string SaveUpdateLocation(string mode, string locationType, int locationId, string locationName, int parentId)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        // Only the first character of mode matters: "S" means insert ("I") and anything else means
        // update ("U"). An empty mode throws, and locationType must be exactly one character for
        // char.Parse.
        mode = (mode.Substring(0, 1) == "S") ? "I" : "U";
        return objAdmin.InsertUpdateLocation(char.Parse(mode), locationId, locationName, char.Parse(locationType), parentId);
    }
    [AjaxMethod]
    public string DeleteLocation(int locationId)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        return objAdmin.DeleteLocation(locationId);
    }

    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string ImportData(string locationType, int parentId, string sheetName, string fileExt)
    {
        string result = "";
        // This must match the path Page_Load saved to, so fileExt has to yield the same extension;
        // "book.xls" and ".xls" both give ".xls".
        string fileName = Server.MapPath("..\\TempPhotos") + "\\LI_" + Session.SessionID + Path.GetExtension(fileExt);
        try
        {       
            // The Jet provider with Excel 8.0 reads .xls workbooks. HDR=YES treats the first row
            // as column names, and IMEX=1 reads mixed columns as text.
            using (OleDbConnection con = new OleDbConnection(new System.Data.Common.DbConnectionStringBuilder { { "Provider", "Microsoft.Jet.OLEDB.4.0" }, { "data source", fileName }, { "Extended Properties", "Excel 8.0;HDR=YES;ImportMixedTypes=text;imex=1" } }.ConnectionString))
            {
                con.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = con;
                // Excel sheets are addressed as [name$], and removing ']' keeps the name from
                // closing the bracket early.
                cmd.CommandText = "Select * From [" + sheetName.Trim().Replace("]", "") + "$]";
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataTable dtData = new DataTable();
                da.Fill(dtData);
                if (dtData.Rows.Count > 0)
                {
                    DataTable dtLoc = new DataTable();
                    dtLoc.Columns.Add("LocationId", typeof(int));
                    dtLoc.Columns.Add("LocationName", typeof(string));
                    dtLoc.Columns.Add("ParentId", typeof(int));
                    dtLoc.Columns.Add("LocationType", typeof(char));
                    foreach (DataRow drx in dtData.Rows)
                    {
                        // Only the second column is read as the name, and rows where it is blank
                        // are skipped. LocationId stays null, and ParentId stays null unless
                        // parentId is positive.
                        if (drx[1].ToString() != "")
                        {
                            DataRow dr = dtLoc.NewRow();
                            dr["LocationName"] = drx[1].ToString().Trim();
                            dr["LocationType"] = locationType;
                            if (parentId > 0)
                            {
                                dr["ParentId"] = parentId;
                            }
                            dtLoc.Rows.Add(dr);
                        }
                    }

                    objAdmin = new NsCAPDAL.CAPAdminDAL();
                    result = objAdmin.ImportLocations(dtLoc);
                }
                else
                {
                    result = "No records in excel file";
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a missing upload or sheet, comes back as the exception text
            // rather than an error to the client.
            result = ex.Message;
        }
        finally
        {
            // The file is removed whether or not the import worked, so each import needs a fresh
            // upload.
            if (fileName != "")
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }

        return result;
    }
}
