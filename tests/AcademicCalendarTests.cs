/*
 * Calls the academic calendar report method of the Admin_rptacademiccalender page through Ajax,
 * after seeding one semester and three calendar rows for course 4. Year 0 should give the latest
 * year with entries, 2040, and an explicit year should give only that year. A year with no rows
 * should give a no-data message. A logged-in client whose session is dropped should get SE.
 */
using Xunit;

public class AcademicCalendarTests
{
    const string Page = "Admin_rptacademiccalender";

    [Fact]
    public void ShowsTheChosenOrLatestAcademicYearOfACourse()
    {
        // last_insert_id() returns the new semester's id so the calendar rows can refer to it.
        object sem = Site.Sql("insert into tblSemesters (CourseId, YearId, SemesterName) values (4, 9, 'MCA I-I'); select last_insert_id()");
        Site.Sql("insert into tblAcademicCalender (CourseId, SemesterId, Batch, AcademicYear, InstructionDescription, StartDate, EndDate) values "
            + "(4, " + sem + ", 2039, 2039, 'mca old year', '2039-08-01', '2039-08-02'), (4, " + sem + ", 2040, 2040, 'mca exams', '2040-11-02', '2040-11-09'), "
            + "(4, " + sem + ", 2040, 2040, 'mca classes', '2040-08-03', '2040-08-03')");
        Site site = Site.LoggedIn();
        Assert.Contains("ddlAcademicYear", site.Get("/Admin/rptacademiccalender.aspx"));
        string report = (string)site.Call(Page, "ShowAcademicCalenderReport", new { academicyear = 0, courseid = 4, arrcourseid = new[] { 4 }, arrcoursename = new[] { "MCA" } });
        Assert.Contains("PRESENT ACADEMIC CALENDER", report);
        // The classes row is expected first, numbered 1, ahead of the exams row that was inserted
        // before it, with its date shown day first.
        Assert.Matches("<b>MCA I-I</b>.*<td class='cellBorder' align='center'>1</td><td class='cellBorder' align='left'>mca classes</td><td class='cellBorder' align='center'>03/08/2040 </td>.*mca exams", report);
        Assert.DoesNotContain("mca old year", report);
        report = (string)site.Call(Page, "ShowAcademicCalenderReport", new { academicyear = 2039, courseid = 4, arrcourseid = new[] { 4 }, arrcoursename = new[] { "MCA" } });
        Assert.Contains("AY-2039", report);
        Assert.Contains("mca old year", report);
        Assert.DoesNotContain("mca exams", report);
        Assert.Contains("No data found", (string)site.Call(Page, "ShowAcademicCalenderReport", new { academicyear = 1990, courseid = 4, arrcourseid = new[] { 4 }, arrcoursename = new[] { "MCA" } }));
    }

    [Fact]
    public void LoggedInWithoutASessionGivesSE()
    {
        Site site = Site.LoggedIn();
        site.DropSession();
        Assert.Equal("SE", site.Call(Page, "ShowAcademicCalenderReport", new { academicyear = 0, courseid = 1, arrcourseid = new[] { 1 } }));
    }
}
