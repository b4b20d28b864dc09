/*
 * Manages seat types entirely through Ajax. Page_Load only registers the class for client calls.
 * GetSeatTypes renders every seat type as an HTML table row with edit and delete icons.
 * SaveSeatType inserts or updates depending on a mode string, and DeleteSeatType removes a seat
 * type by id, each returning the DAL's string result.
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
using NsCAPDAL;




public class Admin_SeatTypes : System.Web.UI.Page
{
    /// <summary>
    /// Reassigned with a new CAPAdminDAL at the start of every Ajax method.
    /// </summary>
    CAPAdminDAL dalSeatType;
    protected HtmlGenericControl spnSeatType;
    protected HtmlInputText txtSType;
    protected HtmlInputText txtSName;


    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Admin_SeatTypes));
        
    }



    [Ajax.AjaxMethod()]
    public string GetSeatTypes(bool AllowEdit, bool AllowDelete)
    {
        dalSeatType = new CAPAdminDAL();
        DataTable dtSeatTypes = dalSeatType.GetSeatTypes();
        StringBuilder sbNewSeatRow = new StringBuilder();

        sbNewSeatRow.Append("<table class='popupTable' cellspacing='0' cellpadding='2' width='75%' id='tblSeatTypes'>");
        sbNewSeatRow.Append("<tr class='gvHeaderStyle'><td align='left'>Full Name</td><td align='left'>Short Name</td><td></td><td></td></tr>");
        int cnt = 1;
        foreach (DataRow irow in dtSeatTypes.Rows)
        {
            // The row's name attribute carries the SeatTypeID. The edit handler is passed the
            // clicked element rather than an id, so the id is reachable from that element's row.
            sbNewSeatRow.Append("<tr align='left' name='" + HttpUtility.HtmlEncode(irow["SeatTypeID"].ToString()) + "'><td align='left'>" +
                HttpUtility.HtmlEncode(irow["SeatType"].ToString()) + "</td>");
            sbNewSeatRow.Append("<td align='left'>" + HttpUtility.HtmlEncode(irow["ShortName"].ToString()) + "</td>");
            sbNewSeatRow.Append("<td><div title='edit' onclick='OnEditSeatTypesClick(this)' class='editimage' style='display:" + (!AllowEdit ? "none" : "block") + "'></div></td>");
            sbNewSeatRow.Append("<td><div title='delete' onclick='OnDeleteSeatTypeClick(" + irow["SeatTypeID"].ToString() + ")' class='deleteimage' style='display:" + (!AllowDelete ? "none" : "block") + "'></div></td></tr>");
            cnt++;
        }

        sbNewSeatRow.Append("</table>");

        return sbNewSeatRow.ToString();
    }



    [Ajax.AjaxMethod()]
    public string SaveSeatType(string SeatType, string mode, int STypeId, string sname)
    {
        // Only the full name is converted to proper case, for both insert and update; the short
        // name is stored as given.
        SeatType = General.ToProperCase(SeatType);
        dalSeatType = new CAPAdminDAL();
        string returnVal;
        // Only the exact, case-sensitive string "Save" inserts, and STypeId is then ignored. Any
        // other mode, including null, updates the row with STypeId.
        if (mode == "Save")
        {
            returnVal = dalSeatType.insertSeatType(SeatType, sname);
        }
        else
        {
            returnVal = dalSeatType.updateSeatType(STypeId, SeatType, sname);
        }
        return returnVal;
    }


    [Ajax.AjaxMethod()]
    public string DeleteSeatType(int STypeId)
    {
        dalSeatType = new CAPAdminDAL();
        string returnVal = dalSeatType.DeleteSeatType(STypeId);

        return returnVal;
    }

}
