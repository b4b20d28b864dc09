/*
 * Static helpers for Indian dates, title case, DES text encryption with Base64, and report head
 * and button markup. The college fields are shared by every request. Global sets them at
 * application start, and ReportHead reads the college name from them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Helpers shared by the screens: dates, text, the college's details for report heads.
/// </summary>
public partial class General
{
    /// <summary>
    /// Empty until Application_Start copies the saved college details; they stay empty when no
    /// details are saved.
    /// </summary>
    public static string CollegeName = string.Empty;
    public static string CollegeAddress = string.Empty;
    public static string CollegeShortName = string.Empty;
    public static string AffiliatedTo = string.Empty;
    public static string ApprovedBy = string.Empty;
    public static string UniversityPlace = string.Empty;

    /// <summary>
    /// Adds a fixed 5.5 hours to UTC. The result keeps DateTimeKind.Utc, so converting it with
    /// ToLocalTime or ToUniversalTime would shift it again.
    /// </summary>
    public static DateTime ConvertUTCTimeToIndianTime()
    {
        return DateTime.UtcNow.AddHours(5.5);
    }

    // dd/MM/yyyy from the date pickers to yyyy-MM-dd, which the database and DateTime.Parse take.
    public static string DateConversion(string date)
    {
        // Accepts padded or single-digit day and month, such as 05/03 or 5/3 with a four-digit
        // year. Any other format throws FormatException, and null throws on Trim.
        return DateTime.ParseExact(date.Trim(), new[] { "dd/MM/yyyy", "d/M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None).ToString("yyyy-MM-dd");
    }

    public static string IndianDateFormat(DateTime date)
    {
        return date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
    }

    public static string ToProperCase(string text)
    {
        // Lower-cases first because ToTitleCase leaves all-capital words unchanged; for example,
        // 'COMPUTER science' becomes 'Computer Science'.
        return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text.Trim().ToLower());
    }

    /// <summary>
    /// The key's ASCII bytes serve as both the DES key and the IV, so the key must be 8 characters
    /// or the call throws. DecryptFromBase64String needs the same key.
    /// </summary>
    public static string EncryptFromBase64String(string text, string key)
    {
        using (DES des = DES.Create())
        using (ICryptoTransform enc = des.CreateEncryptor(Encoding.ASCII.GetBytes(key), Encoding.ASCII.GetBytes(key)))
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
        }
    }

    /// <summary>
    /// Reverses the method above: Base64 to bytes, DES with the key as key and IV, then UTF-8 text.
    /// Text that is not Base64 throws FormatException.
    /// </summary>
    public static string DecryptFromBase64String(string text, string key)
    {
        using (DES des = DES.Create())
        using (ICryptoTransform dec = des.CreateDecryptor(Encoding.ASCII.GetBytes(key), Encoding.ASCII.GetBytes(key)))
        {
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
        }
    }

    public static string ReportHead(string title)
    {
        // The college name is encoded, but title is written as markup exactly as given.
        return "<table width='100%' class='reportHead'><tr><td align='center' class='reportCollege'>" + System.Web.HttpUtility.HtmlEncode(CollegeName)
            + "</td></tr><tr><td align='center' class='reportTitle'>" + title + "</td></tr></table>";
    }

    // Print and close buttons under a report; closeScript runs on close.
    public static string AppendUtilityButtons(bool showPrint, string closeScript)
    {
        // closeScript sits inside a double-quoted onclick attribute unchanged, so any quotes
        // within it must be single quotes. The Print button appears only when showPrint is true.
        return "<div class='utilityButtons'>" + (showPrint ? "<input type='button' class='buttonStyle' value='Print' onclick='window.print()' />&nbsp;" : "")
            + "<input type='button' class='buttonStyle' value='Close' onclick=\"" + closeScript + "\" /></div>";
    }
}
