/*
 * Serves an admin page's Ajax calls for fee fines. One call renders the fee types as an HTML table
 * of checkboxes. Another turns the chosen fee types and due-day/amount pairs into a table for the
 * data layer. Two more delete or fetch the fines of one fee type. Each call makes its own
 * data-layer object, so nothing carries over between requests.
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

public partial class Admin_feefines : System.Web.UI.Page
{
    private NsCAPDAL.CAPAdminDAL objAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers this class so the page's client script gets proxies for the [AjaxMethod]
        // members below.
        Utility.RegisterTypeForAjax(typeof(Admin_feefines));
    }

    [AjaxMethod]
    public string ShowRevenueHeads()
    {
        StringBuilder sb = new StringBuilder();

        objAdmin = new NsCAPDAL.CAPAdminDAL();
        DataSet ds = objAdmin.GetFeeTypesAndFines();
        // This needs at least two result tables, with fee types first and existing fines second;
        // otherwise the reply is an empty string.
        if (ds != null && ds.Tables.Count > 1)
        {
            DataTable dtheads = ds.Tables[0];
            DataTable dtdetails = ds.Tables[1];

            if (dtheads.Rows.Count > 0)
            {
                sb.Append("<table id='tblheads' class='popupTable' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr class='gvHeaderStyle'>");
                sb.Append("<td>Sl.No</td>");
                sb.Append("<td>All<br/><input type='checkbox' onclick=\"OnClickHeaderCheckBox('tblheads',1,this);showHideDetails();\"/></td>");
                sb.Append("<td align='left'>Fee Type</td>");
                sb.Append("<td></td>");
                sb.Append("<td></td>");
                sb.Append("</tr>");
                int i = 1;
                foreach (DataRow dr in dtheads.Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td>" + i + "</td>");
                    // The row checkbox carries the revenue id as its value. Header and row
                    // checkboxes both call showHideDetails after toggling.
                    sb.Append("<td><input type='checkbox' value='" + dr["revenueid"].ToString() + "' onclick=\"OnClickRowCheckBox('tblheads',1);showHideDetails();\"/></td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["revenuename"].ToString()) + "</td>");
                    // Fines are matched on feetypeid equal to this revenueid. Edit and delete
                    // icons appear only for fee types that already have fines; the others get
                    // empty cells.
                    DataRow[] drrows = dtdetails.Select("feetypeid=" + dr["revenueid"].ToString());
                    if (drrows.Length > 0)
                    {
                        sb.Append("<td>");
                        sb.Append("<div class='editimage' title='edit' onclick='onFineEditClick(this)'></div>");
                        sb.Append("</td>");
                        sb.Append("<td>");
                        sb.Append("<div class='deleteimage' title='delete' onclick='onFineDeleteClick(this)'></div>");
                        sb.Append("</td>");
                    }
                    else
                    {
                        sb.Append("<td></td><td></td>");
                    }
                    sb.Append("</tr>");
                    i++;
                }
                sb.Append("</table>");
            }
            else
            {
                sb.Append("<span class='style24'>No fee types</span>");
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Builds one row for every fee id paired with every due-day index, taking the amount at that
    /// same index. For example, fee ids {3,5} and days {10,20} give four rows: (3,10), (3,20),
    /// (5,10), (5,20). arramount must be at least as long as arrdays. The fee ids also go to the
    /// data layer as a comma list ending in "0", such as "3,5,0", or just "0" when there are none.
    /// </summary>
    [AjaxMethod]
    public string SaveFeeFines(int[] arrfeeid,int[] arrdays,int[] arramount)
    {
        DataTable dt = new DataTable();
        // Byte columns hold 0–255 and Int16 columns hold up to 32767, so fee type ids, due days
        // and amounts must fit those ranges.
        dt.Columns.Add("FeeTypeId", System.Type.GetType("System.Byte"));
        dt.Columns.Add("DueDays", System.Type.GetType("System.Byte"));
        dt.Columns.Add("FineAmount", System.Type.GetType("System.Int16"));

        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < arrfeeid.Length; i++)
        {
            sb.Append(arrfeeid[i] + ",");
            for (int j = 0; j < arrdays.Length; j++)
            {
                DataRow dr = dt.NewRow();
                dr["FeeTypeId"] = arrfeeid[i];
                dr["DueDays"] = arrdays[j];
                dr["FineAmount"] = arramount[j];
                dt.Rows.Add(dr);
            }
        }
        sb.Append("0");
        
        objAdmin = new NsCAPDAL.CAPAdminDAL();

        return objAdmin.InsertUpdateFeeFines(dt, sb.ToString());
    }

    [AjaxMethod]
    public string DeleteFeeFine(int feeTypeId)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        return objAdmin.DeleteFeeFine(feeTypeId);
    }
    /// <summary>
    /// Returns the data layer's table for one fee type straight to the client.
    /// </summary>
    [AjaxMethod]
    public DataTable ShowFeeFines(int feetypeid)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        return objAdmin.GetFeeFines(feetypeid);
    }
}
