/*
 * Checks that the agents report page opens for a logged-in user and names itself.
 */
using Xunit;

public class AgentsTests
{
    [Fact]
    public void AgentsReportOpensFromTheMenu()
    {
        string page = Site.LoggedIn().Get("/Admin/rptagents.aspx");
        Assert.Contains("AGENTS", page);
        Assert.Contains("rptagents.aspx", page);
    }
}
