/*
 * Exercises the college details page. Saving twice must leave one row in tblCollegeDetails, with
 * the second save overwriting the first. GetCollegeDetails renders the stored values as table
 * cells, or, when there is no row, a link to enter them.
 */
using Xunit;

public class CollegeDetailsTests
{
    const string Page = "Admin_collegedetails";

    [Fact]
    public void SetsAndEditsTheCollegeDetails()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("_onBodyLoad()", site.Get("/Admin/collegedetails.aspx"));
        // The lowercase name comes back upper-cased below, and AffiliatedTo and univPlace are
        // shown together in one cell.
        Assert.Equal("", site.Call(Page, "SaveCollegeDetails", new { CollegeName = "t3 college of engineering", Address = "Main Road, Guntur", ContactNo = "0863-222", Website = "t3.example",
            Email = "office@t3.example", AffiliatedTo = "JNTU", Code = "T3C", ShortName = "T3CE", approvedBy = "AICTE", univPlace = "Kakinada", subheading = "Autonomous" }));
        string details = (string)site.Call(Page, "GetCollegeDetails", new { AllowNew = true, AllowEdit = true });
        Assert.Contains("<td id='tdName' align='left'>T3 COLLEGE OF ENGINEERING</td>", details);
        Assert.Contains("<td id='tdAffiliate' align='left'><span>JNTU</span>&nbsp;<span>Kakinada</span></td>", details);
        Assert.Contains("<td id='tdubheading' align='left'>Autonomous</td>", details);

        Assert.Equal("", site.Call(Page, "SaveCollegeDetails", new { CollegeName = "T3 Institute", Address = "", ContactNo = "", Website = "",
            Email = "", AffiliatedTo = "", Code = "T3I", ShortName = "", approvedBy = "", univPlace = "", subheading = "" }));
        // A count of 1 after the second save shows that it updated the existing row rather than
        // adding another.
        Assert.Equal("1", Site.Sql("select count(*) from tblCollegeDetails").ToString());
        Assert.Contains("<td id='tdCode' align='left'>T3I</td>", (string)site.Call(Page, "GetCollegeDetails", new { AllowNew = true, AllowEdit = true }));
    }

    [Fact]
    public void WithoutDetailsOffersTheLinkToSetThem()
    {
        Site site = Site.LoggedIn();
        // Deleting every row forces GetCollegeDetails into its empty case.
        Site.Sql("delete from tblCollegeDetails");
        Assert.Contains("onclick='OnNewClick()'>here</a> to set college details", (string)site.Call(Page, "GetCollegeDetails", new { AllowNew = true, AllowEdit = true }));
    }
}
