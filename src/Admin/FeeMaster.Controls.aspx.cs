/*
 * Declares the fee page's controls: an error label, lists for course, batch, year, seat type and
 * revenue head, and boxes for the fee name, amount and fine per day.
 */
using System.Web.UI.WebControls;

public partial class FeeMaster
{
    protected Label lblError;
    protected DropDownList drpCourse;
    protected DropDownList ddlBatch;
    protected DropDownList ddlYear;
    protected DropDownList ddlSeatType;
    protected DropDownList ddlRevenueHeads;
    protected TextBox txtFeeName;
    protected TextBox txtFee;
    protected TextBox txtFinePerDay;
}
