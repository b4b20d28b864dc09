/*
 * Shows and saves the college record through Ajax calls from the browser. Page_Load registers the
 * class with the Ajax library on every request. On the first request only, it also sets the master
 * body's onload to _onBodyLoad. GetCollegeDetails renders the first row as a read-only table with
 * an Edit button, or offers a link to create the record; AllowNew and AllowEdit decide which
 * controls are active. SaveCollegeDetails stores the values and, when the data layer returns an
 * empty string, copies six of them into static fields on General.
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

public partial class Admin_collegedetails : System.Web.UI.Page
{
    NsCAPDAL.CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks as well as the first request.
        Ajax.Utility.RegisterTypeForAjax(typeof(Admin_collegedetails));
        if (!IsPostBack)
        {
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "_onBodyLoad()");
        }
    }
    [Ajax.AjaxMethod]
    public string GetCollegeDetails(bool AllowNew, bool AllowEdit)
    {
        StringBuilder sb = new StringBuilder();

        objAdmin = new NsCAPDAL.CAPAdminDAL();
        DataTable dt = objAdmin.GetCollegeDetails();
        int rCount = dt.Rows.Count;
        if (rCount > 0)
        {
            // Only the first row is displayed; any further rows are ignored.
            DataRow dr = dt.Rows[0];
            sb.Append("<table width='90%' cellspacing='0' cellpadding='2' class='popupTable'>");
            // Each value cell carries an id such as tdName for client script, and every database
            // value is HTML-encoded before output.
            sb.Append("<tr><td align='right' style='width:40%'>Name</td><td style='width:1%'>:</td><td id='tdName' align='left'>" + HttpUtility.HtmlEncode(dr["CollegeName"].ToString()) + "</td></tr>");
            sb.Append("<tr><td align='right'>Sub heading</td><td>:</td><td id='tdubheading' align='left'>" + HttpUtility.HtmlEncode(dr["subheading"].ToString()) + "</td></tr>");
            sb.Append("<tr><td align='right'>Short Name</td><td>:</td><td id='tdShort' align='left'>" + HttpUtility.HtmlEncode(dr["ShortName"].ToString()) + "</td></tr>");
            sb.Append("<tr><td align='right'>Address</td><td>:</td><td id='tdAddress' align='left'>" + HttpUtility.HtmlEncode(dr["CollegeAddress"].ToString()) + "</td></tr>");
            sb.Append("<tr><td align='right'>Contact Number</td><td>:</td><td id='tdContactNo' align='left'>" + HttpUtility.HtmlEncode(dr["ContactNumber"].ToString()) + "</td></tr>");
            sb.Append("<tr><td align='right'>Website</td><td>:</td><td id='tdWebsite' align='left'>" + HttpUtility.HtmlEncode(dr["WebSite"].ToString()) + "</td></tr>");
            sb.Append("<tr><td align='right'>E-mail</td><td>:</td><td id='tdMail' align='left'>" + HttpUtility.HtmlEncode(dr["EMailID"].ToString()) + "</td></tr>");
            sb.Append("<tr><td align='right'>Approved By</td><td>:</td><td id='tdApproved' align='left'>" + HttpUtility.HtmlEncode(dr["ApprovedBy"].ToString()) + "</td></tr>");
            // AffiliatedTo and UniversityPlace share one cell in two spans separated by a
            // non-breaking space.
            sb.Append("<tr><td align='right'>Affiliated To</td><td>:</td><td id='tdAffiliate' align='left'><span>" + HttpUtility.HtmlEncode(dr["AffiliatedTo"].ToString()) + "</span>&nbsp;<span>" + HttpUtility.HtmlEncode(dr["UniversityPlace"].ToString()) + "</span></td></tr>");
            sb.Append("<tr><td align='right'>Code</td><td>:</td><td id='tdCode' align='left'>" + HttpUtility.HtmlEncode(dr["CollegeCode"].ToString()) + "</td></tr>");
            sb.Append("<tr><td colspan='3' align='center'><input type='button' value='Edit' onclick='OnEditClick()' class='buttonStyle' " + (!AllowEdit ? "disabled='disabled'" : "") + "></td></tr>");
            sb.Append("</table>");
        }
        else
        {
            // With no row, AllowNew chooses between a link calling OnNewClick and a plain
            // permission message.
            sb.Append("<span >" + (AllowNew ? "Click <a href='#' class='spanLink' onclick='OnNewClick()'>here</a> to set college details" : " You don't have create permission") + "</span>");
        }
        return sb.ToString();
    }
    [Ajax.AjaxMethod]
    public string SaveCollegeDetails(string CollegeName, string Address, string ContactNo, string Website, string Email, string AffiliatedTo, string Code, string ShortName, string approvedBy, string univPlace, string subheading)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        // The name is upper-cased before saving, so the stored value and General.CollegeName both
        // hold the upper-case form.
        CollegeName = CollegeName.ToUpper();
        string res = objAdmin.InsertCollegeDetails(CollegeName, Address, ContactNo, Website, Email, AffiliatedTo, Code, ShortName, approvedBy, univPlace, subheading);
        // An empty result means success; any other text is returned as is and General is left
        // unchanged. ContactNo, Website, Email, Code and subheading are saved but not copied to
        // General.
        if (res == "")
        {
            General.CollegeName = CollegeName;
            General.CollegeAddress = Address;
            General.CollegeShortName = ShortName;
            General.AffiliatedTo = AffiliatedTo;
            General.ApprovedBy = approvedBy;
            General.UniversityPlace = univPlace;
        }
        return res;
    }
}
