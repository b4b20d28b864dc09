/*
 * Tests the upload page buttons, which copy tables from the college database ecapdb into
 * CollegeRemote and replace what the remote tables held. Click posts the page back with one
 * button's name and caption added to the hidden fields from a fresh GET, which is how Web Forms
 * tells which button was pressed. Rows are marked with a random tag or a number derived from it,
 * and Count checks them on either side. Failures are produced by renaming one remote table or by
 * moving the whole remote database away, and each is restored in a finally block.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class UploadDataTests
{
    const string Page = "/Admin/uploaddata.aspx";
    const string Remote = "CollegeRemote";

    static string Click(Site site, string button, string text)
    {
        return site.Post(Page, Page, new Dictionary<string, string> { { "ctl00$CapPlaceHolder$" + button, text } });
    }

    static long Count(string table, string where, string database = "ecapdb")
    {
        return Convert.ToInt64(Site.Sql("select count(*) from " + table + " where " + where, database));
    }

    [Fact]
    public void EachUploadReplacesTheRemoteTablesWithTheCollegeRows()
    {
        Site site = Site.LoggedIn();
        string tag = "up" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // Derives a number from 1000 to 1000999 from the tag for use as branch, subject and
        // student id; a hash of -2345678 gives 345678 + 1000 = 346678. Rows with n + 1 are stale
        // remote rows.
        int n = Math.Abs(tag.GetHashCode() % 1000000) + 1000;
        Site.Sql("insert into tblCirculars (CircularDate, Subject) values ('2024-01-05', '" + tag + "')");
        Site.Sql("insert into tblTimeTable (BranchId, SemesterId, Section) values (" + n + ", 1, 'A')");
        // Stale rows put straight into CollegeRemote are expected to vanish, showing the upload
        // replaces rather than appends.
        Site.Sql("insert into tblCirculars (Subject) values ('old" + tag + "')", Remote);
        Site.Sql("insert into tblBTech_AttendanceHeld values (" + n + ", 'A', '2024-01-05', 1)");
        Site.Sql("insert into tblBTech_AttendanceAttend values (" + n + ", " + n + ", '2024-01-05', 1)");
        Site.Sql("insert into tblBTech_AttendanceHeld values (" + (n + 1) + ", 'A', '2024-01-05', 1)", Remote);
        Site.Sql("insert into tblBTech_InternalMarks values (" + n + ", " + n + ", 1, 18.5)");
        Site.Sql("insert into tblBTech_InternalMarks values (" + (n + 1) + ", 1, 1, 9)", Remote);

        // The message text, spelling included, must match what the page prints.
        Assert.Contains("Date Uploaded successfully!", Click(site, "btnUpload", "Upload Data"));
        Assert.Equal(1, Count("tblCirculars", "Subject = '" + tag + "' and CircularDate = '2024-01-05'", Remote));
        Assert.Equal(0, Count("tblCirculars", "Subject = 'old" + tag + "'", Remote));
        Assert.Equal(1, Count("tblTimeTable", "BranchId = " + n, Remote));
        // Nothing here seeded tblUsers, so finding the admin row shows the data upload also copies
        // users.
        Assert.Equal(1, Count("tblUsers", "UserCode = 'admin'", Remote));

        Assert.Contains("Attandance  Uploaded successfully!", Click(site, "btnUploadOld", "Upload Attendance"));
        Assert.Equal(1, Count("tblBTech_AttendanceHeld", "SubjectId = " + n, Remote));
        Assert.Equal(0, Count("tblBTech_AttendanceHeld", "SubjectId = " + (n + 1), Remote));
        Assert.Equal(1, Count("tblBTech_AttendanceAttend", "StudentId = " + n, Remote));
        // The attendance upload leaves internal marks alone: the college row for n has not reached
        // the remote side yet.
        Assert.Equal(0, Count("tblBTech_InternalMarks", "StudentId = " + n, Remote));

        Assert.Contains("Internalmarks  Uploaded successfully!", Click(site, "btnInternalMarks", "Upload Internal Marks"));
        Assert.Equal(1, Count("tblBTech_InternalMarks", "StudentId = " + n + " and Marks = 18.5", Remote));
        Assert.Equal(0, Count("tblBTech_InternalMarks", "StudentId = " + (n + 1), Remote));
    }

    [Fact]
    public void ExternalMarksUploadCopiesTheExternalMarksTables()
    {
        Site site = Site.LoggedIn();
        // The external marks table exists only for this test, is created on both sides with
        // different rows, and is dropped in finally.
        const string create = "create table tblBTech_ExternalMarks (StudentId int not null, Marks decimal(6,2)) comment 'tblBTech_ExternalMarks'";
        Site.Sql(create + "; insert into tblBTech_ExternalMarks values (7, 61.5)");
        Site.Sql(create + "; insert into tblBTech_ExternalMarks values (8, 40)", Remote);
        try
        {
            Assert.Contains("Externalmarks  Uploaded successfully!", Click(site, "btnExternalMarks", "Upload External Marks"));
            Assert.Equal("7:61.50", Site.Sql("select group_concat(concat(StudentId, ':', Marks)) from tblBTech_ExternalMarks", Remote));
        }
        finally
        {
            Site.Sql("drop table tblBTech_ExternalMarks");
            Site.Sql("drop table tblBTech_ExternalMarks", Remote);
        }
    }

    [Fact]
    public void AMissingRemoteTableIsReportedAndTheOthersAreCopied()
    {
        Site site = Site.LoggedIn();
        string tag = "up" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Site.Sql("insert into tblCirculars (Subject) values ('" + tag + "')");
        Site.Sql("rename table tblTimeTable to tblTimeTableOff", Remote);
        try
        {
            // The error names the missing table, yet circulars are still copied, as the check
            // after the rename is undone shows.
            Assert.Contains("Error uploading tables :tblTimeTable :", Click(site, "btnUpload", "Upload Data"));
        }
        finally
        {
            Site.Sql("rename table tblTimeTableOff to tblTimeTable", Remote);
        }
        Assert.Equal(1, Count("tblCirculars", "Subject = '" + tag + "'", Remote));
    }

    [Fact]
    public void AnUnreachableRemoteDatabaseGivesTheErrorAndCopiesNothing()
    {
        Site site = Site.LoggedIn();
        string tag = "up" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Site.Sql("insert into tblCirculars (Subject) values ('" + tag + "')");
        // Lists every table in CollegeRemote so they can be renamed into CollegeRemoteOff, letting
        // the database be dropped and later rebuilt with its data.
        string[] tables = Convert.ToString(Site.Sql("select group_concat(table_name) from information_schema.tables where table_schema = 'CollegeRemote'")).Split(',');
        // Builds a rename list such as CollegeRemote.tblCirculars to
        // CollegeRemoteOff.tblCirculars, one entry per table.
        Func<string, string, string> move = (from, to) => string.Join(", ", Array.ConvertAll(tables, t => from + "." + t + " to " + to + "." + t));
        Site.Sql("create database CollegeRemoteOff; rename table " + move(Remote, "CollegeRemoteOff") + "; drop database CollegeRemote");
        // the site's pooled sessions would keep working in the dropped database: end them so the upload connects anew
        foreach (string id in Convert.ToString(Site.Sql("select group_concat(id) from information_schema.processlist where db = 'CollegeRemote'")).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            Site.Sql("kill " + id);
        try
        {
            string page = Click(site, "btnUpload", "Upload Data");
            Assert.Contains("Unknown database", page);
            Assert.DoesNotContain("successfully", page);
        }
        finally
        {
            Site.Sql("create database CollegeRemote; rename table " + move("CollegeRemoteOff", Remote) + "; drop database CollegeRemoteOff");
        }
        // Nothing reached the remote side, so the tag row is absent once the database is back.
        Assert.Equal(0, Count("tblCirculars", "Subject = '" + tag + "'", Remote));
    }
}
