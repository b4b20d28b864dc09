using System.Data;
using System.Web;

/// <summary>
/// Course certificates (database dbo): their areas, one certificate, saving name and location.
/// </summary>
public static class CertificateBLL
{
    // The names of the areas the certificate is assigned to, for the grid.
    public static string GetScopesForCertificate(long certUID)
    {
        return HttpUtility.HtmlEncode(System.Convert.ToString(DataLibrary.GetValue("select group_concat(t.scope_name order by t.scope_name separator ', ') "
            + "from dbo.certificate_scope_assignment a join dbo.track_user_scope_assignment t on t.track_user_scope_assignment_uid = a.track_user_scope_assignment_uid "
            + "where a.certuid = @cert", "@cert", certUID)));
    }

    // Table 0 the certificate (CertUID, CourseCert, location), table 1 its criteria.
    public static DataSet GetCertificate(long certUID)
    {
        return DataLibrary.GetDataSet("select CertUID, CourseCert, location from dbo.certificates where CertUID = @cert; "
            + "select criteria from dbo.certificate_criteria where certuid = @cert order by criteria_uid", "@cert", certUID);
    }

    // certUID 0: a new certificate. "" on success, the error text otherwise.
    public static string SaveCertificate(long certUID, string name, string location)
    {
        if (name.Trim() == "")
            return "Enter the certificate name";
        if (certUID == 0)
            return DataLibrary.Execute("insert into dbo.certificates (CourseCert, location) values (@name, @loc)", "@name", name.Trim(), "@loc", location.Trim());
        return DataLibrary.Execute("update dbo.certificates set CourseCert = @name, location = @loc where CertUID = @cert",
            "@name", name.Trim(), "@loc", location.Trim(), "@cert", certUID);
    }
}
