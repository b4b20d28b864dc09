/*
 * Checks the fee due dates page for course 3. With no fee types it says so, and once a fee type
 * exists it offers that type with a date picker. InsertUpdateFeeDueDate inserts a due date when
 * SemFeeId is 0 and updates that row when given its id. Dates are entered day first and shown as
 * dd/MM/yyyy.
 */
using Xunit;

public class FeeDueDatesTests
{
    const string Page = "FeeDueDates";

    static string Show(Site site)
    {
        return (string)site.Call(Page, "GetFeeDueDates", new { CourseId = 3, AllowEdit = true, AllowNew = true });
    }

    [Fact]
    public void FixesAndEditsDueDatesOfACourse()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("FeeDueDatesOnLoad()", site.Get("/Admin/FeeDueDates.aspx"));
        Assert.Contains("No fee types have been set", Show(site));

        Site.Sql("insert into tblFeeTypes (CourseId, Batch, YearId, RevenueId, AdmissionType, Amount) values (3, 1993, 0, 3, 'L', 700)");
        string html = Show(site);
        Assert.Contains("Fix Due Dates", html);
        Assert.Contains("<option value='3'>Bus Fee-Lateral</option>", html);
        Assert.Contains("OnDatePickerClick(2)", html);

        Assert.Equal("", site.Call(Page, "InsertUpdateFeeDueDate", new { SemFeeId = 0, CourseId = 3, YearId = 8, FeeId = 3, DueDate = "15/07/2025" }));
        html = Show(site);
        Assert.Contains("value='Edit'", html);
        // Entries that have no due date show Not Set.
        Assert.Contains("<td>&nbsp;&nbsp;&nbsp;Bus Fee</td><td>15/07/2025</td><td>Lateral</td>", html);
        Assert.Contains("<td>Not Set</td>", html);

        int id = int.Parse(Site.Sql("select SemesterFeeId from tblFeeDueDates where CourseId = 3").ToString());
        // The date without leading zeros comes back padded to two digits.
        Assert.Equal("", site.Call(Page, "InsertUpdateFeeDueDate", new { SemFeeId = id, CourseId = 3, YearId = 8, FeeId = 3, DueDate = "1/8/2025" }));
        Assert.Contains("<option value='" + id + "'>01/08/2025</option>", Show(site));
    }
}
