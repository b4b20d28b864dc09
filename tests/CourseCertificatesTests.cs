/*
 * Drives the course certificate pages by posting their WebForms fields directly. It creates a
 * certificate on the new page, edits it by CertUID, previews it with its criteria and deletes it
 * from the grid. Database checks pass "dbo" as the second argument to Site.Sql. The third test
 * assigns a certificate to a child scope of a user's area, then checks that this user sees only
 * that certificate and cannot delete one outside the area.
 */
using System.Collections.Generic;
using Xunit;

public class CourseCertificatesTests
{
    const string Grid = "/Admin/coursecertificates.aspx";

    /// <summary>
    /// Builds the posted name of a server control inside the CapPlaceHolder content placeholder,
    /// which is how WebForms names controls within a master page.
    /// </summary>
    static string Field(string name)
    {
        return "ctl00$CapPlaceHolder$" + name;
    }

    [Fact]
    public void AddsEditsPreviewsAndDeletesACertificate()
    {
        Site site = Site.LoggedIn();
        string grid = site.Get(Grid);
        Assert.Contains(">Python Programming</a>", grid);
        Assert.Contains("Computer Science", grid);

        site.Post("/Admin/new_coursecertificate.aspx", "/Admin/new_coursecertificate.aspx", new Dictionary<string, string>
            { { Field("txtCourseCert"), "cc Robotics" }, { Field("txtLocation"), "cc Lab" }, { Field("btnSave"), "Save" } });
        string id = Site.Sql("select CertUID from certificates where CourseCert = 'cc Robotics'", "dbo").ToString();
        // The criterion is inserted straight into the table so the preview can be checked for it.
        Site.Sql("insert into certificate_criteria (certuid, criteria) values (" + id + ", 'cc build a robot')", "dbo");
        grid = site.Get(Grid);
        Assert.Contains("href=\"new_coursecertificate.aspx?CertUID=" + id + "\">cc Robotics</a>", grid);
        // &#39; is the HTML-encoded quote that ends the preview link inside the grid's markup.
        Assert.Contains("preview.aspx?thisCertUID=" + id + "&#39;", grid);

        string edit = "/Admin/new_coursecertificate.aspx?CertUID=" + id;
        Assert.Contains("value=\"cc Lab\"", site.Get(edit));
        site.Post(edit, edit, new Dictionary<string, string> { { Field("txtCourseCert"), "cc Robotics II" }, { Field("txtLocation"), "cc Hall" }, { Field("btnSave"), "Save" } });
        string preview = site.Get("/Admin/preview.aspx?thisCertUID=" + id);
        Assert.Contains("cc Robotics II", preview);
        Assert.Contains("Location: cc Hall", preview);
        Assert.Contains("<li>cc build a robot</li>", preview);

        // The grid writes the delete link with &amp;, so it is decoded before being posted as a
        // URL.
        string delete = "coursecertificates.aspx?function=delete&amp;CertUID=" + id;
        Assert.Contains(delete, site.Get(Grid));
        string after = site.Post("/Admin/" + delete.Replace("&amp;", "&"), Grid, new Dictionary<string, string>());
        Assert.DoesNotContain("cc Robotics", after);
        // Deleting the certificate also removed its criteria rows.
        Assert.Equal(0L, Site.Sql("select count(*) from certificate_criteria where certuid = " + id, "dbo"));
    }

    [Fact]
    public void CertificateWithoutANameIsRefused()
    {
        string page = Site.LoggedIn().Post("/Admin/new_coursecertificate.aspx", "/Admin/new_coursecertificate.aspx", new Dictionary<string, string>
            { { Field("txtCourseCert"), " " }, { Field("txtLocation"), "cc nowhere" }, { Field("btnSave"), "Save" } });
        Assert.Contains("Enter the certificate name", page);
        // A name of only a space is treated as empty, and no row is stored.
        Assert.Equal(0L, Site.Sql("select count(*) from certificates where location = 'cc nowhere'", "dbo"));
    }

    [Fact]
    public void OtherUsersSeeAndDeleteOnlyTheirAreasCertificates()
    {
        Site.Sql("insert into tblUsers (UserCode, Password, LevelId) values ('ccclerk', '" + General.EncryptFromBase64String("clerk", "KEY_PH_2") + "', 2)");
        // area is the clerk's own scope and lab is a child of it with no user. The certificate
        // below is assigned only to the lab.
        object area = Site.Sql("insert into track_user_scope_assignment (parent_uid, usercode, scope_name) values (null, 'ccclerk', 'cc Area'); select last_insert_id()", "dbo");
        object lab = Site.Sql("insert into track_user_scope_assignment (parent_uid, scope_name) values (" + area + ", 'cc Area Lab'); select last_insert_id()", "dbo");
        object cert = Site.Sql("insert into certificates (CourseCert, location) values ('cc Lab Safety', 'cc'); select last_insert_id()", "dbo");
        Site.Sql("insert into certificate_scope_assignment values (" + cert + ", " + lab + ")", "dbo");

        Site clerk = Site.LoggedIn("ccclerk", "clerk");
        string grid = clerk.Get(Grid);
        Assert.Contains(">cc Lab Safety</a>", grid);
        Assert.DoesNotContain("Python Programming", grid);
        // The clerk's grid shows no Area text, while the admin grid at the end does show an Area
        // cell.
        Assert.DoesNotContain("Area", grid);
        object python = Site.Sql("select CertUID from certificates where CourseCert = 'Python Programming'", "dbo");
        // The clerk's delete of a certificate outside the area has no effect, and the row still
        // counts 1.
        clerk.Post("/Admin/coursecertificates.aspx?function=delete&CertUID=" + python, Grid, new Dictionary<string, string>());
        Assert.Equal(1L, Site.Sql("select count(*) from certificates where CertUID = " + python, "dbo"));
        Assert.Contains("<td>Area</td>", Site.LoggedIn().Get(Grid));
    }
}
