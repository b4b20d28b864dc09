/*
 * Tests the subject grading Ajax methods: listing a semester's subjects as HTML with grade boxes,
 * saving grades for a list of subject ids, and the messages for an empty semester and bad input.
 * Test subjects use codes starting with T5G and are deleted and inserted again first, so every run
 * starts from the same rows.
 */
using Xunit;

public class SubjectGradingTests
{
    const string Page = "Admin_subjectgrading";

    [Fact]
    public void ShowsSubjectsAndSavesTheirGrades()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("ddlSemester", site.Get("/Admin/subjectgrading.aspx"));
        Site.Sql("delete from tblSubjects where SubjectCode like 'T5G%'; insert into tblSubjects (CourseId, BranchId, SemesterId, SubjectCode, ShortForm, SubjectName) "
            + "values (2, 3, 11, 'T5G1', 'OB', 'Organisation Behaviour'), (2, 3, 11, 'T5G2', 'FM', 'Finance')");
        string id1 = Site.Sql("select SubjectId from tblSubjects where SubjectCode = 'T5G1'").ToString();
        string id2 = Site.Sql("select SubjectId from tblSubjects where SubjectCode = 'T5G2'").ToString();
        string html = (string)site.Call(Page, "ShowSubjects", new { CourseId = 2, BranchId = 3, SemesterId = 11, AllowNew = true });
        Assert.Contains("Organisation Behaviour", html);
        Assert.Contains("id='txtGrade" + id1 + "' value=\"\"", html);

        // Grades split on the tilde: A~ gives A for the first id and an empty grade for the
        // second, which stays blank.
        Assert.Equal("", site.Call(Page, "SaveSubjectsGrade", new { SubjectIds = id1 + "," + id2, Grades = "A~" }));
        html = (string)site.Call(Page, "ShowSubjects", new { CourseId = 2, BranchId = 3, SemesterId = 11, AllowNew = false });
        Assert.Contains("id='txtGrade" + id1 + "' value=\"A\"", html);
        Assert.Contains("id='txtGrade" + id2 + "' value=\"\"", html);
        // AllowNew false renders the grade inputs disabled.
        Assert.Contains("disabled='disabled'", html);
    }

    [Fact]
    public void NoSubjectsAndMismatchedGradesAreSaid()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("No subjects entered", (string)site.Call(Page, "ShowSubjects", new { CourseId = 2, BranchId = 3, SemesterId = 12, AllowNew = true }));
        // Two ids against one grade give the mismatch message, and a non-numeric id is named in
        // the error.
        Assert.Equal("Subjects and grades do not match", site.Call(Page, "SaveSubjectsGrade", new { SubjectIds = "1,2", Grades = "A" }));
        Assert.Equal("Invalid subject x", site.Call(Page, "SaveSubjectsGrade", new { SubjectIds = "x", Grades = "A" }));
    }
}
