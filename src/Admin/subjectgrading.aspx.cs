/*
 * Shows the subjects of a chosen course, branch and semester as an editable grade table, and saves
 * grades back, using Ajax methods. On first load, all three selectors of the CourseBranchSemester
 * control are wired to the client function _onDropDownChange. ShowSubjects returns the table as
 * markup, and its Save button runs the client function _onSaveClick. SaveSubjectsGrade forwards
 * the ids and grades strings to the data layer unchanged.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using NsCAPDAL;

public partial class Admin_subjectgrading : System.Web.UI.Page
{
    protected CourseBranchSemester CourseBranchSemester1;
    private CAPAdminDAL objDal;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Admin_subjectgrading));
        if (!IsPostBack)
        {
            
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            // The onload handler is added only when the master page exposes MasterBody.
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }
            CourseBranchSemester1.CourseMethods="_onDropDownChange()";
            CourseBranchSemester1.BranchMethods="_onDropDownChange()";
            CourseBranchSemester1.SemesterMethods="_onDropDownChange()";
            
        }
    }
    [AjaxMethod]
    public string ShowSubjects(int CourseId, int BranchId, int SemesterId,Boolean AllowNew)
    {
        StringBuilder sbHtml = new StringBuilder();
        objDal = new CAPAdminDAL();
        DataTable dtSubjects = objDal.GetSubjects(CourseId, BranchId, SemesterId);
        // A null table returns an empty string, while an empty one returns a "No subjects entered"
        // message instead of a table.
        if (dtSubjects != null)
        {
            if (dtSubjects.Rows.Count > 0)
            {
                sbHtml.Append("<table width='100%' class='innerTable' id='tblSubjects'>");
                sbHtml.Append("<tr class='gvHeaderStyle'><td style='display:none;width:1%'></td><td style='width:15%' align='left'>Code</td><td style='width:15%' align='left'>Short Form</td><td align='left' style='width:55%'>Subject Name</td><td>Grade</td></tr>");
                foreach (DataRow drSubject in dtSubjects.Rows)
                {
                    // The first cell is hidden and holds the subject id, and the grade input's id
                    // repeats it, e.g. txtGrade42 for subject 42.
                    sbHtml.Append("<tr><td style='display:none'>" + drSubject["SubjectId"].ToString() + "</td>");
                    sbHtml.Append("<td align='left'>" + HttpUtility.HtmlEncode(drSubject["SubjectCode"].ToString()) + "</td>");
                    sbHtml.Append("<td align='left'>" + HttpUtility.HtmlEncode(drSubject["ShortForm"].ToString()) + "</td>");
                    sbHtml.Append("<td align='left'>" + HttpUtility.HtmlEncode(drSubject["SubjectName"].ToString()) + "</td>");
                    // A null grade shows as an empty box, and any stored grade is HTML-encoded
                    // into the value attribute.
                    sbHtml.Append("<td align='left'><input type='text' id='txtGrade" + HttpUtility.HtmlEncode(drSubject["SubjectId"].ToString()) + "' value=\"" + HttpUtility.HtmlEncode((drSubject["Grade"]==DBNull.Value)?"":drSubject["Grade"].ToString() )+ "\"/></td>");
                    sbHtml.Append("</tr>");
                }
                // AllowNew only decides whether Save is enabled; the grade inputs stay editable
                // either way.
                sbHtml.Append("<tr><td colspan='5'><input type='button' value='Save' class='buttonStyle' onclick='_onSaveClick()' " + ((AllowNew) ? "" : "disabled='disabled'") +"/>");
                sbHtml.Append("&nbsp;<input type='button' value='Cancel' class='buttonStyle' onclick='_onCancelClick()'/>    </td></tr>");
                sbHtml.Append("</table>");
            }
            else
            {
                sbHtml.Append("<span class='spanLink'>No subjects entered</span>");
            }
        }
        return sbHtml.ToString();
    }

    [AjaxMethod]
    public string SaveSubjectsGrade(string SubjectIds,string Grades)
    {
        objDal = new CAPAdminDAL();
        return objDal.SaveSubjectsGrading(SubjectIds,Grades);
    }
}
