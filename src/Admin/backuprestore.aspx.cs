/*
 * Lets an administrator back up and restore the database and the library data through AJAX calls
 * from the page. On first load, Page_Load suggests a backup location from the stored settings and
 * empties the server's backup folder. DBBackUp then writes a new dated file into that folder and
 * returns a link for downloading it. DeleteBackupFile removes a named file from the same folder,
 * and DBRestore passes a file path to the data layer.
 */
using System;
using System.IO;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ajax;
using NsCAPDAL;

public class Admin_backuprestore : System.Web.UI.Page
{
    protected Label lblerror;
    protected HtmlInputText txtLocation;
    /// <summary>
    /// Holds the btype query-string value so that it is carried on the rendered page.
    /// </summary>
    protected HiddenField hdnType;
    private CAPAdminDAL objAdmin;

    #region PageEvents

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Admin_backuprestore));
        if (!IsPostBack)
        {
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }
            if (Request.QueryString["btype"] != null)
            {
                hdnType.Value = Request.QueryString["btype"];
            }
            try
            {
                objAdmin = new CAPAdminDAL();
                string strSettings = objAdmin.GetSettings();
                // The suggested location is the fifth pipe-separated field of the settings string,
                // followed by ecap_db and a ddMMyyyy stamp. A settings string with fewer than five
                // fields throws, and the catch below shows the error.
                txtLocation.Value = strSettings.Split('|')[4] + "\\ecap_db" + General.ConvertUTCTimeToIndianTime().ToString("ddMMyyyy");
                // Each first visit to the page empties the backup folder, so files from earlier
                // backups are gone before a new one is made.
                string[] res = Directory.GetFiles(Server.MapPath("..//backup"));
                foreach (string s in res)
                {
                    File.Delete(s);
                }
            }
            catch (Exception ex)
            {
                lblerror.Text = ex.Message;
            }
        }
    }
    #endregion

    #region PublicMethods
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string[] DBBackUp(string StrPath, string BackType)
    {
        string backupDate = General.ConvertUTCTimeToIndianTime().ToString("ddMMyyyy");
        // The target is always built inside the server's backup folder, for example
        // ...\backup\ecapdb_ddMMyyyy. Forward slashes become backslashes so that the search for
        // the last separator works.
        StrPath = Server.MapPath("..\\backup") + "\\ecapdb_" + backupDate;
        StrPath = StrPath.Replace("/", "\\");
        int i = StrPath.LastIndexOf("\\");
        // Index 0 holds an error message (empty on success), index 1 the relative download URL and
        // index 2 the bare file name.
        string[] retval = new string[3];
        retval[0] = string.Empty;
        retval[1] = string.Empty;
        retval[2] = string.Empty;
        if (i >= 0)
        {
            string StrFolPath = StrPath.Substring(0, i);
            if (System.IO.Directory.Exists(StrFolPath))
            {
                string dbName = string.Empty;
                objAdmin = new CAPAdminDAL();
                if (BackType == "E")
                {
                    StrPath = StrPath + ".bak";
                    dbName = string.Empty;
                    // dbName is passed by reference, so the returned names use whatever value
                    // DatabaseBackUp leaves in it.
                    retval[0] = objAdmin.DatabaseBackUp(StrPath, ref dbName);
                }
                else if (BackType == "L")
                {
                    StrPath = StrPath.Substring(0, i + 1) + "CollegeDB_" + backupDate + ".tar";
                    retval[0] = objAdmin.LibraryDataBackUp(StrPath);
                    dbName = "CollegeDB";
                }
                // The download fields are filled only when the data layer returns an empty
                // message. Any other BackType runs no backup and still gets a .tar name here.
                if (retval[0] == string.Empty)
                {
                    retval[1] = "../backup/" + dbName + "_" + backupDate + (BackType == "E" ? ".bak" : ".tar");
                    retval[2] = dbName + "_" + backupDate + (BackType == "E" ? ".bak" : ".tar");
                }
            }
            else
            {
                retval[0] = "Location doesn't exist !";
            }

        }
        else
        {
            retval[0] = "Enter file name with full path";
        }
        return retval;
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string DeleteBackupFile(string filename)
    {
        string err = string.Empty;
        try
        {
            // Path.GetFileName drops any directory part, so only a file directly inside the backup
            // folder is targeted. A missing file also returns an empty string.
            string f = Server.MapPath("..//backup") + "\\" + Path.GetFileName(filename);
            if (File.Exists(f))
            {
                File.Delete(f);
            }
        }
        catch (Exception ex)
        {
            err = ex.Message;
        }
        return err;
    }

    // AJAX method to restore the database
    [AjaxMethod()]
    public string DBRestore(string FilePath, string RestoreType)
    {
        // "E" restores the database; every other RestoreType goes to the library restore. The data
        // layer's message is returned unchanged.
        objAdmin = new CAPAdminDAL();
        if (RestoreType == "E")
        {
            return objAdmin.RestoreDatabase(FilePath);
        }

        return objAdmin.LibraryDataRestore(FilePath);
    }
    #endregion
}
