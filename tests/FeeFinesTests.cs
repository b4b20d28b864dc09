using System.Collections;
using System.Collections.Generic;
using Xunit;

public class FeeFinesTests
{
    const string Page = "Admin_feefines";

    [Fact]
    public void SetsShowsAndDeletesFinesOfFeeTypes()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("showRevenueHeads()", site.Get("/Admin/feefines.aspx"));
        Site.Sql("insert into tblRevenueHeads (RevenueName) values ('Fines Test Fee A'), ('Fines Test Fee B')");
        int a = int.Parse(Site.Sql("select RevenueId from tblRevenueHeads where RevenueName = 'Fines Test Fee A'").ToString());
        string heads = (string)site.Call(Page, "ShowRevenueHeads", new { });
        Assert.DoesNotContain("Fines Test Fee A</td><td><div class='editimage'", heads);

        Assert.Equal("", site.Call(Page, "SaveFeeFines", new { arrfeeid = new[] { a, a + 1 }, arrdays = new[] { 10, 30 }, arramount = new[] { 100, 500 } }));
        Assert.Contains("Fines Test Fee A</td><td><div class='editimage' title='edit' onclick='onFineEditClick(this)'>", (string)site.Call(Page, "ShowRevenueHeads", new { }));
        var rows = (ArrayList)((Dictionary<string, object>)site.Call(Page, "ShowFeeFines", new { feetypeid = a }))["Rows"];
        Assert.Equal(2, rows.Count);
        Assert.Equal(500, ((Dictionary<string, object>)rows[1])["FineAmount"]);

        Assert.Equal("", site.Call(Page, "SaveFeeFines", new { arrfeeid = new[] { a }, arrdays = new[] { 15 }, arramount = new[] { 200 } }));
        rows = (ArrayList)((Dictionary<string, object>)site.Call(Page, "ShowFeeFines", new { feetypeid = a }))["Rows"];
        Assert.Single(rows);

        Assert.Equal("", site.Call(Page, "DeleteFeeFine", new { feeTypeId = a }));
        Assert.Empty((ArrayList)((Dictionary<string, object>)site.Call(Page, "ShowFeeFines", new { feetypeid = a }))["Rows"]);
        Assert.Equal(2L, Site.Sql("select count(*) from tblFeeFines where FeeTypeId = " + (a + 1)));
    }
}
