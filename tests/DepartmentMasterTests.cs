/*
 * Tests the department master page. saveDepartment inserts with mode "I" and updates with "U".
 * AllDepartments renders the list, with edit and delete controls shown or hidden by the flags.
 * LoadEmployees groups candidate heads by department, and delDept removes a department. Duplicate
 * codes and departments still in use are refused. Calls made after the session is dropped return
 * "SE" and leave tblDepartments unchanged.
 */
using Xunit;

public class DepartmentMasterTests
{
    const string Page = "Admin_DepartmentMaster";

    [Fact]
    public void ListsAddsEditsAndDeletesDepartments()
    {
        Site site = Site.LoggedIn();
        Assert.Contains(">Associate Professor</option>", site.Get("/Admin/DepartmentMaster.aspx"));
        // The code is sent with spaces around it but looked up as T3M, so it is trimmed. The & in
        // the name comes back as &amp;, and hod 2 sets the head shown in the list.
        Assert.Equal("", site.Call(Page, "saveDepartment", new { mode = "I", deptid = 0, deptCode = " T3M ", deptName = "T3 Mechanical R&D", designationid = 0, hod = 2 }));
        string id = Site.Sql("select DepartmentId from tblDepartments where DepartmentCode = 'T3M'").ToString();
        string list = (string)site.Call(Page, "AllDepartments", new { AllowEdit = true, AllowDelete = true });
        Assert.Contains("<tr align='left' name='2'><td style='display:none'>" + id + "</td><td>T3M</td><td align='left'>T3 Mechanical R&amp;D</td><td align='left'>S. Devi</td>", list);
        // With AllowDelete false the delete control is rendered but hidden.
        Assert.Contains("style='cursor:hand;display:none'", (string)site.Call(Page, "AllDepartments", new { AllowEdit = true, AllowDelete = false }));

        // The two arrays pair up by position: each department id goes with the label used for its
        // optgroup, which comes out encoded.
        string hods = (string)site.Call(Page, "LoadEmployees", new { arrdeptid = new[] { 1, 2 }, arrdeptname = new[] { "Computer Science & Engg", "Electronics" } });
        Assert.Contains("<optgroup label='Computer Science &amp; Engg'><option value='1'>R. Rao(Professor)</option>", hods);

        // hod 0 clears the head and leaves the head cell empty.
        Assert.Equal("", site.Call(Page, "saveDepartment", new { mode = "U", deptid = int.Parse(id), deptCode = "T3ME", deptName = "T3 Mechanical Engg", designationid = 0, hod = 0 }));
        Assert.Contains("<td>T3ME</td><td align='left'>T3 Mechanical Engg</td><td align='left'></td>", (string)site.Call(Page, "AllDepartments", new { AllowEdit = true, AllowDelete = true }));

        Assert.Equal("", site.Call(Page, "delDept", new { deptid = int.Parse(id) }));
        Assert.DoesNotContain("T3ME", (string)site.Call(Page, "AllDepartments", new { AllowEdit = true, AllowDelete = true }));
    }

    [Fact]
    public void DuplicateAndInUseDepartmentsAreRefused()
    {
        Site site = Site.LoggedIn();
        Assert.NotEqual("", site.Call(Page, "saveDepartment", new { mode = "I", deptid = 0, deptCode = "CSE", deptName = "T3 Other", designationid = 0, hod = 0 }));
        // Department 2 has branches or employees in the seeded data, so the delete is refused with
        // this message.
        Assert.Equal("The department has branches or employees", site.Call(Page, "delDept", new { deptid = 2 }));
    }

    [Fact]
    public void SavingOrDeletingWithoutASessionSaysSE()
    {
        Site site = Site.LoggedIn();
        site.DropSession();
        Assert.Equal("SE", site.Call(Page, "saveDepartment", new { mode = "I", deptid = 0, deptCode = "T3SE", deptName = "T3 No Session", designationid = 0, hod = 0 }));
        Assert.Equal("0", Site.Sql("select count(*) from tblDepartments where DepartmentCode = 'T3SE'").ToString());
        // The department is inserted directly, so the sessionless delete has a real row to leave
        // in place.
        string id = Site.Sql("insert into tblDepartments (DepartmentCode, DepartmentName) values ('T3NS', 'T3 Kept'); select last_insert_id()").ToString();
        Assert.Equal("SE", site.Call(Page, "delDept", new { deptid = int.Parse(id) }));
        Assert.Equal("1", Site.Sql("select count(*) from tblDepartments where DepartmentId = " + id).ToString());
    }
}
