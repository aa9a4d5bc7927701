/*
 * Builds and renders a settings page for automatic backups: an enable checkbox, a numeric box, two
 * grouped radio buttons, a status label, four navigation links and save/cancel image buttons, all
 * placed inside the master page's content placeholder. The first construction reads a string
 * resource and a file dependency list into static fields that every later instance shares. On each
 * request FrameworkInitialize builds the tree, and __BuildControlContent2 creates the eleven
 * placeholder children in a fixed order. __RenderContent2 then writes static markup and inline
 * script around those children by index, splicing each control's client id into the script. The
 * tracing helpers are looked up once by reflection, and every trace call does nothing when its
 * helper was not found.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using System.IO;
    using HtmlGenericControl = System.Web.UI.HtmlControls.HtmlGenericControl;
    using System.Web.SessionState;
    using AjaxControlToolkit;
    
    /// <summary>
    /// Serves the page as an HTTP handler. The base type supplies the fields the builders fill in
    /// (A1, linkAddDomain, A2, A3, lblStatus, cbkEnable, txtDays, rbtnCount, rbtnDays, btnOk,
    /// btnCancel) and the btnOk_Click and btnCancel_Click handlers the buttons are wired to, so
    /// renaming any of them in the base type breaks this class.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class frmautomationsettings_aspx : global::frmAutomationSettings, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor. It becomes true only after both the
        /// string resource and the dependency list have been assigned, so the block runs again on a
        /// later construction if either call throws.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's static text resource, read once and shared by all instances.
        /// FrameworkInitialize registers it with each instance before any rendering, and
        /// __RenderContent2 writes large blocks of static markup as slices of it through
        /// WriteUTF8ResourceString.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built from the four paths given in the constructor. It
        /// is created once but attached to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Resolves one public method on an optional tracing type, named by its assembly-qualified
        /// name. Type.GetType is called with throwOnError false, so a missing assembly or type
        /// yields null and this returns null. GetMethod likewise returns null when no method has
        /// that name. A null result turns the matching wrapper below into a no-op, so the page runs
        /// the same with or without the tracing assembly present.
        /// </summary>
        static private System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The third argument false makes the type name match case-sensitively, so the name has
            // to be spelled exactly as given.
            Type type =Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" , false, false);
            if ((type != null)) {
                // The helper methods are invoked later with a null target, which only works for
                // static methods. Any method resolved here is used that way.
                return type.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Forwards a control and its position data to the tracing helper. It is called once per
        /// control built, and it returns without doing anything when the helper was not resolved.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Opens a trace span just before a chunk of output is written in __RenderContent2. Every
        /// call there is followed by a matching __PageInspector_EndRenderTracing with the same
        /// writer, so the spans never nest or overlap.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Closes the span opened by the preceding __PageInspector_BeginRenderTracing. It takes
        /// only the writer, and like the other wrappers it does nothing when the helper is absent.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Static initializers run once, before the type is first used. Each of the three lookups
        /// is independent: if the tracing type loads but one method name is missing, only that
        /// wrapper goes quiet and the other two still trace.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public frmautomationsettings_aspx() {
            this.AppRelativeVirtualPath = "~/frmAutomationSettings.aspx";
            if ((global::ASP.frmautomationsettings_aspx.@__initialized == false)) {
                // ReadStringResource loads the text that FrameworkInitialize later points each
                // instance at. Because the field is static, the resource is read once, not on
                // every request.
                global::ASP.frmautomationsettings_aspx.@__stringResource = this.ReadStringResource();
                // The markup file, the master page and both code-behind files are wrapped as
                // dependencies. A change to any of the four then affects the compiled page rather
                // than only the file that changed.
                global::ASP.frmautomationsettings_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/frmAutomationSettings.aspx",
                        "~/MasterPage.master",
                        "~/MasterPage.master.cs",
                        "~/frmAutomationSettings.aspx.cs"});
                // Set last, after both assignments have succeeded, so a throw in either earlier
                // call leaves the flag false and the setup is retried on the next construction.
                global::ASP.frmautomationsettings_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows about 347 days (30000000 /
            // 86400 ≈ 347.2) before the request is cut off. It is assigned on every construction,
            // not only the first.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Change Password");
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                4420,
                15,
                true};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlA1() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            
            this.A1 = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ID = "A1";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            
            // The leading "~/" is resolved against the application root when the anchor renders,
            // so the link works from any folder this page is served from.
            @__ctrl.HRef = "~/ChangePassword.aspx";
            
            System.Web.UI.LiteralControl __ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // AddParsedSubObject makes the literal the anchor's only child, which is what appears
            // as the clickable text between the opening and closing tags.
            __parser.AddParsedSubObject(__ctrl2);
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                4351,
                88,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            // The text contains a line break and a run of spaces. The browser collapses whitespace
            // inside an element, so it shows as a single space between the two words.
            @__ctrl = new System.Web.UI.LiteralControl("Configure\r\n                                                        Password");
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                5617,
                75,
                true};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllinkAddDomain() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            
            this.linkAddDomain = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ID = "linkAddDomain";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            
            @__ctrl.HRef = "~/frmPasswordConfig.aspx";
            
            // The literal built for this link is attached as its only child, so its multi-line
            // text becomes the visible caption.
            System.Web.UI.LiteralControl __ctrl3 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl3);
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                5534,
                162,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Backup Settings");
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                6862,
                15,
                true};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlA2() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            
            this.A2 = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ID = "A2";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            
            // Being relative, this href breaks if the page is served from a different folder than
            // the one holding frmAutomationSettings.aspx.
            @__ctrl.HRef = "frmAutomationSettings.aspx";
            
            System.Web.UI.LiteralControl __ctrl4 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl4);
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                6788,
                93,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Backup Download Settings");
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                8079,
                24,
                true};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlA3() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            
            this.A3 = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ID = "A3";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            
            @__ctrl.HRef = "frmBackupDownload.aspx";
            
            System.Web.UI.LiteralControl __ctrl5 = this.@__BuildControl__control5();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl5);
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                8009,
                98,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblStatus() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            this.lblStatus = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            @__ctrl.ID = "lblStatus";
            
            // Green is fixed here. Any other color must be assigned later by the code that sets
            // the status text.
            @__ctrl.ForeColor = System.Drawing.Color.Green;
            
            @__ctrl.Text = "";
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                11968,
                79,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlcbkEnable() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            
            this.cbkEnable = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            @__ctrl.ID = "cbkEnable";
            
            @__ctrl.Text = "Enable";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "CheckBoxCheck()");
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                14078,
                86,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDays() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            this.txtDays = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            @__ctrl.ID = "txtDays";
            
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("25px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            // Browsers do not submit disabled inputs, so while the box stays disabled on the
            // client its value is not part of the posted form.
            @__ctrl.Enabled = false;
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "NumberOnly()");
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "NumberOnly123();");
            
            @__ctrl.MaxLength = 4;
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                14711,
                207,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrbtnCount() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            
            this.rbtnCount = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            @__ctrl.ID = "rbtnCount";
            
            @__ctrl.Text = "Back-ups";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "CheckBoxCheck()");
            
            @__ctrl.GroupName = "AUTO";
            
            @__ctrl.Checked = true;
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                14972,
                124,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrbtnDays() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            
            this.rbtnDays = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            @__ctrl.ID = "rbtnDays";
            
            @__ctrl.Text = "Days";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "CheckBoxCheck()");
            
            @__ctrl.GroupName = "AUTO";
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                15150,
                104,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnOk() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            
            this.btnOk = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            @__ctrl.ID = "btnOk";
            
            // A "~/" image path is resolved against the application root when the button renders.
            @__ctrl.ImageUrl = "~/aimages/save.gif";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: hand");
            
            @__ctrl.OnClientClick = "javascript:return Validate();";
            
            // The server handler is attached at build time, and ImageButton raises Click during
            // postback event handling. This requires the btnOk field to be in the tree before
            // postback data is processed, which holds because the template is built during
            // initialization.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.@btnOk_Click);
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                15828,
                221,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            
            this.btnCancel = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            @__ctrl.ID = "btnCancel";
            
            // This image is taken from a different "~/" folder than the save button's image.
            @__ctrl.ImageUrl = "~/adimages/cancel.gif";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: hand");
            
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.@btnCancel_Click);
            
            object[] traceStatementParameters = new object[] {
                @__ctrl,
                null,
                16109,
                186,
                false};
            __PageInspector_SetTraceData(traceStatementParameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl2;
            @__ctrl2 = this.@__BuildControlA1();
            // The parser accessor is taken once from the container and reused for every child, so
            // each AddParsedSubObject appends to the same Controls collection in call order.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl3;
            @__ctrl3 = this.@__BuildControllinkAddDomain();
            __parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl4;
            @__ctrl4 = this.@__BuildControlA2();
            __parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl5;
            @__ctrl5 = this.@__BuildControlA3();
            __parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControllblStatus();
            __parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.CheckBox @__ctrl7;
            @__ctrl7 = this.@__BuildControlcbkEnable();
            __parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControltxtDays();
            __parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.RadioButton @__ctrl9;
            @__ctrl9 = this.@__BuildControlrbtnCount();
            __parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.RadioButton @__ctrl10;
            @__ctrl10 = this.@__BuildControlrbtnDays();
            __parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.ImageButton @__ctrl11;
            @__ctrl11 = this.@__BuildControlbtnOk();
            __parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.ImageButton @__ctrl12;
            @__ctrl12 = this.@__BuildControlbtnCancel();
            __parser.AddParsedSubObject(@__ctrl12);
            
            // Replaces the container's default child rendering with __RenderContent2. The static
            // markup between controls is never added as child controls, so without this delegate
            // only the eleven controls would be written and all the surrounding table and script
            // markup would be lost.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the placeholder's output as one sequence, alternating static chunks, client ids
        /// and child controls, with each chunk bracketed by a begin/end trace pair. Static text
        /// comes either from string literals or from offset/length slices of the shared resource.
        /// The script pieces need the client ids because controls inside a content placeholder
        /// render ids with container prefixes, which differ from the plain ID values.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            object[] renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    287,
                    386,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Writes the first slice of the shared resource. The script that follows begins inside
            // it, so the literal written next continues a statement that this slice opens.
            this.WriteUTF8ResourceString(@__w, 30117, 386, true);
            
            object[] renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    673,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Inserts the enable box's rendered id into the script, so document.getElementById
            // finds it even though the id carries container prefixes.
            @__w.Write(this.cbkEnable.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    696,
                    47,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Continues the check: if the enable box is checked, the script fetches the days box
            // into txtNo.
            @__w.Write("\').checked)\r\n{\r\ntxtNo=document.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    743,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    764,
                    161,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Finishes the check by alerting, focusing the box and returning false when the value
            // is an empty string, then starts CheckBoxCheck with a test on the enable box.
            @__w.Write("\');\r\nif(txtNo.value==\"\")\r\n{\r\nalert(\'Please Provide Number\');\r\ntxtNo.focus();\r\nreturn false;\r\n}\r\n}\r\n}\r\nfunction CheckBoxCheck()\r\n{\r\n\r\nif(document.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    925,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.cbkEnable.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    948,
                    41,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // From here to the else branch, the checked path clears the disabled flag on the days
            // box, focuses it and clears the disabled flag on both radio buttons, each looked up
            // by its inserted client id.
            @__w.Write("\').checked)\r\n{\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    989,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1010,
                    45,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\').disabled=false;\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1055,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1076,
                    38,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\').focus();\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1114,
                    22,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.rbtnDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1136,
                    45,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\').disabled=false;\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1181,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.rbtnCount.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1204,
                    57,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Starts the unchecked branch. It first re-checks rbtnCount so the group keeps a
            // default choice while the inputs are disabled.
            @__w.Write("\').disabled=false;\r\n}\r\nelse\r\n{\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1261,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.rbtnCount.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1284,
                    43,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\').checked=true;\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1327,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1348,
                    39,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Clears the days value before disabling the box, so no old number remains when the
            // box is later re-enabled.
            @__w.Write("\').value=\"\";\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1387,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1408,
                    44,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\').disabled=true;\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1452,
                    22,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.rbtnDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1474,
                    44,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\').disabled=true;\r\ndocument.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1518,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.rbtnCount.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1541,
                    93,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Ends CheckBoxCheck and starts NumberOnly, which reads the days box into num.
            // NumberOnly takes a parameter, but the days box is located by its client id.
            @__w.Write("\').disabled=true;\r\n}\r\n}\r\n function NumberOnly(vart)\r\n    {\r\n   num= document.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1634,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1655,
                    335,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Writes the next slice of the shared resource, which lies between the lookup above
            // and the clearing statements below.
            this.WriteUTF8ResourceString(@__w, 30503, 335, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    1990,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    2011,
                    48,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // After a failed check, this clears the days box and returns focus to it so the user
            // can re-enter a value.
            @__w.Write("\').value=\"\";\r\n         document.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    2059,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    2080,
                    216,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Writes the rest of the failed-check branch and then the range test: if parseInt of
            // the value is 0 or less, the user is alerted with the 1–9999 range. For example, an
            // entry of "0" triggers the alert and is then cleared.
            @__w.Write("\').focus();\r\n        // theForm.theField.select ( );\r\n         return false;\r\n      }\r\n   }\r\n   if(parseInt(num)<=0)\r\n   {\r\n         alert(\'Please Enter Value Between 1 and 9999\');\r\n         document.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    2296,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    2317,
                    48,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\').value=\"\";\r\n         document.getElementById(\'");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    2365,
                    21,
                    false};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write(this.txtDays.ClientID);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    2386,
                    1965,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Writes the largest resource slice, which runs up to the point where the first link
            // is rendered.
            this.WriteUTF8ResourceString(@__w, 30838, 1965, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 0 is A1, placed right after the preceding static chunk. It, and each index
            // below, must match the order used in __BuildControlContent2.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    4439,
                    1095,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 32803, 1095, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 1 is linkAddDomain.
            parameterContainer.Controls[1].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    5696,
                    1092,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 33898, 1092, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 2 is A2, the link back to this page.
            parameterContainer.Controls[2].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    6881,
                    1128,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 34990, 1128, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 3 is A3.
            parameterContainer.Controls[3].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    8107,
                    3508,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 36118, 3508, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    11728,
                    240,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Opens a table cell to hold the status label that renders immediately after.
            @__w.Write("\r\n                            <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                <tr>\r\n                                    <td height=\"10\" width=\"100%\">\r\n                                        ");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 4 is lblStatus, rendered inside the cell just opened.
            parameterContainer.Controls[4].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    12047,
                    2031,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 39626, 2031, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 5 is cbkEnable, placed after the resource slice that precedes it.
            parameterContainer.Controls[5].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    14164,
                    547,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 41657, 547, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 6 is txtDays.
            parameterContainer.Controls[6].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    14918,
                    54,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\r\n                                                    ");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 7 is rbtnCount, separated from the days box only by a line break and
            // indentation.
            parameterContainer.Controls[7].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    15096,
                    54,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            @__w.Write("\r\n                                                    ");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 8 is rbtnDays.
            parameterContainer.Controls[8].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    15254,
                    574,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 42204, 574, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 9 is btnOk, placed after another resource slice.
            parameterContainer.Controls[9].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    16049,
                    60,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // The non-breaking space keeps a visible gap between the save and cancel buttons.
            @__w.Write("&nbsp;\r\n                                                    ");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            // Index 10 is btnCancel, the last child. No index above 10 is read, which matches the
            // eleven children that __BuildControlContent2 adds.
            parameterContainer.Controls[10].RenderControl(@__w);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    16295,
                    661,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            this.WriteUTF8ResourceString(@__w, 42778, 661, true);
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
            
            renderStartTracingParameters = new object[] {
                    @__w,
                    "/ADInteractionWeb/frmAutomationSettings.aspx",
                    17035,
                    54,
                    true};
            __PageInspector_BeginRenderTracing(renderStartTracingParameters);
            // Closes the cell, row and table that the surrounding static markup opened, ending the
            // placeholder's output.
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n  \r\n");
            
            renderEndTracingParameters = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(renderEndTracingParameters);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(frmautomationsettings_aspx @__ctrl) {
            
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            
            @__ctrl.Title = "Active Directory Recovery";
            
            // InitializeCulture runs before the content template is registered, so any culture
            // chosen by an override is in effect when controls are built.
            this.InitializeCulture();
            
            // Registers __BuildControlContent2 under the name ContentPlaceHolder1. The name must
            // match a placeholder declared in the master page, or the content has nowhere to go.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The only direct child of the page itself is a newline literal. With a master page,
            // the page's visible output comes from the master and its placeholders, not from
            // top-level page children.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the shared resource starting at offset 0. The offsets passed
            // to WriteUTF8ResourceString in __RenderContent2 are counted from this start.
            this.SetStringResourcePointer(global::ASP.frmautomationsettings_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.frmautomationsettings_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of form, query string or cookie values
            // are checked and throw when they contain markup-like input.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1268150872;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
