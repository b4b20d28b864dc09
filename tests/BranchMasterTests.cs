/*
 * Drives the branch master page through its page methods and checks both the rendered HTML and the
 * tblBranches rows. The first test takes one branch through add, edit and delete. It reads the new
 * branch's id back from the database by short name, so later calls and the edit-link text can be
 * matched. The second test checks that a duplicate branch name is refused and that a branch with
 * students cannot be deleted. The page methods report success with an empty string and failure
 * with a message.
 */
using Xunit;

public class BranchMasterTests
{
    /// <summary>
    /// Every Call passes this page name, and the page methods are then named by string.
    /// </summary>
    const string Page = "BranchMaster";

    [Fact]
    public void ListsAddsEditsAndDeletesBranches()
    {
        Site site = Site.LoggedIn();
        string view = site.Get("/Admin/BranchMaster.aspx");
        Assert.Contains("onchange=\"showBranches();\"", view);
        Assert.Contains(">Management Studies</option>", view);
        Assert.Contains("Computer Science and Engineering", (string)site.Call(Page, "GetExistsBranches", new { CourseId = 1, AllowEdit = true, AllowDelete = true }));

        // branchId 0 makes SaveBranch insert. The call returns only an empty string, so the new id
        // is looked up by the short name T3F.
        Assert.Equal("", site.Call(Page, "SaveBranch", new { branchId = 0, courseId = 2, deptId = 3, branchName = "T3 Finance", shortName = "T3F" }));
        int id = int.Parse(Site.Sql("select BranchId from tblBranches where Branch = 'T3F'").ToString());
        Assert.Contains("onEditClick(" + id + ",'T3 Finance','3','T3F')", (string)site.Call(Page, "GetExistsBranches", new { CourseId = 2, AllowEdit = true, AllowDelete = true }));

        // Passing the real id turns the same call into an update, so the old name must be gone
        // from the course 2 list.
        Assert.Equal("", site.Call(Page, "SaveBranch", new { branchId = id, courseId = 2, deptId = 1, branchName = "T3 Analytics", shortName = "T3A" }));
        string list = (string)site.Call(Page, "GetExistsBranches", new { CourseId = 2, AllowEdit = true, AllowDelete = true });
        Assert.Contains("<td>T3 Analytics</td><td>T3A</td><td>Computer Science</td>", list);
        Assert.DoesNotContain("T3 Finance", list);

        Assert.Equal("", site.Call(Page, "DeleteBranch", new { branchId = id }));
        Assert.DoesNotContain("T3 Analytics", (string)site.Call(Page, "GetExistsBranches", new { CourseId = 2, AllowEdit = true, AllowDelete = true }));
    }

    [Fact]
    public void DuplicateBranchAndBranchWithStudentsAreRefused()
    {
        Site site = Site.LoggedIn();
        Assert.NotEqual("", site.Call(Page, "SaveBranch", new { branchId = 0, courseId = 1, deptId = 1, branchName = "Computer Science and Engineering", shortName = "T3X" }));
        string id = Site.Sql("insert into tblBranches (CourseId, DepartmentId, BranchName, Branch) values (1, 1, 'T3 Robotics', 'T3R'); select last_insert_id()").ToString();
        // The student row points at the new branch, and that is what makes the delete below
        // refuse.
        Site.Sql("insert into tblStudents (RollNo, StudentName, CourseId, BranchId, Batch, SeatTypeId) values ('T3R001', 'T. Three', 1, " + id + ", 2024, 1)");
        Assert.Equal("The branch has students", site.Call(Page, "DeleteBranch", new { branchId = int.Parse(id) }));
    }
}
