/*
 * Lets an admin choose which student screens are shown. One Ajax call renders every screen as a
 * checkbox, checked when its isshow flag is set. Another takes a comma list of screen ids, sets
 * every screen hidden and then shows only the listed ones.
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

public partial class Admin_setstudentscreens : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Admin_setstudentscreens));
    }

    [AjaxMethod]
    public string FillStudentScreens()
    {
        StringBuilder sb = new StringBuilder();
        NsCAPDAL.CAPAdminDAL objAdmin = new NsCAPDAL.CAPAdminDAL();
        DataTable dt = objAdmin.GetStudentScreens();
        // A null table is reported as a database error, and an empty one as having no screens.
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                DataRow[] drfalse = dt.Select("isshow=0");

                sb.Append("<table width='65%' class='popupTable' cellpadding='2' cellspacing='0' id='tblscreens'>");
                sb.Append("<tr class='gvHeaderStyle'>");
                sb.Append("<td>Sl.No</td>");
                // The All box starts checked only when no screen has isshow=0.
                sb.Append("<td>All<br/><input type='checkbox' " + ((drfalse.Length == 0) ? "checked='checked'" : string.Empty) + "  onclick=\"OnClickHeaderCheckBox('tblscreens',1,this)\"></td>");
                sb.Append("<td align='left'>Screen Name</td>");
                sb.Append("</tr>");
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td>" + i + "</td>");
                    // Each checkbox's value is the screen id, and it is checked when isshow
                    // converts to true.
                    sb.Append("<td><input type='checkbox' value='" + dr["screenid"].ToString() + "' " + ((Convert.ToBoolean(dr["isshow"])) ? "checked='checked'" : string.Empty) + " onclick=\"OnClickRowCheckBox('tblscreens',1)\"></td>");
                    sb.Append("<td align='left'>" + dr["screenname"].ToString() + "</td>");
                    sb.Append("</tr>");
                    i++;
                }
                // The Submit button calls onScreensSubmitClick in client script.
                sb.Append("<tr><td colspan='3' align='center'><input type='button' value='Submit' class='buttonStyle' onclick='onScreensSubmitClick()'></td></tr>");
                sb.Append("</table>");
            }
            else
            {
                sb.Append("<span class='style24'>No student screens !</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Database error !</span>");
        }
        return sb.ToString();
    }

    [AjaxMethod()]
    public string SaveStudentScreenPermissions(string strfalsescreenids)
    {
        StringBuilder ids = new StringBuilder();
        // Only entries that parse as integers survive, so " 3, x,7," becomes "3,7". An empty
        // result becomes "0", which keeps the IN list from being empty.
        foreach (string id in strfalsescreenids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int screenId;
            if (int.TryParse(id.Trim(), out screenId))
            {
                ids.Append(screenId + ",");
            }
        }
        // Two statements run in one batch, and the reset to 0 comes first so that any screen left
        // out of the list ends up hidden.
        string sqlquery = "update tblstudentscreens set isshow=0 update tblstudentscreens set isshow=1 where screenid in(" + (ids.Length > 0 ? ids.ToString().TrimEnd(',') : "0") + ")";
        // The data layer runs the query text and returns its string result to the client.
        NsCAPDAL.CAPAdminDAL objAdmin = new NsCAPDAL.CAPAdminDAL();
        return objAdmin.UpdateStudentScreenPermissions(sqlquery);
    }
}
