/*
 * Checks the courses master page, whose LoadCourses result is two HTML halves split on '~'. The
 * first half lists courses the college has not taken as new checkboxes, and the second lists the
 * college's own courses. Inserting names moves a course to the second half and deleting it moves
 * it back. A course that still has branches is kept.
 */
using Xunit;

public class CoursesMasterTests
{
    const string Page = "CoursesMaster";

    [Fact]
    public void AddsAndDropsTheCollegesCourses()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("LoadAllCourses()", site.Get("/Admin/coursesmaster.aspx"));
        string id = Site.Sql("insert into tblCourses (CourseName) values ('T3 Diploma & PG'); select last_insert_id()").ToString();
        string[] halves = ((string)site.Call(Page, "LoadCourses", new { AllowEdit = true, AllowNew = true })).Split('~');
        // The & in the course name must come out as &amp;.
        Assert.Contains("id='chknew" + id + "'/>T3 Diploma &amp; PG", halves[0]);

        // Names are passed comma-separated, and the course then appears checked in the second
        // half.
        Assert.Equal("", site.Call(Page, "InsertCourses", new { CourseNames = "T3 Diploma & PG,MBA" }));
        halves = ((string)site.Call(Page, "LoadCourses", new { AllowEdit = true, AllowNew = true })).Split('~');
        Assert.DoesNotContain("T3 Diploma", halves[0]);
        Assert.Contains("id='chk" + id + "' checked='checked' style='display:none'/><b>T3 Diploma &amp; PG</b>", halves[1]);

        Assert.Equal("", site.Call(Page, "DeleteCourses", new { CourseIds = id }));
        Assert.Contains("T3 Diploma", ((string)site.Call(Page, "LoadCourses", new { AllowEdit = true, AllowNew = true })).Split('~')[0]);
    }

    [Fact]
    public void CourseWithBranchesIsNotDropped()
    {
        Site site = Site.LoggedIn();
        string id = Site.Sql("insert into tblCourses (CourseName, IsCollegeCourse) values ('T3 Polytechnic', 1); select last_insert_id()").ToString();
        Site.Sql("insert into tblBranches (CourseId, DepartmentId, BranchName, Branch) values (" + id + ", 1, 'T3 Poly CSE', 'T3PC')");
        Assert.Equal("Delete the course's branches first", site.Call(Page, "DeleteCourses", new { CourseIds = id }));
        // IsCollegeCourse is still 1, so the refused delete changed nothing.
        Assert.Equal("1", Site.Sql("select IsCollegeCourse from tblCourses where CourseId = " + id).ToString());
    }
}
