/*
 * Tests the user levels page and its Ajax methods: adding, listing, renaming and deleting a level,
 * and listing and saving its screen permissions for a module. Results come back as HTML fragments,
 * so checks look for option tags and checkbox ids. The level is created and removed within the
 * test.
 */
using System.Collections.Generic;
using Xunit;

public class UserLevelsTests
{
    const string Page = "UserLevels";

    [Fact]
    public void AddsLevelSetsPermissionsRenamesAndDeletes()
    {
        Site site = Site.LoggedIn();
        string view = site.Get("/Admin/UserLevels.aspx");
        Assert.Contains("InitializeControls()", view);
        Assert.Contains("FillScreens()", view);
        Assert.Contains("<option value=\"1\">Admin</option>", view);

        Assert.Equal("", site.Call(Page, "InsertUserLevel", new { LevelName = "UL Clerk", levelid = 0 }));
        int id = int.Parse(Site.Sql("select LevelId from tblUserLevels where LevelName = 'UL Clerk'").ToString());
        string levels = (string)site.Call(Page, "GetUserLevels", new { });
        Assert.Contains("<option value='" + id + "'>UL Clerk</option>", levels);
        // GetUserLevels leaves out level 1, which the page markup lists as Admin.
        Assert.DoesNotContain("<option value='1'>", levels);

        string screens = (string)site.Call(Page, "GetScreens", new { ModuleId = 1, LevelId = id });
        Assert.Contains("<td align='left'>Masters-Seat Types</td>", screens);
        Assert.Contains("Settings-Backup / Restore", screens);
        Assert.DoesNotContain("checked=", screens);

        string s1 = Site.Sql("select min(ScreenId) from tblScreens where ModuleId = 1").ToString();
        string s2 = Site.Sql("select max(ScreenId) from tblScreens where ModuleId = 1").ToString();
        // Per-screen flags are pipe separated in the order of strScreenIds: s1 gets every right
        // and s2 only read.
        Assert.Equal("", site.Call(Page, "InsertLevelPermissions", new { LevelId = id, ModuleId = 1, LevelName = "UL Clerk",
            strScreenIds = s1 + "|" + s2 + "|", strRead = "1|1|", strNew = "1|0|", strEdit = "1|0|", strDelete = "1|0|",
            strPrint = "1|0|", strAll = "1|0|", strData = "1|0|" }));
        screens = (string)site.Call(Page, "GetScreens", new { ModuleId = 1, LevelId = id });
        // Ticked boxes carry checked='checked'; an all-rights box and a read box are ticked, while
        // the new box beside that read box is not.
        Assert.Contains("id='chkA2' checked='checked'", screens);
        Assert.Contains("id='chkR3' checked='checked'", screens);
        Assert.DoesNotContain("id='chkN3' checked", screens);
        // One tblLevelPermissions row is kept per saved screen, two here.
        Assert.Equal(2L, Site.Sql("select count(*) from tblLevelPermissions where LevelId = " + id));

        // An existing levelid renames that level; the ampersand comes back HTML encoded in the
        // option text.
        Assert.Equal("", site.Call(Page, "InsertUserLevel", new { LevelName = "UL R&D Clerk", levelid = id }));
        Assert.Contains(">UL R&amp;D Clerk</option>", (string)site.Call(Page, "GetUserLevels", new { }));
        Assert.Equal("", site.Call(Page, "DeleteUserLevel", new { LevelId = id }));
        // Deleting a level also removes its permission rows.
        Assert.Equal(0L, Site.Sql("select count(*) from tblLevelPermissions where LevelId = " + id));
        Assert.DoesNotContain("UL R&amp;D Clerk", (string)site.Call(Page, "GetUserLevels", new { }));
    }

    [Fact]
    public void DuplicateLevelNameIsRefused()
    {
        Site site = Site.LoggedIn();
        // Staff is an existing level, so inserting it again returns a message instead of an empty
        // string.
        Assert.NotEqual("", site.Call(Page, "InsertUserLevel", new { LevelName = "Staff", levelid = 0 }));
    }

    [Fact]
    public void ModuleWithoutScreensSaysSo()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("No screens in this module", (string)site.Call(Page, "GetScreens", new { ModuleId = 3, LevelId = 2 }));
    }
}
