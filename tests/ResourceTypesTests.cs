/*
 * Exercises the resource types page through its page methods, posting JSON as the page script does
 * and taking the result from the d member. Find lists every type and returns the first row whose
 * name matches, or null when none does, so adds, renames and deletes are checked by name. Added
 * names start with rt, unlike seeded types such as Projector.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using Xunit;

public class ResourceTypesTests
{
    static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

    // A page method as the page's script calls it: JSON POST to resourcestypes.aspx/<method>, the result in d.
    static object PageMethod(Site site, string method, object args)
    {
        var content = new StringContent(Json.Serialize(args), Encoding.UTF8, "application/json");
        string body = site.Http.PostAsync("/Admin/resourcestypes.aspx/" + method, content).Result.Content.ReadAsStringAsync().Result;
        return Json.Deserialize<Dictionary<string, object>>(body)["d"];
    }

    static Dictionary<string, object> Find(Site site, string name)
    {
        return ((ArrayList)PageMethod(site, "BindResoursetypetoTable", new { })).Cast<Dictionary<string, object>>().FirstOrDefault(r => (string)r["ResourceType"] == name);
    }

    [Fact]
    public void ListsAddsEditsAndDeletesResourceTypes()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("tblResourceTypes", site.Get("/Admin/resourcestypes.aspx"));
        Assert.NotNull(Find(site, "Projector"));
        // Resourceid 0 adds a new type; an existing id renames that row in place, as the unchanged
        // id after the rename shows.
        Assert.Equal("", PageMethod(site, "Save_NewResourceType", new { Resourceid = 0, ResourceName = "rt Drawing Hall" }));
        int id = (int)Find(site, "rt Drawing Hall")["ResourceTypeId"];
        Assert.Equal("", PageMethod(site, "Save_NewResourceType", new { Resourceid = id, ResourceName = "rt Drawing Halls" }));
        Assert.Equal(id, (int)Find(site, "rt Drawing Halls")["ResourceTypeId"]);
        Assert.Null(Find(site, "rt Drawing Hall"));
        // Deleting by id removes the row, so the renamed name is no longer found.
        Assert.Equal("", PageMethod(site, "Delete_ResourceType", new { Resourceid = id }));
        Assert.Null(Find(site, "rt Drawing Halls"));
    }

    [Fact]
    public void DuplicateResourceTypeIsRefused()
    {
        Site site = Site.LoggedIn();
        Assert.Equal("", PageMethod(site, "Save_NewResourceType", new { Resourceid = 0, ResourceName = "rt Library" }));
        // A second add of the same name, or renaming another type to it, returns a message
        // containing Duplicate instead of an empty string.
        Assert.Contains("Duplicate", (string)PageMethod(site, "Save_NewResourceType", new { Resourceid = 0, ResourceName = "rt Library" }));
        int other = (int)Find(site, "Projector")["ResourceTypeId"];
        Assert.Contains("Duplicate", (string)PageMethod(site, "Save_NewResourceType", new { Resourceid = other, ResourceName = "rt Library" }));
    }
}
