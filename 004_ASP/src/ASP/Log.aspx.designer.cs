#pragma warning disable 1591

public partial class Log : global::System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// buttonLogClear control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton buttonLogClear;
    
    /// <summary>
    /// textBoxPage control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox textBoxPage;
    
    /// <summary>
    /// buttonGoToPage control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton buttonGoToPage;
    
    /// <summary>
    /// logView control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView logView;
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

namespace ASP {

    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class log_aspx : global::Log, global::System.Web.IHttpHandler {
        private static bool @__initialized;
        private static object @__stringResource;
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public log_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Log.aspx";
            if ((global::ASP.log_aspx.@__initialized == false)) {
                global::ASP.log_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[4];
                dependencies[0] = "~/Log.aspx";
                dependencies[1] = "~/MasterPage.master.cs";
                dependencies[2] = "~/MasterPageNoLinks.master";
                dependencies[3] = "~/Log.aspx.cs";
                global::ASP.log_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.log_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbuttonLogClear() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
            this.buttonLogClear = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonLogClear";
            @__ctrl.ImageUrl = "~/adimages/button_clear_log.gif";
            @__ctrl.Click += new global::System.Web.UI.ImageClickEventHandler(this.buttonLogClear_Click);
            this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 1150, 138, false});
            return @__ctrl;
        }

        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (helperType != default(System.Type)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltextBoxPage() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.textBoxPage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "textBoxPage";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(20d, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(40d, global::System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "return isNumberKey(event)");
            this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 1314, 125, false});
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbuttonGoToPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
            this.buttonGoToPage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "buttonGoToPage";
            @__ctrl.OnClientClick = "return Validation();";
            @__ctrl.ImageUrl = "~/adimages/button_go_to_page.gif";
            @__ctrl.Click += new global::System.Web.UI.ImageClickEventHandler(this.buttonGoToPage_Click);
            this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 1461, 176, false});
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control3() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n                                    No Records Available\r\n                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 2298, 92, true});
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control2(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GridHeader";
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control6() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "f_message";
            @__ctrl.HeaderText = "Message";
            @__ctrl.SortExpression = "f_id";
            this.@__BuildControl__control7(((global::System.Web.UI.WebControls.TableItemStyle)(@__ctrl.ItemStyle)));
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(global::System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            global::System.Web.UI.WebControls.BoundField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GridRow";
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GridPager";
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView @__BuildControllogView() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.logView = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.EmptyDataTemplate = ((global::System.Web.UI.ITemplate)(new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control2))));
            @__ctrl.ID = "logView";
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100d, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowPaging = true;
            @__ctrl.EnableViewState = false;
            @__ctrl.PageSize = 20;
            @__ctrl.Font.Names = new string[] {
                    "Courier New"};
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(10);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(240d, global::System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control4(((global::System.Web.UI.WebControls.TableItemStyle)(@__ctrl.HeaderStyle)));
            this.@__BuildControl__control5(@__ctrl.Columns);
            this.@__BuildControl__control8(((global::System.Web.UI.WebControls.TableItemStyle)(@__ctrl.RowStyle)));
            this.@__BuildControl__control9(((global::System.Web.UI.WebControls.TableItemStyle)(@__ctrl.PagerStyle)));
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.logView_PageIndexChanging);
            this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 1671, 889, false});
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control10() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(5, 4);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n</div>\r\n                        <!--\r\n                    <asp:TemplateField>\r\n                        <ItemTemplate>\r\n                            <input id=\"cbSelectFile\" type=\"checkbox\" name=\"");
            @__ctrl.SetStaticString(1, "\" onclick=\"GridCheckBoxClick(this);\"/>\r\n                        </ItemTemplate>\r\n                        <ItemStyle HorizontalAlign=\"Center\" />\r\n                        <HeaderStyle Width=\"30px\" />\r\n                    </asp:TemplateField>\r\n                    <asp:TemplateField HeaderText=\"File Name\">\r\n                        <HeaderStyle HorizontalAlign=\"Left\" />\r\n                        <ItemTemplate>\r\n                               <a href=\" \" onclick=\"return ViewVideo(\'");
            @__ctrl.SetStaticString(2, "\');\" title=\"View\" class=\"tableLink\">");
            @__ctrl.SetStaticString(3, "</a>\r\n                                ");
            @__ctrl.SetStaticString(4, "\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control10);
            this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 2560, 821, false});
            return @__ctrl;
        }

        public void @__DataBind__control10(object sender, System.EventArgs e) {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((global::System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.Control Container;
            Container = ((System.Web.UI.Control)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("File"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(this.Eval("File"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("File"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(3, System.Convert.ToString(this.Eval("File"), System.Globalization.CultureInfo.CurrentCulture));
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control11() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Text = "Label";
            this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 3411, 51, false});
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.WebControls.ImageButton @__ctrl1;
            @__ctrl1 = this.@__BuildControlbuttonLogClear();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltextBoxPage();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.ImageButton @__ctrl3;
            @__ctrl3 = this.@__BuildControlbuttonGoToPage();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.GridView @__ctrl4;
            @__ctrl4 = this.@__BuildControllogView();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.DataBoundLiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 262, 133, true});
            __w.Write("\r\n <script type=\"text/javascript\">\r\n    function Validation()\r\n    {\r\n    //debugger; \r\n     var PageNumber=document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 395, 26, false});
            __w.Write(this.textBoxPage.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 421, 164, true});
            __w.Write("\').value;\r\n     \r\n         if((PageNumber==\"\"))\r\n         {\r\n             \r\n             alert(\'Please Provide PageNumber\');\r\n             document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 585, 26, false});
            __w.Write(this.textBoxPage.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 611, 539, true});
            this.WriteUTF8ResourceString(@__w, 43439, 539, true);
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            parameterContainer.Controls[0].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 1288, 26, true});
            __w.Write("\r\n            &nbsp;\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            parameterContainer.Controls[1].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 1439, 22, true});
            __w.Write("\r\n&nbsp;\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            parameterContainer.Controls[2].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 1637, 34, true});
            __w.Write("\r\n            <br />\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            parameterContainer.Controls[3].RenderControl(__w);
            parameterContainer.Controls[4].RenderControl(__w);
            parameterContainer.Controls[5].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/ADInteractionWeb/Log.aspx", 3462, 125, true});
            __w.Write("\r\n                        </ItemTemplate>\r\n                    </asp:TemplateField>\r\n                        -->\r\n</head>\r\n\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {__w});
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.log_aspx @__ctrl) {
            @__ctrl.Title = "Active Directory Recovery View Log";
            @__ctrl.MasterPageFile = "~/MasterPageNoLinks.master";
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.log_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.log_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1631108960;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}

#pragma warning restore 1591
