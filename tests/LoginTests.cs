/*
 * Checks that a wrong password is refused and that admin pages and Ajax handlers lead a client
 * with no login back to the login form.
 */
using System.Collections.Generic;
using Xunit;

public class LoginTests
{
    [Fact]
    public void WrongPasswordDoesNotLogIn()
    {
        Site site = new Site();
        string page = site.Post("/Login.aspx", "/Login.aspx", new Dictionary<string, string> { { "txtUserCode", "admin" }, { "txtPassword", "wrong" }, { "btnLogin", "Login" } });
        Assert.Contains("Invalid user code or password", page);
        Assert.Contains("txtPassword", site.Get("/Admin/SeatTypes.aspx"));
    }

    [Fact]
    public void AjaxNeedsALogin()
    {
        var res = new Site().Http.PostAsync("/ajax/Admin_SeatTypes.ashx?_method=GetSeatTypes", null).Result;
        // The handler follows redirects, so the final request URI names the login page instead of
        // the handler.
        Assert.Contains("Login.aspx", res.RequestMessage.RequestUri.ToString());
    }
}
