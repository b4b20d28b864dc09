/*
 * Seeds complaints and suggestions at fixed times and checks the register report. Rows are grouped
 * under headings by who posted them. The to-date includes its whole day but not midnight of the
 * next day. A range with no rows gives only the report title, with no table and no print button.
 */
using Xunit;

public class ComplaintsRegisterTests
{
    const string Page = "Admin_rptcomplaints";

    [Fact]
    public void RegisterListsComplaintsAndSuggestionsUpToTheEndOfTheToDate()
    {
        // The 23:30 entry falls late on the to-date, and the 00:00 entry is the first moment after
        // it, so together they pin the end of the range.
        Site.Sql("insert into tblComplaints (PostedBy, PostedById, PostedOn, StrDescription) values ('E', 1, '2031-03-01 09:00', 'crt fan broken'), "
            + "('S', 2, '2031-03-02 23:30', 'crt late bus'), ('S', 2, '2031-03-03 00:00', 'crt next day')");
        Site.Sql("insert into tblSuggestions (PostedBy, PostedById, PostedOn, StrDescription) values ('E', 3, '2031-03-02 10:00', 'crt more labs')");
        Site site = Site.LoggedIn();
        Assert.Contains("divReport", site.Get("/Admin/rptcomplaints.aspx"));
        string report = (string)site.Call(Page, "ShowRegister", new { fromDate = "01/03/2031", toDate = "02/03/2031" });
        Assert.Contains("<td>E001</td><td>R. Rao</td><td>01/03/2031</td><td>Computer Science</td><td>crt fan broken</td>", report);
        Assert.Contains("STUDENTS COMPLAINTS", report);
        Assert.Contains("<td>24CSE002</td><td>B. Sharma</td><td>02/03/2031</td><td>crt late bus</td>", report);
        Assert.Contains("<td>E003</td><td>K. Kumar</td><td>02/03/2031</td><td>Electronics</td><td>crt more labs</td>", report);
        // No student suggestion was seeded, so that heading must not appear.
        Assert.DoesNotContain("STUDENTS SUGGESTIONS", report);
        Assert.DoesNotContain("crt next day", report);
        Assert.Contains("value='Print'", report);
    }

    [Fact]
    public void EmptyRangeGivesTheHeadWithoutButtons()
    {
        string report = (string)Site.LoggedIn().Call(Page, "ShowRegister", new { fromDate = "01/01/2032", toDate = "31/01/2032" });
        Assert.Contains("COMPLAINTS/SUGGESTIONS REGISTER", report);
        Assert.DoesNotContain("reportTable", report);
        Assert.DoesNotContain("Print", report);
    }
}
