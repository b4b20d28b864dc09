/*
 * Seeds one student and three fee types for course 2, batch 1995. It then checks the fee listing
 * HTML and that applying the ticked fees writes the expected row to the student's fees. A batch
 * and year with no fee types should get a message instead.
 */
using Xunit;

public class ApplyStudentFeesTests
{
    const string Page = "Admin_applystudentfees";

    [Fact]
    public void AppliesTheTickedFeesToTheBatchsStudents()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("_onBodyLoad()", site.Get("/Admin/applystudentfees.aspx"));
        Site.Sql("insert into tblStudents (RollNo, StudentName, CourseId, BranchId, Batch, SeatTypeId) values ('T06AF001', 'X', 2, 3, 1995, 2)");
        Site.Sql("insert into tblFeeTypes (CourseId, Batch, YearId, SeatTypeId, RevenueId, AdmissionType, Amount, RAmount) values "
            + "(2, 1995, 0, 0, 10, 'D', 40000, 1000), (2, 1995, 6, 0, 7, 'L', 3000, 0), (2, 1995, 6, 1, 3, 'A', 2000, 0)");
        Site.Sql("insert into tblFeeDueDates (CourseId, YearId, FeeTypeId, DueDate) values (2, 6, 10, '2025-07-31')");
        // The other two ids are taken as tuition + 1 and + 2, relying on the single insert giving
        // consecutive auto-increment ids.
        int tuition = int.Parse(Site.Sql("select FeeTypeId from tblFeeTypes where Batch = 1995 and RevenueId = 10").ToString());

        string html = (string)site.Call(Page, "ShowFees", new { courseId = 2, batch = 1995, yearId = 6 });
        // Tuition, stored with YearId 0 and SeatTypeId 0, is still listed for year 6 and shown as
        // all seat types.
        Assert.Contains("<td>Tuition Fee</td><td>All SEAT TYPES</td><td>Direct</td><td><input type='text' value='31/07/2025'", html);
        Assert.Contains("<td>Bus Fee</td><td>Convener</td><td>All</td><td><input type='text' value='-'", html);

        object[] ids = { tuition, tuition + 1, tuition + 2 };
        Assert.Equal("", site.Call(Page, "ApplyFees", new { courseId = 2, batch = 1995, yearId = 6, arrfeeTypeId = ids, arrdueDates = new[] { "31/07/2025", "-", "-" }, acadamicyear = 2025 }));
        // group_concat returning one entry means exactly one fee row results: revenue 10 with its
        // amounts, the due date as ISO and the academic year. The other two ticked fees add
        // nothing for this seat-type-2 student.
        Assert.Equal("10:40000:1000:2025-07-31:2025", Site.Sql("select group_concat(concat_ws(':', f.RevenueId, f.Amount, f.RAmount, f.DueDate, f.AcadamicYear)) "
            + "from tblStudentFees f join tblStudents s on s.StudentId = f.StudentId where s.RollNo = 'T06AF001' and f.YearId = 6"));
    }

    [Fact]
    public void YearWithoutFeesSaysSo()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("No fees have been set", (string)site.Call(Page, "ShowFees", new { courseId = 2, batch = 1990, yearId = 5 }));
    }
}
