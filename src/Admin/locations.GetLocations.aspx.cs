/*
 * Returns the DataTable from CAPAdminDAL.GetLocations for a location type and parent id, via one
 * Ajax method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;



public partial class Admin_locations : System.Web.UI.Page
{
    [Ajax.AjaxMethod]
    public System.Data.DataTable GetLocations(string locationType, int parentId)
    {
        // char.Parse requires locationType to be exactly one character; otherwise it throws.
        return new CAPAdminDAL().GetLocations(char.Parse(locationType), parentId);
    }
}
