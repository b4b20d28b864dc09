/*
 * Checks lab batches for course 1, branch 2, semester 3, section 7. The shared
 * CourseBranchSemester lists must include the section, and GetBatches answers empty or id~count.
 * SaveBatch must insert with id 0, update with a real id, and report a duplicate on a second
 * insert for the same keys.
 */
using System.Web.Script.Serialization;
using Xunit;

public class BatchesTests
{
    const string Page = "Admin_batches";

    [Fact]
    public void ListsSectionsAndSavesLabBatches()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("ddlSection", site.Get("/Admin/batches.aspx"));
        // insert ignore keeps a student left by an earlier run, and old section-7 batches are
        // deleted so the first GetBatches is empty.
        Site.Sql("insert ignore into tblStudents (RollNo, StudentName, CourseId, BranchId, Batch, SeatTypeId, Section) values ('T5B001', 'T. Batch', 1, 2, 2024, 1, 7); "
            + "delete from tblLabBatches where Section = 7");
        string lists = new JavaScriptSerializer().Serialize(site.Call("CourseBranchSemester", "GetLists", new { CourseId = 1, BranchId = 2 }));
        Assert.Contains("\"SemesterName\":\"IV-II\"", lists);
        Assert.Contains("\"Section\":7", lists);

        Assert.Equal("", site.Call(Page, "GetBatches", new { CourseId = 1, BranchId = 2, SemesterId = 3, Section = 7 }));
        Assert.Equal("", site.Call(Page, "SaveBatch", new { BatchId = 0, CourseId = 1, BranchId = 2, SemesterId = 3, NoOfBatches = 2, Section = 7 }));
        string id = Site.Sql("select BatchId from tblLabBatches where Section = 7").ToString();
        Assert.Equal(id + "~2", site.Call(Page, "GetBatches", new { CourseId = 1, BranchId = 2, SemesterId = 3, Section = 7 }));

        Assert.Equal("", site.Call(Page, "SaveBatch", new { BatchId = int.Parse(id), CourseId = 1, BranchId = 2, SemesterId = 3, NoOfBatches = 4, Section = 7 }));
        Assert.Equal(id + "~4", site.Call(Page, "GetBatches", new { CourseId = 1, BranchId = 2, SemesterId = 3, Section = 7 }));

        Assert.Contains("Duplicate", (string)site.Call(Page, "SaveBatch", new { BatchId = 0, CourseId = 1, BranchId = 2, SemesterId = 3, NoOfBatches = 1, Section = 7 }));
    }
}
