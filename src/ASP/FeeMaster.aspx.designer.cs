namespace ASP {
    
    
    /// <summary>
    /// admin_feemaster_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class admin_feemaster_aspx : global::FeeMaster, global::System.Web.IHttpHandler {
        
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public admin_feemaster_aspx() {
            this.AppRelativeVirtualPath = "~/Admin/FeeMaster.aspx";
            if (!__initialized) {
                __stringResource = this.ReadStringResource();
                string[] dependencies = new string[4];
                dependencies[0] = "~/Admin/FeeMaster.aspx";
                dependencies[1] = "~/CAPMaster.master";
                dependencies[2] = "~/CAPMaster.master.cs";
                dependencies[3] = "~/Admin/FeeMaster.aspx.cs";
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// __BuildControllblError method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label __BuildControllblError() {
            global::System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblError = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "lblError";
            __ctrl.Visible = true;
            __ctrl.CssClass = "style24";
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControldrpCourse method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList __BuildControldrpCourse() {
            global::System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.drpCourse = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "drpCourse";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(125D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.AutoPostBack = false;
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControlddlBatch method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList __BuildControlddlBatch() {
            global::System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlBatch = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "ddlBatch";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(125D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControlddlYear method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList __BuildControlddlYear() {
            global::System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlYear = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "ddlYear";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(125D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControlddlSeatType method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList __BuildControlddlSeatType() {
            global::System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlSeatType = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "ddlSeatType";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(125D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControlddlRevenueHeads method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList __BuildControlddlRevenueHeads() {
            global::System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlRevenueHeads = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "ddlRevenueHeads";
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControltxtFeeName method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtFeeName() {
            global::System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtFeeName = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "txtFeeName";
            __ctrl.MaxLength = 75;
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControltxtFee method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtFee() {
            global::System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtFee = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "txtFee";
            __ctrl.MaxLength = 10;
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControltxtFinePerDay method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtFinePerDay() {
            global::System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtFinePerDay = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "txtFinePerDay";
            __ctrl.MaxLength = 6;
            return __ctrl;
        }
        
        /// <summary>
        /// __BuildControlContent1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControllblError();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.WebControls.DropDownList __ctrl2 = this.__BuildControldrpCourse();
            __parser.AddParsedSubObject(__ctrl2);
            global::System.Web.UI.WebControls.DropDownList __ctrl3 = this.__BuildControlddlBatch();
            __parser.AddParsedSubObject(__ctrl3);
            global::System.Web.UI.WebControls.DropDownList __ctrl4 = this.__BuildControlddlYear();
            __parser.AddParsedSubObject(__ctrl4);
            global::System.Web.UI.WebControls.DropDownList __ctrl5 = this.__BuildControlddlSeatType();
            __parser.AddParsedSubObject(__ctrl5);
            global::System.Web.UI.WebControls.DropDownList __ctrl6 = this.__BuildControlddlRevenueHeads();
            __parser.AddParsedSubObject(__ctrl6);
            global::System.Web.UI.WebControls.TextBox __ctrl7 = this.__BuildControltxtFeeName();
            __parser.AddParsedSubObject(__ctrl7);
            global::System.Web.UI.WebControls.TextBox __ctrl8 = this.__BuildControltxtFee();
            __parser.AddParsedSubObject(__ctrl8);
            global::System.Web.UI.WebControls.TextBox __ctrl9 = this.__BuildControltxtFinePerDay();
            __parser.AddParsedSubObject(__ctrl9);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// __RenderContent1 method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(__w, 0, 961, true);
            __w.Write(this.drpCourse.ClientID);
            this.WriteUTF8ResourceString(__w, 961, 5458, true);
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("</td>\r\n        </tr>\r\n        \r\n        <tr>\r\n            <td align=\"right\" style=\"wid" +
                    "th: 45%\">\r\n                Course :</td>\r\n            <td align=\"left\">\r\n                " +
                    "");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td align=\"right\">Batch</t" +
                    "d>\r\n            <td align=\"left\">\r\n                ");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td align=\"right\" valign=\"t" +
                    "op\">\r\n                Year</td>\r\n            <td align=\"left\">\r\n                ");
            parameterContainer.Controls[3].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 6419, 599, true);
            parameterContainer.Controls[4].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 7018, 938, true);
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\r\n                                ");
            parameterContainer.Controls[6].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 7956, 304, true);
            parameterContainer.Controls[7].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 8260, 276, true);
            parameterContainer.Controls[8].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 8536, 1367, true);
        }
        
        /// <summary>
        /// __BuildControlTree method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(admin_feemaster_aspx __ctrl) {
            __ctrl.MasterPageFile = "~/CAPMaster.master";
            __ctrl.Title = "CAP- Fee Master";
            this.InitializeCulture();
            this.AddContentTemplate("CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1386589698;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
