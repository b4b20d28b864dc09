/*
 * Serves an admin page for user levels and the permissions each level has on each screen.
 * Page_Load fills the module drop-down on first load and hooks up client script, and that script
 * then calls the [AjaxMethod] methods. GetUserLevels returns the level picker markup. GetScreens
 * returns a grid of permission checkboxes for one module and level. InsertLevelPermissions takes
 * the grid's values back as pipe-separated strings and saves them, while InsertUserLevel and
 * DeleteUserLevel pass single changes straight to CAPAdminDAL. Each Ajax method assigns a new
 * CAPAdminDAL to dal before using it, so none depends on state left by Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using System.Data.SqlClient;
using Ajax;
using CAP.Classes;
using System.Text;

public partial class UserLevels : System.Web.UI.Page
{
    /// <summary>
    /// Shows the exception message when loading the modules fails.
    /// </summary>
    protected Label lblError;
    /// <summary>
    /// Module picker whose item values are module ids, with -1 for the placeholder entry.
    /// </summary>
    protected DropDownList ddlModule;
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, so client script can always call the
        // methods marked [AjaxMethod].
        Utility.RegisterTypeForAjax(typeof(UserLevels));
       
        //get all modules from database
        
        if (!IsPostBack)
        {
            try
            {
                // GetModules supplies the drop-down rows, and each row needs modulename and
                // moduleid columns.
                CAPAdminDAL dalObj = new CAPAdminDAL();
                DataTable dt = dalObj.GetModules();
                // The detailed list from GetAllModulesWithDetails(0) is kept in session under the
                // key "dt".
                Session["dt"] = dal.GetAllModulesWithDetails(0);

                // The placeholder with value -1 leaves no module chosen until the user picks one.
                ddlModule.Items.Add(new ListItem("Select", "-1"));
                foreach (DataRow dr in dt.Rows)
                {
                    ddlModule.Items.Add(new ListItem(dr["modulename"].ToString(), dr["moduleid"].ToString()));
                }

                // Assigning Onchange Event to Ddlmodules
                ddlModule.Attributes.Add("onchange", "FillScreens()");


                // The body element lives on the master page. If no MasterBody control is found,
                // the next line throws and the catch below shows the message.
                HtmlGenericControl BodyTag = (HtmlGenericControl)Master.FindControl("MasterBody");

                BodyTag.Attributes.Add("onload", "InitializeControls()");
            }
            catch (Exception ex)
            {
                // Any failure while loading the modules is shown in the label instead of breaking
                // the page.
                lblError.Text = ex.Message;
            }
        }
    }

    //given a moduleId, returns the screens in that particular module
    [AjaxMethod]
    public string GetScreens(int ModuleId, int LevelId)
    {
        // The DAL returns a DataSet whose first table lists the module's screens and whose second
        // table holds this level's saved permissions for each screen.
        dal = new CAPAdminDAL();

        StringBuilder scrlist = new StringBuilder();
        
         DataSet ds = dal.GetPermissionsByModuleAndLevel(ModuleId, LevelId);
        DataTable dtScreens = ds.Tables[0];
        DataTable dtPermissions = ds.Tables[1];
        int iScrCount = dtScreens.Rows.Count;
               

        if (iScrCount > 0)
        {
            foreach (DataRow dr in dtScreens.Rows)
            {
                // Screen and parent names are stored Base64-encrypted, and after decrypting only
                // the text before the first '~' is kept.
                string[] sParentSplit = General.DecryptFromBase64String(dr["parentscreen"].ToString(), "XXXXXXXX").Split('~');
                string parScreen = sParentSplit[0]; 
                string[] sScreenNameSplit = General.DecryptFromBase64String(dr["screenname"].ToString(), "XXXXXXXX").Split('~');
                // The parent and screen names are joined into one display name. For example,
                // parent "Reports" and screen "Daily" give "Reports-Daily", and an empty parent
                // part leaves just "Daily".
                dr["Screenname"] = parScreen + (parScreen != string.Empty ? "-" : string.Empty) + sScreenNameSplit[0];
            }
            dtScreens.AcceptChanges();
            // Rows are sorted by the combined display name, so the grid order, and the i used in
            // checkbox ids below, follow that name and not the DAL's order.
            DataRow[] drScreens = dtScreens.Select(string.Empty, "screenname");
            // These flags are reset for every row in the loop below.
            bool blnScrRead = false;
            bool blnScrNew = false;
            bool blnScrEdit = false;
            bool blnScrDelete = false;
            bool blnScrPrint = false;
            bool blnScrAllowAll = false;
            bool blnShowAllDataAll = false;
            scrlist.Append("<div style='float:left' class='style24'>Note:&nbsp; Data Permission=>&nbsp;To show all departments data</div>");
            // The grid has nine columns: number, name, Read, New, Edit, Delete, Print, Data and
            // All. The values 2 to 7 passed to OnClickHeaderCheckBox are those column positions,
            // counted from zero.
            scrlist.Append("<table style='width:98%;' cellspacing='0' cellpadding='2' class='popupTable' id='tblScreens' >");
            scrlist.Append("<tr class='gvHeaderStyle'>");
            scrlist.Append("<td>Sl.No</td>");
            scrlist.Append("<td align='left'>Screen Name</td>");
            scrlist.Append("<td align='center'>Read<br/><input type='checkbox' id='chkHR' onclick=\"OnClickHeaderCheckBox('tblScreens',2,this)\" /></td>");
            scrlist.Append("<td align='center'>New<br/><input type='checkbox' id='chkHN' onclick=\"OnClickHeaderCheckBox('tblScreens',3,this)\" /></td>");
            scrlist.Append("<td align='center'>Edit<br/><input type='checkbox' id='chkHE' onclick=\"OnClickHeaderCheckBox('tblScreens',4,this)\" /></td>");
            scrlist.Append("<td align='center'>Delete<br/><input type='checkbox' id='chkHD' onclick=\"OnClickHeaderCheckBox('tblScreens',5,this)\" /></td>");
            scrlist.Append("<td align='center'>Print</br><input type='checkbox' id='chkHP' onclick=\"OnClickHeaderCheckBox('tblScreens',6,this)\" /></td>");
            scrlist.Append("<td align='center'>Data</br><input type='checkbox' id='chkHS' onclick=\"OnClickHeaderCheckBox('tblScreens',7,this)\" /></td>");
            scrlist.Append("<td align='center'>All<br/><input type='checkbox' id='chkHA' onclick=\"OnClickFullControl(this)\" /></td>");
            scrlist.Append("</tr>");
            int i;

            // i is the row's sorted position. It becomes the suffix of each checkbox id (chkR0,
            // chkN0, and so on) and is passed to OnPermissionCheckBoxClick along with the column
            // number, so the script can find a cell by row and column.
            for (i = 0; i < iScrCount; i++)
            {
                DataRow dr = drScreens[i];
                int scrId = int.Parse(dr["ScreenId"].ToString());
                // If no permission row exists for the screen, all boxes stay unchecked; if several
                // exist, only the first is used.
                DataRow[] drScrPermissions = dtPermissions.Select("ScreenId=" + scrId.ToString());
                blnScrRead = false;
                blnScrNew = false;
                blnScrEdit = false;
                blnScrDelete = false;
                blnScrPrint = false;
                blnScrAllowAll = false;
                blnShowAllDataAll = false;
                if (drScrPermissions.Length > 0)
                {
                    // A DBNull value counts as false. Otherwise the text is parsed as a bool, so
                    // any text other than True or False throws.
                    blnScrRead = (drScrPermissions[0]["AllowRead"] != System.DBNull.Value && bool.Parse(drScrPermissions[0]["AllowRead"].ToString()) == true);
                    blnScrNew = (drScrPermissions[0]["AllowNew"] != System.DBNull.Value && bool.Parse(drScrPermissions[0]["AllowNew"].ToString()) == true);
                    blnScrEdit = (drScrPermissions[0]["AllowEdit"] != System.DBNull.Value && bool.Parse(drScrPermissions[0]["AllowEdit"].ToString()) == true);
                    blnScrDelete = (drScrPermissions[0]["AllowDelete"] != System.DBNull.Value && bool.Parse(drScrPermissions[0]["AllowDelete"].ToString()) == true);
                    blnScrPrint = (drScrPermissions[0]["AllowPrint"] != System.DBNull.Value && bool.Parse(drScrPermissions[0]["AllowPrint"].ToString()) == true);
                    blnScrAllowAll = (drScrPermissions[0]["AllowAll"] != System.DBNull.Value && bool.Parse(drScrPermissions[0]["AllowAll"].ToString()) == true);
                    blnShowAllDataAll = (drScrPermissions[0]["ShowAllDeptData"] != DBNull.Value && bool.Parse(drScrPermissions[0]["ShowAllDeptData"].ToString())==true);
                    // All is shown checked whenever the six separate flags are all set, even if
                    // the stored AllowAll is false.
                    if (blnShowAllDataAll && blnScrDelete && blnScrEdit && blnScrNew && blnScrPrint && blnScrRead)
                    {
                        blnScrAllowAll = true;
                    }
                }
                // The screen id is carried in the name attribute of the first cell, while the
                // visible number is i + 1.
                scrlist.Append("<tr><td name='" + scrId.ToString() + "'>" + Convert.ToString(i + 1) + "</td>");
                scrlist.Append("<td align='left'>" + dr["ScreenName"].ToString() + "</td>");
                scrlist.Append("<td align='center'><input type='checkbox' id='chkR" + i.ToString() + "' " + (blnScrRead ? "checked='checked'" : "") + " onclick='OnPermissionCheckBoxClick(2," + i.ToString() + ",this)'/></td>");
                scrlist.Append("<td align='center'><input type='checkbox' id='chkN" + i.ToString() + "' " + (blnScrNew ? "checked='checked'" : "") + " onclick='OnPermissionCheckBoxClick(3," + i.ToString() + ",this)'/></td>");
                scrlist.Append("<td align='center'><input type='checkbox' id='chkE" + i.ToString() + "' " + (blnScrEdit ? "checked='checked'" : "") + " onclick='OnPermissionCheckBoxClick(4," + i.ToString() + ",this)'/></td>");
                scrlist.Append("<td align='center'><input type='checkbox' id='chkD" + i.ToString() + "' " + (blnScrDelete ? "checked='checked'" : "") + " onclick='OnPermissionCheckBoxClick(5," + i.ToString() + ",this)'/></td>");
                scrlist.Append("<td align='center'><input type='checkbox' id='chkP" + i.ToString() + "' " + (blnScrPrint ? "checked='checked'" : "") + " onclick='OnPermissionCheckBoxClick(6," + i.ToString() + ",this)'/></td>");

                scrlist.Append("<td align='center'><input type='checkbox' id='chkS" + i.ToString() + "' " + (blnShowAllDataAll ? "checked='checked'" : "") + " onclick='OnPermissionCheckBoxClick(7," + i.ToString() + ",this)'/></td>");
                scrlist.Append("<td align='center'><input type='checkbox' id='chkA" + i.ToString() + "' " + (blnScrAllowAll ? "checked='checked'" : "") + " onclick='OnPermissionCheckBoxClick(8," + i.ToString() + ",this)'/></td>");
                scrlist.Append("</tr>");
            }
            scrlist.Append("<tr>");
            scrlist.Append("<td colspan='2' align='right'><input type='button' id='btnSubmit' value='Submit' class='buttonStyle' onclick=\"OnSubmitClick()\"/></td>");
            // The two colspans add up to the nine header columns.
            scrlist.Append("<td colspan='7' align='left'><input type='button' id='btnCancel' value='Cancel' class='buttonStyle' onclick=\"OnPermissionsCalcelClick()\" /></td>");
            scrlist.Append("</tr>");
            scrlist.Append("</table>");
        }
        else
        {
            // This message is returned in place of the grid when the module has no screens.
            scrlist.Append("<span class='subMainHead'>No screens in this module</span>");
        }
        return scrlist.ToString();
    }
    
    [AjaxMethod]
    public string InsertLevelPermissions(int LevelId, int ModuleId,
        string LevelName, string strScreenIds, string strRead, string strNew, 
        string strEdit, string strDelete, string strPrint, string strAll, string strData)
    {
        // The grid arrives as parallel pipe-separated strings, one entry per screen in the same
        // order, with "1" meaning checked. They become a table of permission rows that is saved in
        // a single DAL call, and the DAL's result string is returned.
        dal = new CAPAdminDAL();
        string[] strIdsSplitted = strScreenIds.Split('|');
        string[] strReadsSplitted = strRead.Split('|');
        string[] strNewsSplitted = strNew.Split('|');
        string[] strEditsSplitted = strEdit.Split('|');
        string[] strDeletesSplitted = strDelete.Split('|');
        string[] strPrintsSplitted = strPrint.Split('|');
        string[] strAllsSplitted = strAll.Split('|');
        string[] strVisibilitysSplitted = strData.Split('|');
        DataTable tblPermissions = new DataTable();
        tblPermissions.Columns.Add("LevelID", typeof(short));
        tblPermissions.Columns.Add("ModuleID", typeof(short));
        tblPermissions.Columns.Add("ScreenID", typeof(short));
        tblPermissions.Columns.Add("AllowRead", typeof(bool));
        tblPermissions.Columns.Add("AllowNew", typeof(bool));
        tblPermissions.Columns.Add("AllowEdit", typeof(bool));
        tblPermissions.Columns.Add("AllowDelete", typeof(bool));
        tblPermissions.Columns.Add("AllowPrint", typeof(bool));
        tblPermissions.Columns.Add("AllowAll", typeof(bool));
        tblPermissions.Columns.Add("ShowAllDeptData", typeof(bool));
        int i = 0;
        int j = 0;
        // The last element after splitting is skipped, so each string is expected to end with '|'.
        // For example, "4|9|" splits into "4", "9" and "", which gives rows for screens 4 and 9;
        // an empty strScreenIds gives no rows.
        i = strIdsSplitted.Length - 1;
        for (j = 0; j < i; j++)
        {
            // Every flag string must have at least as many entries as there are ids, or the
            // indexing below throws.
            DataRow dr = tblPermissions.NewRow();
            dr["LevelID"] = LevelId;
            dr["ModuleID"] = ModuleId;
            // The id text is converted to the column's short type on assignment, so a value that
            // is not a number throws.
            dr["ScreenId"] = strIdsSplitted[j];
            // Any entry other than exactly "1", including "0" or an empty string, is stored as
            // false.
            dr["AllowRead"] = strReadsSplitted[j] == "1";
            dr["AllowNew"] = strNewsSplitted[j] == "1";
            dr["AllowEdit"] = strEditsSplitted[j] == "1";
            dr["AllowDelete"] = strDeletesSplitted[j] == "1";
            dr["AllowPrint"] = strPrintsSplitted[j] == "1";
            dr["AllowAll"] = strAllsSplitted[j] == "1";
            dr["ShowAllDeptData"] = strVisibilitysSplitted[j] == "1";
            tblPermissions.Rows.Add(dr);
        }
        return dal.InsertUserLevelsAndPermissions(LevelId, LevelName, ModuleId, tblPermissions);
    }

    [AjaxMethod]
    public string GetUserLevels()
    {
       

        StringBuilder sbUserLevels = new StringBuilder();
        // The first option has value 0, and OnLevelChange runs in the browser whenever the
        // selection changes.
        sbUserLevels.Append("<select id='ddlLevel' onchange='OnLevelChange()'><option value='0'>-Select-</option>");

        dal = new CAPAdminDAL();
        DataTable dtlevels = dal.GetUserLevels();
        
        foreach (DataRow dr in dtlevels.Rows)
        {
            // Level 1 is left out of the list, and the other level names are HTML-encoded before
            // they go into the markup.
            if (dr["LevelId"].ToString() != "1")
                sbUserLevels.Append("<option value='" + dr["LevelId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["LevelName"].ToString()) + "</option>");                
        }

       

        sbUserLevels.Append("</select>&nbsp;");
        

        // The Edit and Delete buttons are rendered hidden with display:none.
        sbUserLevels.Append("<input type='button' id='btnedit' value='Edit' class='buttonStyle' style='display:none' onclick='_onEditClick()'>");
        sbUserLevels.Append("<input type='button' id='btnDelete' value='Delete' class='buttonStyle' style='display:none' onclick='_onDeleteClick()'>");

        return sbUserLevels.ToString();
    }


    [AjaxMethod]
    public string InsertUserLevel(string LevelName, int levelid)
    {
       

        // The name and id go straight to the DAL, and its result string is returned unchanged.
        dal = new CAPAdminDAL();
        return dal.InsertUserLevel(levelid, LevelName);
    }

    [AjaxMethod]
    public string DeleteUserLevel(int LevelId)
    {
        // The DAL's result string for the delete is returned unchanged.
        dal = new CAPAdminDAL();
        return dal.DeleteUserLevel(LevelId);
    }

}     
