/*
 * Exercises the fee master page for course 2. SaveFee inserts when feetypeid is 0 and updates that
 * id otherwise. ShowFeeMasterDetails renders a batch's fees, with amounts to two decimals and the
 * payer as Self or Govt, and DeleteFee removes one. Each test uses its own batch so their rows
 * never meet. The same fee saved twice for a batch is refused, and fee names are HTML-encoded.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class FeeMasterTests
{
    const string Page = "FeeMaster";

    /// <summary>
    /// Builds the anonymous argument SaveFee takes. The defaults give revenue 3, Paybleby "S",
    /// ramount 0 and fine per day 5.
    /// </summary>
    static object Fee(int id, int batch, double amount, string payble = "S", double ramount = 0, int revenue = 3)
    {
        return new { feetypeid = id, crseid = 2, amount, fineperday = 5.0, YearId = 0, SeatTypeId = 0, Paybleby = payble, RevenueId = revenue, admissionType = "A", batch, ramount };
    }

    static string Show(Site site, int batch, int seat = 0, string admn = "A")
    {
        return (string)site.Call(Page, "ShowFeeMasterDetails", new { CourseId = 2, batch, AllowEdit = true, AllowDelete = true, yearId = 5, SeatTypeId = seat, admnType = admn });
    }

    [Fact]
    public void ListsAddsEditsAndDeletesFeeTypesOfABatch()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("FeeTypesOnLoad()", site.Get("/Admin/FeeMaster.aspx"));
        // getYears for course 2 returns two rows.
        Assert.Equal(2, ((ArrayList)((Dictionary<string, object>)site.Call(Page, "getYears", new { CourseId = 2 }))["Rows"]).Count);

        Assert.Equal("", site.Call(Page, "SaveFee", Fee(0, 1991, 1200)));
        Assert.Contains(">Bus Fee</td><td align='right'>1200.00</td><td align='right'>5.00</td><td align='right'>Self</td>", Show(site, 1991));
        string id = Site.Sql("select FeeTypeId from tblFeeTypes where CourseId = 2 and Batch = 1991").ToString();

        // Payer "G" with ramount 1000 shows as Govt, with 1000.00 in the next column, when listed
        // with seat type 1 and admission type "D".
        Assert.Equal("", site.Call(Page, "SaveFee", Fee(int.Parse(id), 1991, 1500, "G", 1000)));
        Assert.Contains("1500.00</td><td align='right'>5.00</td><td align='right'>Govt</td><td align='right'>1000.00", Show(site, 1991, 1, "D"));

        Assert.Equal("", site.Call(Page, "DeleteFee", new { feeTypeId = int.Parse(id) }));
        Assert.DoesNotContain("Bus Fee", Show(site, 1991));
    }

    [Fact]
    public void SameFeeTwiceForABatchIsRefused()
    {
        Site site = Site.LoggedIn();
        Assert.Equal("", site.Call(Page, "SaveFee", Fee(0, 1992, 800)));
        // Same course, batch and revenue with only the amount changed is refused as a duplicate.
        Assert.Contains("Duplicate", (string)site.Call(Page, "SaveFee", Fee(0, 1992, 900)));
    }

    [Fact]
    public void FeeNamesAreShownAsText()
    {
        Site site = Site.LoggedIn();
        int revenue = int.Parse(Site.Sql("insert into tblRevenueHeads (RevenueName) values ('FM Lab & Library'); select last_insert_id()").ToString());
        Assert.Equal("", site.Call(Page, "SaveFee", Fee(0, 1993, 700, revenue: revenue)));
        Assert.Contains(">FM Lab &amp; Library</td>", Show(site, 1993));
    }
}
