/*
 * Reads the id from the query string, where a missing or non-numeric value reads as 0. It loads
 * the certificate data set and writes table 0 and table 1 as HTML into one literal. Every database
 * value is HTML-encoded first. An id with no row gets a message instead.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

// Shows the certificate in ?thisCertUID=: its name, location and criteria.
public class Admin_preview : System.Web.UI.Page
{
    protected Literal litCertificate;

    protected void Page_Load(object sender, EventArgs e)
    {
        long id;
        long.TryParse(Request.QueryString["thisCertUID"], out id);
        DataSet ds = CertificateBLL.GetCertificate(id);
        if (ds.Tables[0].Rows.Count == 0)
        {
            litCertificate.Text = "<span class='style24'>No such certificate</span>";
            return;
        }
        DataRow cert = ds.Tables[0].Rows[0];
        StringBuilder sb = new StringBuilder("<div class='reportHead'><div class='reportCollege'>" + HttpUtility.HtmlEncode(cert["CourseCert"].ToString())
            + "</div><div>Location: " + HttpUtility.HtmlEncode(cert["location"].ToString()) + "</div></div><div class='reportTitle'>Criteria</div><ul>");
        // Criteria appear in the order GetCertificate returns them, by criteria_uid. With no
        // criteria, the list is empty.
        foreach (DataRow dr in ds.Tables[1].Rows)
            sb.Append("<li>" + HttpUtility.HtmlEncode(dr["criteria"].ToString()) + "</li>");
        litCertificate.Text = sb.Append("</ul>").ToString();
    }
}
