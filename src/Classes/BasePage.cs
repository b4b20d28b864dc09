using System;

/// <summary>
/// A page that knows the logged-in user from the session (UserCode, LevelId).
/// </summary>
public class BasePage : System.Web.UI.Page
{
    User user;

    public new User User
    {
        get
        {
            if (user == null)
                user = new User(Convert.ToString(Session["UserCode"]), Convert.ToInt32(Session["LevelId"]));
            return user;
        }
    }
}
