/*
 * Provides page methods for maintaining resource types. BindResoursetypetoTable reads the rows
 * from CAPAdminDAL.BindResouces and copies each id and name into an array of
 * BindResoursetypetoTableProperties. Save_NewResourceType and Delete_ResourceType pass their
 * arguments to CAPAdminDAL and return its status string unchanged. All three are static, so they
 * share no page state.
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
using System.Collections.Generic;

public partial class Admin_resourcestypes : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// As a static WebMethod on the page, it can be called from client script without a postback.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static BindResoursetypetoTableProperties[] BindResoursetypetoTable()
    {
        List<BindResoursetypetoTableProperties> BindResoursetypetoTableList = new List<BindResoursetypetoTableProperties>();
        CAPAdminDAL objRA = new CAPAdminDAL();
        DataTable dt = objRA.BindResouces();
        foreach (DataRow dr in dt.Rows)
        {
            BindResoursetypetoTableProperties BindResoursetypetoTableProperties = new BindResoursetypetoTableProperties();
            // The id is parsed from its text form, so a null ResourceTypeId throws.
            BindResoursetypetoTableProperties.ResourceTypeId = Convert.ToInt32(dr["ResourceTypeId"].ToString());
            BindResoursetypetoTableProperties.ResourceType = dr["ResourceType"].ToString();
            BindResoursetypetoTableList.Add(BindResoursetypetoTableProperties);
        }

        return BindResoursetypetoTableList.ToArray();
    }

    /// <summary>
    /// Holds one resource type's id and name, which default to 0 and an empty string.
    /// </summary>
    public class BindResoursetypetoTableProperties
    {
        private int _resourceTypeId = 0;
        public int ResourceTypeId
        {
            set { _resourceTypeId = value; }
            get { return _resourceTypeId; }

        }
        public string ResourceType
        {
            set { _resourceType = value; }
            get { return _resourceType; }
        }
        private string _resourceType = string.Empty;
    }

    [System.Web.Services.WebMethod]
    public static string Save_NewResourceType(int Resourceid, string ResourceName)
    {
       // Both the id and the name go to InsertUpdateResourceTypes, whose status string is passed
       // back to the caller.
       CAPAdminDAL objresourceType = new CAPAdminDAL();
       string resourcedType = objresourceType.InsertUpdateResourceTypes(Resourceid, ResourceName);

       return resourcedType;
    }
    [System.Web.Services.WebMethod]
    public static string Delete_ResourceType(int Resourceid)
    {
        CAPAdminDAL objresourceType = new CAPAdminDAL();
        string ResourceTyedDeleted = objresourceType.DeleteExistingResouce(Resourceid);

        return ResourceTyedDeleted;
    }

  
}
