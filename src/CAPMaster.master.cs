/*
 * A master page whose load handler does no work.
 */
using System;

public partial class CAPMaster : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
