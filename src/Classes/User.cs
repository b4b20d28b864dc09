using System;

/// <summary>
/// The logged-in user (from the session) and the areas the user may manage.
/// </summary>
public class User
{
    public string UserCode { get; private set; }
    public ScopeAssigning ScopeAssigning { get; private set; }

    public User(string userCode, int levelId)
    {
        UserCode = userCode;
        ScopeAssigning = new ScopeAssigning(userCode, levelId);
    }
}

public class ScopeAssigning
{
    readonly string userCode;
    string descendants;

    public ScopeAssigning(string userCode, int levelId)
    {
        this.userCode = userCode;
        IsGlobalSuperAdminScope = levelId == 1;
    }

    // The administrators' level sees every area.
    public bool IsGlobalSuperAdminScope { get; private set; }

    // The user's scope assignments and every one under them, "0" when there is none.
    public string CommaDelimIDListOfAllDescendants
    {
        get
        {
            if (descendants == null)
                descendants = Convert.ToString(DataLibrary.GetValue("with recursive s as (select track_user_scope_assignment_uid uid from dbo.track_user_scope_assignment "
                    + "where usercode = @user union select t.track_user_scope_assignment_uid from dbo.track_user_scope_assignment t join s on t.parent_uid = s.uid) "
                    + "select ifnull(group_concat(uid order by uid), '0') from s", "@user", userCode ?? ""));
            return descendants;
        }
    }
}
