/*
 * Tests the seat types Ajax handler through listing, adding, updating and deleting, and its answer
 * to a duplicate name. GetSeatTypes returns ready-made table HTML, so checks look for fragments of
 * it.
 */
using System.Collections.Generic;
using Xunit;

public class SeatTypesTests
{
    const string Page = "Admin_SeatTypes";

    [Fact]
    public void ListsAddsEditsAndDeletesSeatTypes()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("spnSeatType", site.Get("/Admin/SeatTypes.aspx"));
        Assert.Contains("Convener", (string)site.Call(Page, "GetSeatTypes", new { AllowEdit = true, AllowDelete = true }));

        // Mode Save inserts, while mode Update changes the row given by STypeId; the id is read
        // from the database by its short name.
        Assert.Equal("", site.Call(Page, "SaveSeatType", new { SeatType = "nri quota", mode = "Save", STypeId = 0, sname = "NRI" }));
        string id = Site.Sql("select SeatTypeID from tblSeatTypes where ShortName = 'NRI'").ToString();
        // The name is listed in title case: nri quota appears as Nri Quota.
        Assert.Contains("<td align='left'>Nri Quota</td>", (string)site.Call(Page, "GetSeatTypes", new { AllowEdit = true, AllowDelete = true }));

        Assert.Equal("", site.Call(Page, "SaveSeatType", new { SeatType = "NRI SEATS", mode = "Update", STypeId = int.Parse(id), sname = "NRIS" }));
        string list = (string)site.Call(Page, "GetSeatTypes", new { AllowEdit = false, AllowDelete = false });
        Assert.Contains("Nri Seats</td><td align='left'>NRIS", list);
        // With editing and deleting not allowed, the list carries display:none.
        Assert.Contains("display:none", list);

        Assert.Equal("", site.Call(Page, "DeleteSeatType", new { STypeId = int.Parse(id) }));
        Assert.DoesNotContain("NRIS", (string)site.Call(Page, "GetSeatTypes", new { AllowEdit = true, AllowDelete = true }));
    }

    [Fact]
    public void DuplicateSeatTypeGivesTheDatabaseError()
    {
        Site site = Site.LoggedIn();
        Assert.NotEqual("", site.Call(Page, "SaveSeatType", new { SeatType = "Convener", mode = "Save", STypeId = 0, sname = "C2" }));
    }
}
