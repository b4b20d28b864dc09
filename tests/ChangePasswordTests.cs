/*
 * Checks the change-password page method. A correct old password changes the password and ends the
 * session. A wrong one leaves the stored password as it was. A call after the session is dropped
 * returns "SE". Each test makes its own user through NewUser, so tests never share a password.
 */
using System.Collections.Generic;
using Xunit;

public class ChangePasswordTests
{
    const string Page = "Admin_changepassword";

    /// <summary>
    /// Deletes and then reinserts the user, so a rerun starts from the password old1, stored in the
    /// form General.EncryptFromBase64String produces. It returns a session logged in as that user.
    /// </summary>
    static Site NewUser(string code)
    {
        Site.Sql("delete from tblUsers where UserCode = '" + code + "'; insert into tblUsers values ('" + code + "', '"
            + General.EncryptFromBase64String("old1", "KEY_PH_2") + "', 2)");
        return Site.LoggedIn(code, "old1");
    }

    [Fact]
    public void ChangesPasswordSignsOutAndTakesTheNewOne()
    {
        Site site = NewUser("cp_user1");
        Assert.Contains("OnChangePasswordClick", site.Get("/Admin/changepassword.aspx"));
        Assert.Equal("", site.Call(Page, "ChangePassword", new { OldPassword = "old1", NewPassword = "new2", CType = "" }));
        // After the change the page shows the login field again, so the session has ended. The
        // fresh Site below shows that the old password no longer logs in.
        Assert.Contains("txtPassword", site.Get("/Admin/changepassword.aspx"));
        Assert.Contains("txtPassword", new Site().Post("/Login.aspx", "/Login.aspx", new Dictionary<string, string> {
            { "txtUserCode", "cp_user1" }, { "txtPassword", "old1" }, { "btnLogin", "Login" } }));
        Site.LoggedIn("cp_user1", "new2");
    }

    [Fact]
    public void WrongOldPasswordIsRefused()
    {
        Site site = NewUser("cp_user2");
        Assert.Equal("Old password is wrong", site.Call(Page, "ChangePassword", new { OldPassword = "nope", NewPassword = "new2", CType = "E" }));
        Site.LoggedIn("cp_user2", "old1");
    }

    [Fact]
    public void SignedInWithoutSessionGetsSE()
    {
        NewUser("cp_user3");
        Site site = Site.LoggedIn("cp_user3", "old1");
        site.DropSession();
        Assert.Equal("SE", site.Call(Page, "ChangePassword", new { OldPassword = "old1", NewPassword = "x", CType = "E" }));
    }
}
