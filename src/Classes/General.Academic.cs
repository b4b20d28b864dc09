/*
 * Builds HTML select markup from CAPAdminDAL data and returns it as text for pages to insert. Both
 * public methods go through SelectHtml. SelectHtml encodes option values and texts but writes the
 * id and onchange script exactly as given.
 */
using System.Data;
using System.Text;
using System.Web;
using NsCAPDAL;

public partial class General
{
    // The course's branches (ddlBranch) and years (ddlYear); an empty onchange sets none.
    public StringBuilder ShowBranchAndYear(int courseId, string branchOnChange, string yearOnChange)
    {
        DataSet ds = new CAPAdminDAL().GetBranches(courseId);
        StringBuilder sb = new StringBuilder("<table><tr><td>Branch</td><td>");
        // A null firstText leaves out any leading option, so the branch and year lists start
        // directly at their first rows.
        sb.Append(SelectHtml("ddlBranch", branchOnChange, ds.Tables[0], "BranchId", "BranchName", null, null));
        sb.Append("</td></tr><tr><td>Year</td><td>");
        sb.Append(SelectHtml("ddlYear", yearOnChange, ds.Tables[1], "YearId", "YearName", null, null));
        sb.Append("</td></tr></table>");
        return sb;
    }

    // The course's regulations (ddlRegulation) after the item firstValue/firstText.
    public string FillRegulations(int courseId, string firstValue, string firstText, string onChange)
    {
        return SelectHtml("ddlRegulation", onChange, new CAPAdminDAL().GetRegulations(courseId), "Regulation", "Regulation", firstValue, firstText);
    }

    static string SelectHtml(string id, string onChange, DataTable dt, string valueField, string textField, string firstValue, string firstText)
    {
        // Only an empty string drops the attribute. A null onChange still writes onchange='',
        // because concatenation treats null as empty.
        StringBuilder sb = new StringBuilder("<select id='" + id + "'" + (onChange == "" ? "" : " onchange='" + onChange + "'") + ">");
        // Without firstText no leading item is written at all, and firstValue is ignored.
        if (firstText != null)
            sb.Append("<option value='" + HttpUtility.HtmlEncode(firstValue) + "'>" + HttpUtility.HtmlEncode(firstText) + "</option>");
        foreach (DataRow dr in dt.Rows)
            sb.Append("<option value='" + HttpUtility.HtmlEncode(dr[valueField].ToString()) + "'>" + HttpUtility.HtmlEncode(dr[textField].ToString()) + "</option>");
        return sb.Append("</select>").ToString();
    }
}
