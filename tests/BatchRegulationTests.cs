/*
 * Tests the regulation max-marks page. It covers listing a course's regulations as a select and
 * saving per-subject-type marks. It also reads the marks back as HTML rows. A save should replace
 * the regulation's earlier rows, while a failing save should leave them as they were.
 */
using Xunit;

public class BatchRegulationTests
{
    const string Page = "Admin_batchregulation";

    [Fact]
    public void ListsRegulationsAndSavesTheirMaxMarks()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("-Select Course-", site.Get("/Admin/batchregulation.aspx"));
        Assert.Equal("<select id='ddlRegulation' onchange='fillMaxMarks()'><option value='0'>-Select Regulation-</option><option value='R19'>R19</option></select>",
            site.Call(Page, "ShowRegulations", new { courseId = 2 }));

        Assert.Equal("", site.Call(Page, "SaveMaxMarks", new { courseId = 2, regulation = "R19", arrSubType = new[] { "T", "V" },
            arrIMarks = new[] { 30, 0 }, arrEMarks = new[] { 70, 50 }, arrEPass = new[] { 28, 25 }, arrTotalPass = new[] { 40, 25 } }));
        string html = (string)site.Call(Page, "GetMaxMarks", new { courseId = 2, regulation = "R19" });
        // Theory shows the saved 30, while Lab is listed although nothing was saved for it.
        Assert.Contains("<tr name='T'><td align='left'><b>Theory</b></td><td><input type='text' onkeypress='validate(event)' value='30'", html);
        Assert.Contains("value='70'", html);
        Assert.Contains("<tr name='L'><td align='left'><b>Lab</b></td><td><input type='text' style", html);

        Assert.Equal("", site.Call(Page, "SaveMaxMarks", new { courseId = 2, regulation = "R19", arrSubType = new[] { "L" },
            arrIMarks = new[] { 25 }, arrEMarks = new[] { 50 }, arrEPass = new[] { 25 }, arrTotalPass = new[] { 38 } }));
        // Saving only L leaves only L, so each save replaces the T and V rows of that course and
        // regulation.
        Assert.Equal("L", Site.Sql("select group_concat(SubjectType) from tblRegulationMaxMarks where CourseId = 2 and Regulation = 'R19'"));
    }

    [Fact]
    public void AFailedSaveKeepsTheMarksThatWereThere()
    {
        Site site = Site.LoggedIn();
        Assert.Equal("", site.Call(Page, "SaveMaxMarks", new { courseId = 1, regulation = "R22", arrSubType = new[] { "P" },
            arrIMarks = new[] { 50 }, arrEMarks = new[] { 100 }, arrEPass = new[] { 40 }, arrTotalPass = new[] { 60 } }));
        // Subject type S given twice must make the save return an error text.
        Assert.NotEqual("", site.Call(Page, "SaveMaxMarks", new { courseId = 1, regulation = "R22", arrSubType = new[] { "S", "S" },
            arrIMarks = new[] { 50, 50 }, arrEMarks = new[] { 0, 0 }, arrEPass = new[] { 0, 0 }, arrTotalPass = new[] { 25, 25 } }));
        // The earlier P row must survive, so the test expects a failed save to change nothing.
        Assert.Equal("P", Site.Sql("select group_concat(SubjectType) from tblRegulationMaxMarks where CourseId = 1 and Regulation = 'R22'"));
    }
}
