/*
 * Holds a CAPAdminDAL instance for the UserLevels page class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;
using System.Data;
public partial class UserLevels:System.Web.UI.Page
{
    CAPAdminDAL dal = new CAPAdminDAL();
}
