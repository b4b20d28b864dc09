/*
 * Tests the locations page, where locations are fetched by a type letter and a parent id.
 * SaveUpdateLocation saves or renames depending on its mode, and DeleteLocation removes a
 * location. ImportData reads names from an uploaded sheet whose first row is a header and skips a
 * blank name. An import that holds an existing name is reported as a duplicate and imports
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class LocationsTests
{
    const string Page = "Admin_locations";

    /// <summary>
    /// Turns the "Rows" result into a name-to-id map so a name gives the id later calls need. A
    /// repeated name would make ToDictionary throw.
    /// </summary>
    static Dictionary<string, int> Locations(Site site, string type, int parent)
    {
        var rows = (ArrayList)((Dictionary<string, object>)site.Call(Page, "GetLocations", new { locationType = type, parentId = parent }))["Rows"];
        return rows.Cast<Dictionary<string, object>>().ToDictionary(r => (string)r["LocationName"], r => (int)r["LocationId"]);
    }

    static string Import(Site site, string type, int parent, params string[][] rows)
    {
        Workbook.Upload(site, "/Admin/locations.aspx", "l.xlsx", Workbook.Xlsx("Names", rows));
        return (string)site.Call(Page, "ImportData", new { locationType = type, parentId = parent, sheetName = "Names", fileExt = ".xlsx" });
    }

    [Fact]
    public void AddsRenamesDeletesAndImportsLocations()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("_onBodyLoad()", site.Get("/Admin/locations.aspx"));
        int ap = Locations(site, "S", 1)["Andhra Pradesh"], tg = Locations(site, "S", 1)["Telangana"];
        Assert.Equal("", site.Call(Page, "SaveUpdateLocation", new { mode = "Save", locationType = "D", locationId = 0, locationName = "Guntur", parentId = ap }));
        int id = Locations(site, "D", ap)["Guntur"];
        Assert.Equal("", site.Call(Page, "SaveUpdateLocation", new { mode = "Update", locationType = "D", locationId = id, locationName = "Guntur Dt", parentId = ap }));
        Assert.Contains("_onEditClick(" + id + ",'Guntur Dt')", (string)site.Call(Page, "LoadTable", new { arrId = new[] { id }, arrName = new[] { "Guntur Dt" }, headName = "District" }));
        Assert.Equal("", site.Call(Page, "DeleteLocation", new { locationId = id }));
        Assert.Empty(Locations(site, "D", ap));

        Assert.Equal("", Import(site, "D", tg, new[] { "SlNo", "District" }, new[] { "1", "Warangal" }, new[] { "2", "Khammam" }, new[] { "3", "" }));
        // The names come back sorted, Khammam before Warangal, although the sheet listed them the
        // other way round. The blank third row added nothing.
        Assert.Equal(new[] { "Khammam", "Warangal" }, Locations(site, "D", tg).Keys);
    }

    [Fact]
    public void ImportWithAKnownNameImportsNothing()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("Duplicate", Import(site, "C", 0, new[] { "SlNo", "Country" }, new[] { "1", "Nepal" }, new[] { "2", "India" }));
        // Nepal was new but is not stored, because India in the same sheet already exists.
        Assert.False(Locations(site, "C", 0).ContainsKey("Nepal"));
    }
}
