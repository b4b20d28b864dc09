/*
 * Builds small .xlsx workbooks in memory, uploads them as the setcommitedfees page's file control
 * would, and then asks the page to import a named sheet. One test imports a committed-fee row and
 * then an advance-fee row, and reads tblStudentFees and tblAdvanceFees back as compact strings.
 * The other feeds invalid rows and checks that each error names its roll number and that no
 * success message appears. The upload must come first, because the import call receives only the
 * file name and sheet name.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text.RegularExpressions;
using Xunit;

// A one-sheet .xlsx of text cells, and its upload through a page's ctlFile as the page's script posts it.
public static class Workbook
{
    /// <summary>
    /// Writes three parts: the workbook, its relationships and one sheet. Each row becomes a row
    /// element and each value an inline-string cell. Values are escaped with
    /// SecurityElement.Escape, so characters such as &amp; and &lt; stay valid XML.
    /// </summary>
    public static byte[] Xlsx(string sheet, params string[][] rows)
    {
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create))
        {
            const string ns = "http://schemas.openxmlformats.org/", main = " xmlns=\"" + ns + "spreadsheetml/2006/main\"";
            var parts = new Dictionary<string, string> {
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns
                    + "officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook" + main + " xmlns:r=\"" + ns + "officeDocument/2006/relationships\"><sheets><sheet name=\"" + sheet + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/worksheets/sheet1.xml", "<worksheet" + main + "><sheetData>" + string.Concat(rows.Select(r => "<row>" + string.Concat(r.Select(c =>
                    "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(c) + "</t></is></c>")) + "</row>")) + "</sheetData></worksheet>" } };
            foreach (var p in parts)
                using (var w = new StreamWriter(zip.CreateEntry(p.Key).Open())) w.Write(p.Value);
        }
        // ToArray runs after the using block, so the archive has been disposed and has finished
        // writing into the stream.
        return ms.ToArray();
    }

    /// <summary>
    /// Fetches the page first and copies every hidden input into the multipart body, HTML-decoded
    /// as a browser would send it. It then adds the bytes under the name of the page's file input
    /// and posts back to the same page. Only a success status is asserted.
    /// </summary>
    public static void Upload(Site site, string page, string fileName, byte[] data)
    {
        string form = site.Get(page);
        var content = new MultipartFormDataContent();
        foreach (Match m in Regex.Matches(form, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            content.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
        content.Add(new ByteArrayContent(data), Regex.Match(form, "type=\"file\" name=\"([^\"]+)\"").Groups[1].Value, fileName);
        Assert.True(site.Http.PostAsync(page, content).Result.IsSuccessStatusCode);
    }
}

public class CommittedFeesTests
{
    static string Import(Site site, string method, params string[][] rows)
    {
        // The file name contains a semicolon, and the import below is given the same name, so the
        // two must agree.
        Workbook.Upload(site, "/Admin/setcommitedfees.aspx", "cf;2025.xlsx", Workbook.Xlsx("Fees", rows));
        return (string)site.Call("Admin_setcommitedfees", method, new { fileName = "cf;2025.xlsx", sheetName = "Fees" });
    }

    [Fact]
    public void ImportsCommittedFeesAndAdvancesFromTheUploadedWorkbook()
    {
        Site site = Site.LoggedIn();
        Site.Sql("insert into tblStudents (RollNo, StudentName, CourseId, BranchId, Batch, SeatTypeId) values ('T07CF001', 'X', 1, 1, 1996, 1)");
        Assert.Contains("Commited fees are imported successfully", Import(site, "ImportGovtReceipts",
            new[] { "rollno", "name", "year", "acadamicyear", "TuitionRAmount", "SpecialRAmount", "Tuition Fee", "Bus Fee" }, new[] { "T07CF001", "X", "2", "2025", "20000", "", "35000", "" }));
        string fees = "select group_concat(concat_ws(':', f.YearId, f.RevenueId, f.Amount, f.RAmount, ifnull(f.AcadamicYear, '-')) order by f.RevenueId) from tblStudentFees f "
            + "join tblStudents s on s.StudentId = f.StudentId where s.RollNo = 'T07CF001'";
        // The string reads YearId:RevenueId:Amount:RAmount:AcadamicYear, ordered by revenue id.
        // Tuition Fee landed as revenue 10 with 35000, and TuitionRAmount 20000 became its
        // RAmount. The empty Bus Fee cell added no row.
        Assert.Equal("2:10:35000:20000:2025", Site.Sql(fees));

        Assert.Contains("imported successfully", Import(site, "ImportGovtReceipts_WithAdvanceFee",
            new[] { "rollno", "name", "year", "Tuition Fee", "Bus Fee" }, new[] { "T07CF001", "X", "2", "30000", "-500" }));
        // After the advance import, the tuition amount is 30000 and its RAmount and academic year
        // are kept. The negative Bus Fee shows as a revenue 3 row with zero amounts and no
        // academic year.
        Assert.Equal("2:3:0:0:-,2:10:30000:20000:2025", Site.Sql(fees));
        // The 500 from the -500 Bus Fee cell is stored in tblAdvanceFees as a positive amount for
        // revenue 3.
        Assert.Equal(500.0, Site.Sql("select a.Amount from tblAdvanceFees a join tblStudents s on s.StudentId = a.StudentId where s.RollNo = 'T07CF001' and a.RevenueId = 3"));
    }

    [Fact]
    public void BadRowsAreReportedAndNothingIsImported()
    {
        Site site = Site.LoggedIn();
        // Each of the four rows breaks a different rule: an unknown roll number, year 9, a
        // non-numeric amount and a malformed academic year.
        string html = Import(site, "ImportGovtReceipts", new[] { "rollno", "name", "year", "acadamicyear", "TuitionRAmount", "SpecialRAmount", "Bus Fee" },
            new[] { "NOSUCH01", "x", "1", "2025", "", "", "100" }, new[] { "24CSE001", "x", "9", "2025", "", "", "100" },
            new[] { "24CSE002", "x", "1", "2025", "", "", "abc" }, new[] { "24ECE001", "x", "1", "20x5", "", "", "100" });
        Assert.Contains("Roll.No NOSUCH01 doesn't exist in database", html);
        Assert.Contains("Invalid year to Roll.No 24CSE001", html);
        Assert.Contains("Please enter valid amount to Roll.No 24CSE002, Bus Fee", html);
        Assert.Contains("Please set valid acadamic year to Roll.No 24ECE001", html);
        // The absence of the success text is the only check that this batch was not imported.
        Assert.DoesNotContain("successfully", html);
        // A header that names no fee type is rejected, and the error names that header.
        Assert.Contains("Fee type Hostel Fee doesn't exist", Import(site, "ImportGovtReceipts_WithAdvanceFee", new[] { "rollno", "name", "year", "Hostel Fee" }, new[] { "24CSE001", "x", "1", "1" }));
    }
}
