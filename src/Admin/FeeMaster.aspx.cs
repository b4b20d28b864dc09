/*
 * Backs the fee-type admin page. The first load fills the course, batch, seat type and
 * revenue-head dropdowns, adds All or placeholder entries with value 0, and wires client handlers,
 * including a master-page body onload of FeeTypesOnLoad. Client script then calls the Ajax
 * methods. LoadYears rebuilds the year list for a course, ShowFeeMasterDetails returns the
 * filtered fee grid as HTML, and SaveFee or DeleteFee write changes. Each Ajax method constructs a
 * fresh CAPAdminDAL.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;
using System.Data;

public partial class FeeMaster : System.Web.UI.Page
{
    CAPAdminDAL objAdmin = new CAPAdminDAL();
    DataTable dt;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(FeeMaster));
            txtFeeName.Style.Add("display", "none");
            CAPAdminDAL dal = new CAPAdminDAL();
            // to load the courses
            drpCourse.DataValueField = "CourseId";
            drpCourse.DataTextField = "CourseName";
            DataTableCollection dtc = dal.GetCourses(false);
            // GetCourses returns a collection of tables; the list is bound from the first one only
            // when one exists, otherwise the dropdown stays empty.
            if (dtc.Count > 0)
            {
                drpCourse.DataSource = dtc[0];
                drpCourse.DataBind();
            }
            drpCourse.Attributes.Add("onchange", "_loadYears()");
            // for "ALL"
            ddlYear.Items.Insert(0, new ListItem("-All-","0"));

            // creating years in descending order

            int curyear = General.ConvertUTCTimeToIndianTime().Year;
            // i runs 0 through 5, giving six batch years, newest first, from the current year down
            // to five years earlier.
            for (int i = 0; i <= 5; i++)
            {
                ddlBatch.Items.Add(new ListItem(curyear.ToString(), curyear.ToString()));
                curyear--;
            }
            ddlBatch.Attributes.Add("onchange", "_hideMain()");

            // to fill seat type

            ddlSeatType.DataTextField = "SeatType";
            ddlSeatType.DataValueField = "SeatTypeID";
            ddlSeatType.DataSource = dal.GetSeatTypes();
            ddlSeatType.DataBind();
            ListItem li = new ListItem();
            li.Text = "All";li.Value = "0";
            ddlSeatType.Items.Insert(0, li);

            HtmlGenericControl masterBody= (HtmlGenericControl)Master.FindControl("MasterBody");
            masterBody.Attributes.Add("onload", "FeeTypesOnLoad()");


            //Revenue Heads
            CAPStoresDAL stores = new CAPStoresDAL();
            DataTable dts = stores.GetRevenueHeads();

            // The placeholder is added to the table at position 0 before binding, so it becomes
            // the first item, with value 0.
            DataRow dr = dts.NewRow();
            dr["RevenueId"] = 0;
            dr["RevenueName"] = "-Select Fee Type-";
            dts.Rows.InsertAt(dr, 0);

            ddlRevenueHeads.DataTextField = "RevenueName";
            ddlRevenueHeads.DataValueField = "RevenueId";
            ddlRevenueHeads.DataSource = dts;
            ddlRevenueHeads.DataBind();

        }

    }
    #region Ajax Methods
    [Ajax.AjaxMethod()]
    public void ShowTxtReimbursed()
    {
    }

    [Ajax.AjaxMethod()]
    public string ShowFeeMasterDetails(int CourseId, int batch, bool AllowEdit,bool AllowDelete,int yearId,int SeatTypeId, string admnType)
    {
        CAPAdminDAL objAdmin = new CAPAdminDAL();
        // Convert.ToChar on a string throws unless admnType is exactly one character.
        char admnTypeChar = Convert.ToChar(admnType);
        DataTable dt = objAdmin.getFeeTypesByBatch(CourseId, batch, yearId, SeatTypeId, admnTypeChar);
        StringBuilder sb = new StringBuilder();
        sb.Append("<center><table width='95%' class='popupTable' cellpadding='2' cellspacing='0'  id='tblData'>");
        // The header is written only when rows exist; the table shell and the New Fee Type button
        // are written in every case.
        if (dt.Rows.Count > 0)
        {
            sb.Append("<tr class='gvHeaderStyle'>");
            sb.Append("<td>Sl.No</td>");
            sb.Append("<td align='left'>Fee Name</td>");
            sb.Append("<td align='right'>Amount</td>");
            sb.Append("<td align='right'>Fine/Day</td>");
            sb.Append("<td align='right'>Payble By</td>");
            sb.Append("<td align='right'>Reimbursed Amount<br/>by Govt.</td>");
            sb.Append("<td align='left'>Seat Type</td>");
            sb.Append("<td align='left'>Admission Type</td>");
            sb.Append("<td></td>");
            sb.Append("<td></td>");
            sb.Append("</tr>");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // These parse each column's string form, so the columns must hold numbers; an
                // empty value makes double.Parse throw.
                double amount=double.Parse(dr["Amount"].ToString());
                double fineperday=double.Parse(dr["FinePerDay"].ToString());
                double ramount = double.Parse(dr["RAmount"].ToString());
                sb.Append("<tr>");

                sb.Append("<td>" + (i + 1) + "</td>");
                sb.Append("<td align='left' name='"+dr["revenueid"].ToString()+"'>" + HttpUtility.HtmlEncode(dr["RevenueName"].ToString()) + "</td>");
                sb.Append("<td align='right'>" + amount.ToString("#.00") + "</td>");
                // The format "#.00" renders zero as ".00", so a stored "0" is written directly as
                // "0.00", while 12.5 formats as "12.50".
                sb.Append("<td align='right'>" + (dr["FinePerDay"].ToString() == "0" ? "0.00" : fineperday.ToString("#.00")) + "</td>");
                // Any PaybleBy other than "S" is shown as Govt.
                sb.Append("<td align='right'>" + (dr["PaybleBy"].ToString() == "S" ? "Self" : "Govt") + "</td>");
                sb.Append("<td align='right'>" + (dr["RAmount"].ToString() == "0" ? "0.00" : ramount.ToString("#.00")) + "</td>");
                sb.Append("<td align='left'>" + (dr["seattype"].ToString() == string.Empty ? "All" : HttpUtility.HtmlEncode(dr["seattype"].ToString())) + "</td>");
                sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["admissiontype"].ToString()) + "</td>");
                // Edit passes the 1-based serial shown in the first column along with FeeTypeId.
                sb.Append("<td><div title='edit' onclick='_onEditClick(" + Convert.ToString(i + 1) + "," + dr["FeeTypeId"].ToString() + ")' class='editimage' style='display:" + (!AllowEdit ? "none" : "block") + "'></div></td>" +
                    "<td><div title='delete' onclick='_onDeleteClick(" + dr["FeeTypeId"].ToString() + ")' class='deleteimage' style='display:" + (!AllowDelete ? "none" : "block") + "'></div></td></tr>");
                sb.Append("</tr>");
            }

        }
        sb.Append("</table><br/>");
        sb.Append("<input type='button' value='New Fee Type' class='buttonStyle' onclick='_onNewClick()'>");
        sb.Append("</center>");
        return sb.ToString();
    }
    [Ajax.AjaxMethod()]
    public string DeleteFee(int feeTypeId)
    {
        CAPAdminDAL objAdmin = new CAPAdminDAL();
        string returnVal = objAdmin.DeleteFeeType(feeTypeId);
        return returnVal;
    }
    [Ajax.AjaxMethod()]
    public string SaveFee(int feetypeid, int crseid, double amount, double fineperday, int YearId,int SeatTypeId,string Paybleby,int RevenueId,
                            string admissionType,int batch,double ramount)
    {
        CAPAdminDAL objAdmin = new CAPAdminDAL();
        char ch;
        // A feetypeid of 0 selects insert ('I'); any other value selects update ('U').
        if (feetypeid == 0) { ch = 'I'; } else { ch = 'U'; }
        // Convert.ToInt32 rounds half to even, so 1250.5 becomes 1250 and 1251.5 becomes 1252.
        // fineperday is converted to Int16 and throws OverflowException above 32767. Paybleby and
        // admissionType must each be a single character.
        string returnVal = objAdmin.InsertUpdateFeeTypes(ch, feetypeid, crseid, Convert.ToInt32(amount), Convert.ToInt16(fineperday),
                            YearId,SeatTypeId,Convert.ToChar(Paybleby),RevenueId,Convert.ToChar(admissionType),batch,Convert.ToInt32(ramount));
        return returnVal;
    }
    [Ajax.AjaxMethod()]
    public string LoadYears(int courseId)
    {
        CAPAdminDAL dal = new CAPAdminDAL();
        StringBuilder sb = new StringBuilder();
        DataTable dt = dal.GetYearsByCourseId(courseId);
        // Returns a complete replacement select with id ddlYear, its All option (value 0) first,
        // and the same _hideMain handler.
        sb.Append("<select id='ddlYear' onchange='_hideMain()'><option value='0'>-All-</option>");
        foreach (DataRow dr in dt.Rows)
        {
            sb.Append("<option value='" + dr["YearId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["YearName"].ToString()) + "</option>");
        }
        sb.Append("</select>");
        return sb.ToString();
    }
    [Ajax.AjaxMethod()]
    public DataTable getYears(int CourseId)
    {
        // Stores the new data-layer object and the result in the page fields before returning the
        // table.
        objAdmin = new CAPAdminDAL();
        dt = objAdmin.getCourseYears(CourseId);
        return dt;
    }
    #endregion


}
