/*
 * Walks the branch sections screen for course 2, branch 3, batch 2019, from the branch and year
 * lists to creating, updating and clearing the section count. Each shown input carries the count
 * as value and the record's SerialNo as title, which the test passes back as serialno.
 */
using Xunit;

public class BatchSectionsTests
{
    const string Page = "Admin_batchsections";

    [Fact]
    public void SavesChangesAndClearsABranchsSections()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("_fillBranches();", site.Get("/Admin/batchsections.aspx"));
        string lists = (string)site.Call(Page, "FillBranches", new { courseId = 2 });
        Assert.Contains("<select id='ddlBranch' onchange='_showSections()'><option value='3'>Master of Business Administration</option>", lists);
        Assert.Contains("<select id='ddlYear'><option value='5'>I Year</option>", lists);

        Assert.Contains("value='' title='0'", (string)site.Call(Page, "ShowBranchSections", new { courseId = 2, batch = 2019, branchId = 3 }));
        // serialno 0 creates a new record.
        Assert.Equal("", site.Call(Page, "SaveBranchSections", new { serialno = 0, courseId = 2, branchId = 3, batch = 2019, noOfSections = 2 }));
        string serial = Site.Sql("select SerialNo from tblBranchSections where CourseId = 2 and BranchId = 3 and Batch = 2019").ToString();
        Assert.Contains("value='2' title='" + serial + "'", (string)site.Call(Page, "ShowBranchSections", new { courseId = 2, batch = 2019, branchId = 3 }));

        Assert.Equal("", site.Call(Page, "SaveBranchSections", new { serialno = int.Parse(serial), courseId = 2, branchId = 3, batch = 2019, noOfSections = 4 }));
        Assert.Contains("value='4' title='" + serial + "'", (string)site.Call(Page, "ShowBranchSections", new { courseId = 2, batch = 2019, branchId = 3 }));

        // Saving 0 sections for an existing serial removes the record rather than storing zero.
        Assert.Equal("", site.Call(Page, "SaveBranchSections", new { serialno = int.Parse(serial), courseId = 2, branchId = 3, batch = 2019, noOfSections = 0 }));
        Assert.Equal(0L, Site.Sql("select count(*) from tblBranchSections where Batch = 2019"));
    }
}
