/*
 * Tests fines on fee types. SaveFeeFines applies every days/amount pair to each listed fee type,
 * ShowFeeFines returns the rows of one type, and DeleteFeeFine clears one type only. Saving again
 * for a type replaces its earlier fines.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class FeeFinesTests
{
    const string Page = "Admin_feefines";

    /// <summary>
    /// The result is a dictionary whose "Rows" entry is an ArrayList of row dictionaries.
    /// </summary>
    static ArrayList Fines(Site site, int fee)
    {
        return (ArrayList)((Dictionary<string, object>)site.Call(Page, "ShowFeeFines", new { feetypeid = fee }))["Rows"];
    }

    [Fact]
    public void SetsShowsAndDeletesFinesOfFeeTypes()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("showRevenueHeads()", site.Get("/Admin/feefines.aspx"));
        Site.Sql("insert into tblRevenueHeads (RevenueName) values ('Fines Test Fee A & B'), ('Fines Test Fee B')");
        int a = int.Parse(Site.Sql("select RevenueId from tblRevenueHeads where RevenueName = 'Fines Test Fee A & B'").ToString());

        Assert.Equal("", site.Call(Page, "SaveFeeFines", new { arrfeeid = new[] { a, a + 1 }, arrdays = new[] { 10, 30 }, arramount = new[] { 100, 500 } }));
        Assert.Contains("Fines Test Fee A &amp; B</td><td><div class='editimage' title='edit' onclick='onFineEditClick(this)'>", (string)site.Call(Page, "ShowRevenueHeads", new { }));
        // Both fee ids received both pairs, so type a's second row is the 30-day fine of 500.
        Assert.Equal(500, ((Dictionary<string, object>)Fines(site, a)[1])["FineAmount"]);

        Assert.Equal("", site.Call(Page, "SaveFeeFines", new { arrfeeid = new[] { a }, arrdays = new[] { 15 }, arramount = new[] { 200 } }));
        // Saving again for a alone leaves it with only the new 15-day fine, replacing its two.
        Assert.Single(Fines(site, a));

        Assert.Equal("", site.Call(Page, "DeleteFeeFine", new { feeTypeId = a }));
        Assert.Empty(Fines(site, a));
        // Type a+1 still holds the two fines from the first save.
        Assert.Equal(2L, Site.Sql("select count(*) from tblFeeFines where FeeTypeId = " + (a + 1)));
    }
}
