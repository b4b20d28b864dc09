/*
 * Drives the backup and restore Ajax methods. It checks a college database backup (type E) that
 * can be downloaded, restored over a later change and deleted. It also checks a library backup
 * (type L) restored into CollegeDB, and that a restore of a missing file is refused.
 */
using System.Collections;
using Xunit;

public class BackupRestoreTests
{
    const string Page = "Admin_backuprestore";

    /// <summary>
    /// DBBackUp answers a list: an error text that must be empty, a download path relative to
    /// /Admin, and the value the restore and delete calls take as the file.
    /// </summary>
    static IList Backup(Site site, string type)
    {
        IList r = (IList)site.Call(Page, "DBBackUp", new { StrPath = "", BackType = type });
        Assert.Equal("", r[0]);
        return r;
    }

    [Fact]
    public void BacksUpDownloadsAndRestoresTheCollegeDatabase()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("/var/backups/ecap\\ecap_db", site.Get("/Admin/backuprestore.aspx?btype=E"));
        IList r = Backup(site, "E");
        Assert.StartsWith("../backup/ecapdb_", (string)r[1]);
        Assert.Contains("create table `tblusers`", site.Get("/Admin/" + r[1]).ToLower());

        Site.Sql("insert into tblSettings values (99, 'BR Test', 'x')");
        Assert.Equal("", site.Call(Page, "DBRestore", new { FilePath = (string)r[2], RestoreType = "E" }));
        // The row added after the backup is gone, so the restore replaced the table's contents.
        Assert.Equal(0L, Site.Sql("select count(*) from tblSettings where SettingId = 99"));

        Assert.Equal("", site.Call(Page, "DeleteBackupFile", new { filename = (string)r[2] }));
        // Once deleted, the backup's download URL answers 404.
        Assert.Equal(System.Net.HttpStatusCode.NotFound, site.Http.GetAsync("/Admin/" + r[1]).Result.StatusCode);
    }

    [Fact]
    public void BacksUpAndRestoresTheLibraryAsTar()
    {
        Site site = Site.LoggedIn();
        IList r = Backup(site, "L");
        Assert.StartsWith("../backup/CollegeDB_", (string)r[1]);
        Assert.Equal(System.Net.HttpStatusCode.OK, site.Http.GetAsync("/Admin/" + r[1]).Result.StatusCode);

        Site.Sql("delete from tblBooks where Title = 'Data Structures'", "CollegeDB");
        Assert.Equal("", site.Call(Page, "DBRestore", new { FilePath = (string)r[2], RestoreType = "L" }));
        Assert.Equal(1L, Site.Sql("select count(*) from tblBooks where Title = 'Data Structures'", "CollegeDB"));
    }

    [Fact]
    public void RestoreOfAMissingFileIsRefused()
    {
        Site site = Site.LoggedIn();
        Assert.Equal("Backup file not found", site.Call(Page, "DBRestore", new { FilePath = "nofile.bak", RestoreType = "E" }));
    }
}
