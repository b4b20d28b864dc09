/*
 * Covers the credits page. FillSemesters returns semester options for a course and, once ranges
 * exist, a credits table. SaveCredits with Mode "N" adds a from-to semester range, "E" edits it,
 * and DeleteCredits removes it by course and range. A new range that already exists is refused and
 * the first credit count is kept. A course with no semesters gives an empty string.
 */
using Xunit;

public class CreditsTests
{
    const string Page = "Admin_credits";

    [Fact]
    public void AddsEditsAndDeletesCreditRanges()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("_fillSemesters()", site.Get("/Admin/credits.aspx"));
        string html = (string)site.Call(Page, "FillSemesters", new { CourseId = 2, AllowEdit = true, AllowDelete = true });
        Assert.Contains("<option value='9'>I-I</option>", html);
        // There is no table before any range is saved.
        Assert.DoesNotContain("tblCredits", html);

        Assert.Equal("", site.Call(Page, "SaveCredits", new { CourseId = 2, FromSemester = 9, ToSemester = 10, NoOfCredits = 36, Mode = "N" }));
        html = (string)site.Call(Page, "FillSemesters", new { CourseId = 2, AllowEdit = true, AllowDelete = true });
        Assert.Contains("<td>I-I</td><td>I-II</td><td align='right'>36</td>", html);
        Assert.Contains("_onEditClick(1)", html);
        // The range is also written as 9|10 in a cell of its own.
        Assert.Contains(">9|10</td>", html);

        // Edit mode with the same course and range changes the count from 36 to 38.
        Assert.Equal("", site.Call(Page, "SaveCredits", new { CourseId = 2, FromSemester = 9, ToSemester = 10, NoOfCredits = 38, Mode = "E" }));
        html = (string)site.Call(Page, "FillSemesters", new { CourseId = 2, AllowEdit = false, AllowDelete = false });
        Assert.Contains("<td align='right'>38</td>", html);
        // With edit and delete not allowed, the buttons are still rendered but hidden.
        Assert.Contains("style='display:none'>Edit", html);

        Assert.Equal("", site.Call(Page, "DeleteCredits", new { CourseId = 2, FromSemester = 9, ToSemester = 10 }));
        Assert.DoesNotContain("tblCredits", (string)site.Call(Page, "FillSemesters", new { CourseId = 2, AllowEdit = true, AllowDelete = true }));
    }

    [Fact]
    public void ANewRangeThatExistsIsRefused()
    {
        Site site = Site.LoggedIn();
        Assert.Equal("", site.Call(Page, "SaveCredits", new { CourseId = 1, FromSemester = 5, ToSemester = 6, NoOfCredits = 30, Mode = "N" }));
        Assert.NotEqual("", site.Call(Page, "SaveCredits", new { CourseId = 1, FromSemester = 5, ToSemester = 6, NoOfCredits = 31, Mode = "N" }));
        // The refused second save left 30 in place, not 31.
        Assert.Equal("30", Site.Sql("select NoOfCredits from tblCredits where CourseId = 1 and FromSemester = 5").ToString());
    }

    [Fact]
    public void ACourseWithoutSemestersShowsNothing()
    {
        Assert.Equal("", Site.LoggedIn().Call(Page, "FillSemesters", new { CourseId = 3, AllowEdit = true, AllowDelete = true }));
    }
}
