/*
 * Drives the period master Ajax methods through one sequence: read a course's years, check and
 * save periods for two years, read them back, overwrite one year and delete the other. Results
 * arrive as deserialized data sets, a dictionary whose Tables list holds dictionaries with Rows,
 * which Rows digs out. Each step relies on the database state the previous one left, so their
 * order matters.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class PeriodMasterTests
{
    const string Page = "PeriodMaster";

    /// <summary>
    /// Casts without checks, so a result of another shape throws InvalidCastException rather than
    /// failing an assertion.
    /// </summary>
    static ArrayList Rows(object dataSet, int table)
    {
        var tables = (ArrayList)((Dictionary<string, object>)dataSet)["Tables"];
        return (ArrayList)((Dictionary<string, object>)tables[table])["Rows"];
    }

    [Fact]
    public void SavesShowsAndDeletesTheYearsPeriods()
    {
        Site site = Site.LoggedIn();
        Assert.Contains("YearListOnClick()", site.Get("/Admin/periodmaster.aspx"));
        object years = site.Call(Page, "GetYears", new { CourseId = 2 });
        Assert.Equal("Master of Business Administration", ((Dictionary<string, object>)Rows(years, 0)[0])["BranchName"]);
        Assert.Equal(2, Rows(years, 1).Count);

        // Year lists are pipe separated with a trailing pipe; an empty answer means neither year 5
        // nor 6 has periods yet.
        Assert.Equal("", site.Call(Page, "PeriodsChecking", new { YearIds = "5|6|" }));
        Assert.Equal("", site.Call(Page, "SavePeriods", new { CourseId = 2, YearIds = "5|6|", StrFromTIme = "09:00|10:00|", StrToTime = "09:50|10:50|",
            StrPeriods = "1|2|", NoOfPeriods = 2, branchId = 3 }));
        var periods = Rows(site.Call(Page, "GetPeriods", new { yearId = 6, branchId = 3 }), 0);
        Assert.Equal(2, periods.Count);
        var second = (Dictionary<string, object>)periods[1];
        Assert.Equal("10:00", second["StartTime"]);
        Assert.Equal(2, second["NoOfPeriods"]);
        Assert.Equal("Periods are already set for I Year MBA, II Year MBA", site.Call(Page, "PeriodsChecking", new { YearIds = "5|6|" }));

        // Saving year 6 again with one period replaces its two earlier rows, while year 5 keeps
        // its two.
        Assert.Equal("", site.Call(Page, "SavePeriods", new { CourseId = 2, YearIds = "6|", StrFromTIme = "11:00|", StrToTime = "11:50|",
            StrPeriods = "1|", NoOfPeriods = 1, branchId = 3 }));
        Assert.Single(Rows(site.Call(Page, "GetPeriods", new { yearId = 6, branchId = 3 }), 0));
        Assert.Equal(2, Rows(site.Call(Page, "GetPeriods", new { yearId = 5, branchId = 3 }), 0).Count);

        Assert.Equal("", site.Call(Page, "DeleteYearPeriods", new { courseId = 2, yearId = 5, branchId = 3 }));
        Assert.Empty(Rows(site.Call(Page, "GetPeriods", new { yearId = 5, branchId = 3 }), 0));
        Assert.Equal("Periods are already set for II Year MBA", site.Call(Page, "PeriodsChecking", new { YearIds = "5|6|" }));
    }
}
