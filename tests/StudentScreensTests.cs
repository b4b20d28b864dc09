/*
 * Checks that saving student screen permissions marks only the listed screens as shown, and that
 * an empty list hides them all. Each test records the ids shown beforehand and puts them back in a
 * finally block, so the shared table is left as it was.
 */
using Xunit;

public class StudentScreensTests
{
    const string Page = "Admin_setstudentscreens";

    [Fact]
    public void ShowsOnlyTheTickedScreens()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("ShowStudentScreens", site.Get("/Admin/setstudentscreens.aspx"));
        string marks = Site.Sql("select ScreenId from tblStudentScreens where ScreenName = 'Marks'").ToString();
        string fees = Site.Sql("select ScreenId from tblStudentScreens where ScreenName = 'Fee Details'").ToString();
        object before = Site.Sql("select group_concat(ScreenId) from tblStudentScreens where IsShow = 1");
        try
        {
            // The list mixes a comma with a space and a non-numeric x; only the Marks and Fee
            // Details ids end up shown.
            Assert.Equal("", site.Call(Page, "SaveStudentScreenPermissions", new { strfalsescreenids = marks + ", " + fees + ",x" }));
            Assert.Equal(marks + "," + fees, Site.Sql("select group_concat(ScreenId order by ScreenId) from tblStudentScreens where IsShow = 1"));
            string list = (string)site.Call(Page, "FillStudentScreens", new { });
            Assert.Contains("value='" + marks + "' checked='checked'", list);
            Assert.DoesNotContain("<td>All<br/><input type='checkbox' checked", list);
        }
        finally
        {
            // MySQL turns the in test into 1 or 0, so each row gets back the IsShow value it had.
            Site.Sql("update tblStudentScreens set IsShow = ScreenId in (" + before + ")");
        }
    }

    [Fact]
    public void NoTickedScreenHidesThemAll()
    {
        Site site = Site.LoggedIn();
        object before = Site.Sql("select group_concat(ScreenId) from tblStudentScreens where IsShow = 1");
        try
        {
            Assert.Equal("", site.Call(Page, "SaveStudentScreenPermissions", new { strfalsescreenids = "" }));
            // MySQL returns count(*) as a long, hence 0L.
            Assert.Equal(0L, Site.Sql("select count(*) from tblStudentScreens where IsShow = 1"));
        }
        finally
        {
            Site.Sql("update tblStudentScreens set IsShow = ScreenId in (" + before + ")");
        }
    }
}
