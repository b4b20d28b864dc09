/*
 * Unit tests of General's helpers. Day-first date strings become yyyy-MM-dd, and a year-first
 * string fails with FormatException. Encryption round-trips with the same key, differs by key and
 * yields valid Base64. ToProperCase trims and capitalises each word. The Indian time helper is 330
 * minutes ahead of UTC, within a tenth of a minute.
 */
using System;
using Xunit;

public class GeneralTests
{
    [Fact]
    public void DatePickerDatesBecomeDatabaseDates()
    {
        Assert.Equal("2026-03-09", General.DateConversion("09/03/2026"));
        Assert.Equal(new DateTime(2026, 3, 9), DateTime.Parse(General.DateConversion("9/3/2026")));
        Assert.Throws<FormatException>(() => General.DateConversion("2026/03/09"));
        Assert.Equal("09/03/2026", General.IndianDateFormat(new DateTime(2026, 3, 9)));
    }

    [Fact]
    public void EncryptionRoundTripsAndDependsOnTheKey()
    {
        string secret = General.EncryptFromBase64String("admin", "KEY_PH_2");
        Assert.Equal("admin", General.DecryptFromBase64String(secret, "KEY_PH_2"));
        Assert.NotEqual(secret, General.EncryptFromBase64String("admin", "KEY_PH_1"));
        // Throws unless the result is valid Base64, and that is the check.
        Convert.FromBase64String(secret);
    }

    [Fact]
    public void ProperCaseCapitalisesEachWord()
    {
        Assert.Equal("Management Quota", General.ToProperCase(" MANAGEMENT quota "));
    }

    [Fact]
    public void IndianTimeIsFiveAndAHalfHoursAheadOfUtc()
    {
        Assert.InRange((General.ConvertUTCTimeToIndianTime() - DateTime.UtcNow).TotalMinutes, 329.9, 330.1);
    }
}
