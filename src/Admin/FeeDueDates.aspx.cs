/*
 * Serves an admin page for setting fee due dates per course, year and fee type. On first load,
 * Page_Load fills the course drop-down and registers the class with the Ajax library, so browser
 * script can call GetFeeDueDates and InsertUpdateFeeDueDate. GetFeeDueDates reads three tables
 * from the data layer: years, saved due dates and fee types. From these it builds one HTML string:
 * an editable grid with a row per year, then a '~', then a read-only summary of fixed dates. If
 * either the year table or the due-date table is empty, it returns a notice linking to
 * FeeMaster.aspx instead. Saving converts the date text with General.DateConversion before handing
 * it to the data layer.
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

public partial class FeeDueDates : System.Web.UI.Page
{
    /// <summary>
    /// Assigned inside each method before use, so no method depends on another having run first.
    /// </summary>
    NsCAPDAL.CAPAdminDAL dalAdmin;
    protected DropDownList ddlCourse;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            dalAdmin = new NsCAPDAL.CAPAdminDAL();
            // Only the first table of the returned collection is bound; if the collection is empty
            // the drop-down stays unbound and gets no onchange hook.
            DataTableCollection dtc = dalAdmin.GetCourses(false);
            if (dtc.Count > 0)
            {
                ddlCourse.DataTextField = "CourseName";
                ddlCourse.DataValueField = "CourseId";
                ddlCourse.DataSource = dtc[0];
                ddlCourse.DataBind();
                ddlCourse.Attributes.Add("onchange", "LoadAllData()");
            }

            // Registration and the body onload hook run only on the first request, not on
            // postbacks.
            Ajax.Utility.RegisterTypeForAjax(typeof(FeeDueDates));
            // Requires the master page to contain a control with id MasterBody that can be cast to
            // HtmlGenericControl.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "FeeDueDatesOnLoad()");
        }
    }

    [Ajax.AjaxMethod]
    public string GetFeeDueDates(int CourseId,bool AllowEdit,bool AllowNew)
    {
        dalAdmin = new NsCAPDAL.CAPAdminDAL();
        bool isExists=false;
        // isExists is set by the data layer through ref and decides whether the summary lists
        // fixed dates or prompts to fix them.
        DataSet ds = dalAdmin.GetFeeDueDates(CourseId, ref isExists);
        StringBuilder sbTable = new StringBuilder();
        StringBuilder sbExisting = new StringBuilder();
        // Table 0 gives the year rows, table 1 the saved due dates and table 2 the fee types; the
        // grid is built only when tables 0 and 1 both have rows.
        int tCount = ds.Tables[0].Rows.Count;
        int dCount=ds.Tables[1].Rows.Count;
        if (tCount > 0 && dCount>0)
        {
            DataRow dr;
            // i numbers grid rows from 1 and suffixes element ids, so the second year row gets
            // ddlFeeType2, txtDate2, IMG2 and ddlDueDate2, and its Save button passes 2.
            int i = 1;
            sbTable.Append("<table id='tblDueDates' width='100%' class='gvStyle' cellpadding='1' cellspacing='1'>");
            sbTable.Append("<tr align='left' class='gvHeaderStyle'><td style='display:none'></td><td style='width:25%'>Year</td>");
            // The hidden first column carries the YearId, and the hidden last column holds each
            // row's due-date select.
            sbTable.Append("<td style='width:35%'>Fee Type</td><td style='width:25%'>Due Date(dd/mm/yyyy)</td><td style='width:15%'></td><td style='display:none'>Existing Due Dates</td></tr>");
            sbExisting.Append("<table width='100%' id='tblExisting' class='popupTable' cellpadding='4' cellspacing='0'>");
            sbExisting.Append("<tr ><td colspan='3' class='subMainHead'>Fixed Due Dates</td></tr>");
            sbExisting.Append("<tr class='gvHeaderStyle'><td style='width:40%'>Fee Name</td><td style='width:40%'>Due Date</td><td>Applies To</td></tr>");
            for (int j = 0; j < tCount; j++)
            {
                dr = ds.Tables[0].Rows[j];
                string yId = dr["YearId"].ToString();
                if (isExists)
                {
                    sbExisting.Append("<tr align='left'><td colspan='2'><b>" + HttpUtility.HtmlEncode(dr["YearName"].ToString()) + "</b></td></tr>");
                }
                sbTable.Append("<tr align='left'><td style='display:none'>" + HttpUtility.HtmlEncode(yId) + "</td><td>" + HttpUtility.HtmlEncode(dr["YearName"].ToString()) + "</td>");
                sbTable.Append("<td><select id='ddlFeeType" + i.ToString() + "' style='width:75%' onchange='OnChangeFeeType(this)'><option value='-1'>Select</option>");
                // Fee types with YearId 0 are offered for every year, alongside those tied to this
                // year.
                DataRow[] feeTypes = ds.Tables[2].Select("YearId=" + yId + " OR YearId=0");
                int feeCount = feeTypes.Length;
                string dt = "";
                StringBuilder exDueDates = new StringBuilder();
                // Hidden select built in step with the fee type select: for the same k each gets
                // one option, both starting with Select at -1, so equal selected indexes pair a
                // fee type with its SemesterFeeId and date text.
                exDueDates.Append("<select id='ddlDueDate" + i.ToString() + "' style='display:none'><option value='-1'>Select</option>");
                for (int k = 0; k < feeCount; k++)
                {
                    // Fee types that have a ParentId are left out of both selects and the summary.
                    if (feeTypes[k]["ParentId"] == DBNull.Value)
                    {
                        sbTable.Append("<option value='" + HttpUtility.HtmlAttributeEncode(feeTypes[k]["FeeTypeId"].ToString()) + "'>" + HttpUtility.HtmlEncode(feeTypes[k]["FeeName"].ToString()) + "-" + HttpUtility.HtmlEncode(feeTypes[k]["AdmissionType"].ToString()) + "</option>");
                        DataRow[] duedates = ds.Tables[1].Select("YearId=" + yId + " AND FeeTypeId=" + feeTypes[k]["FeeTypeId"].ToString());
                        dt = "Not Set";
                        // A fee type with no row in table 1 keeps value 0 and text Not Set, e.g.
                        // its hidden option becomes value 0, text Not Set.
                        int semFeeId = 0;
                        if (duedates.Length > 0)
                        {
                            // When several due-date rows match, only the first is used.
                            semFeeId = int.Parse(duedates[0]["SemesterFeeId"].ToString());
                            dt = duedates[0]["DueDate"].ToString();
                        }
                        exDueDates.Append("<option value='" + semFeeId.ToString() + "'>" + HttpUtility.HtmlEncode(dt) + "</option>");
                        if (isExists)
                        {
                            sbExisting.Append("<tr align='left'><td>&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(feeTypes[k]["FeeName"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dt) + "</td><td>" + HttpUtility.HtmlEncode(feeTypes[k]["AdmissionType"].ToString()) + "</td></tr>");
                        }
                    }
                }
                exDueDates.Append("</select>");
                sbTable.Append("</select></td>");
                sbTable.Append("<td><input type='text' id='txtDate" + i.ToString() + "'  style='width:65%' readonly='readonly'/>");
                sbTable.Append("<a href='javascript:void(0)' onclick=\"OnDatePickerClick(" + i.ToString() + ")\">");
                sbTable.Append("<img name='popcal' align='absMiddle' src='../DateTime/calbtn.gif' width='20' height='20' border='0' alt='' id='IMG" + i.ToString() + "' />");                
                sbTable.Append("</a></td>");
                sbTable.Append("<td><input type='button' class='buttonStyle' value='Save' onclick='OnClickSaveDueDate(" + i.ToString() + ",this.value)'/></td>");
                sbTable.Append("<td>" + exDueDates.ToString() + "</td>");
                sbTable.Append("</tr>");
                i++;
            }
            sbTable.Append("</table>");
            // Without fixed dates the summary offers a Fix Due Dates button, disabled unless
            // AllowNew; otherwise an Edit button, disabled unless AllowEdit; both call
            // ShowHideDiv.
            if (!isExists)
            {
                sbExisting.Append("<tr><td colspan='2'><input type='button' value='Fix Due Dates' onclick='ShowHideDiv()' id='btnFix' class='buttonStyle' "+(!AllowNew ? "disabled='disabled'" : "")+"/></td></tr>");
                sbExisting.Append("<tr><td colspan='2'>&nbsp;</td></tr><tr><td colspan='2' class='profileSubHead'>Due Dates not Found, Please click on Fix Due Dates button to set Due Dates.</td></tr>");
            }
            else
            {
                sbExisting.Append("<tr><td colspan='2' align='center'><input type='button' value='Edit' class='buttonStyle' onclick='ShowHideDiv()' " + (!AllowEdit ? "disabled='disabled'" : "") + "/></td></tr>");
            }
            sbExisting.Append("</table>");
            // Client script has to split the result on '~' to separate the grid from the summary;
            // the notice branch returns no '~'.
            sbTable.Append("~" + sbExisting.ToString());
        }
        else
        {
            sbTable.Append("<span class='style24'>No fee types have been set to selected course.</span>&nbsp;&nbsp;&nbsp;&nbsp;<span>Click <a href='FeeMaster.aspx' class='style24'>here</a> to set fee types</span>");
        }
        return sbTable.ToString();
    }

    [Ajax.AjaxMethod]
    public string InsertUpdateFeeDueDate(int SemFeeId, int CourseId, int YearId, int FeeId, string DueDate)
    {
        dalAdmin = new NsCAPDAL.CAPAdminDAL();
        // The date text comes from the read-only picker field, labelled dd/mm/yyyy in the grid
        // header, and is converted before storage.
        DueDate = General.DateConversion(DueDate);
        // The data layer's result string is returned to the caller unchanged.
        string res = dalAdmin.InsertUpdateFeeDueDate(SemFeeId, CourseId, YearId, FeeId, DueDate);
        return res;
    }
}
