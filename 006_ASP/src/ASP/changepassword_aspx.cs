/*
 * Builds and renders a change-password form that fills one content placeholder of a master page.
 * The first instance caches the page's static text and file dependencies in static fields.
 * FrameworkInitialize then points the page at that text, builds the control tree and turns on
 * request validation. The content template adds a script manager, four links and an update panel;
 * the panel's own template, run later, adds a message label, three password boxes and OK/Cancel
 * image buttons wired to handlers on the base class. Rendering mixes slices of the cached text,
 * the boxes' client IDs written into a script block, and the content's children fetched by index,
 * so output order depends on the order children were added.
 */
namespace ASP {
    /// <summary>
    /// Inherits the code-behind page class. The builder methods below assign its fields
    /// (ScriptManager1, A1, A2, A3, linkAddDomain, UpdatePanel1, msgLabel, the three password boxes
    /// and both buttons) and hook its btnOk_Click and btnCancel_Click handlers. Each builder also
    /// hands its control to the optional tracing wrappers, which do nothing when the helper type
    /// cannot be found.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class changepassword_aspx : global::ChangePassword, System.Web.IHttpHandler {
        /// <summary>
        /// Shared by every instance of the page. It turns true after the first constructor has
        /// filled the two fields below, so later constructions skip that work. Nothing here ever
        /// resets it to false.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Holds the static markup returned by ReadStringResource. SetStringResourcePointer in
        /// FrameworkInitialize and every WriteUTF8ResourceString call in __RenderContent1 read
        /// slices of it by offset, so it must be loaded before the first render.
        /// </summary>
        private static object __stringResource;
        /// <summary>
        /// Wrapped form of the four paths listed in the constructor, built once and attached to
        /// each request's page in FrameworkInitialize by AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;
        /// <summary>
        /// Sets the page's virtual path, runs the one-time static setup guarded by __initialized,
        /// and then raises the script timeout. Per-request work such as building controls is left
        /// to FrameworkInitialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public changepassword_aspx() {
            // The base classes resolve relative URLs against this path. With the page at the
            // application root, "~/ChangePassword.aspx" on A1 and the plain
            // "frmAutomationSettings.aspx" on A2 both resolve against that same root folder.
            this.AppRelativeVirtualPath = "~/ChangePassword.aspx";
            if ((changepassword_aspx.__initialized == false)) {
                // Read once and shared, because the static text is identical for every request to
                // this page.
                changepassword_aspx.__stringResource = this.ReadStringResource();
                // Lists the markup, the master page and the two code files this page is built
                // from. GetWrappedFileDependencies turns the list into the form that
                // AddWrappedFileDependencies later accepts.
                string[] dependencies = new string[4];
                dependencies[0] = "~/ChangePassword.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/ChangePassword.aspx.cs";
                changepassword_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both static fields hold values, so a true flag always means the
                // cache is complete.
                changepassword_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds. 30000000 seconds is roughly 347 days, so a
            // request on this page in practice never reaches the script timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        /// <summary>
        /// Creates the script manager and stores it in ScriptManager1. It is the first child added
        /// to the content, ahead of UpdatePanel1, which needs a script manager on the page. Slot 1
        /// of the trace array is left null; only the render-tracing calls fill that slot.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.ScriptManager __BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "ScriptManager1";
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 1989;
            __pageInspectorParams[3] = 80;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Finds a public static method by name on the tracing helper type. Type.GetType is called
        /// with throwOnError false, so a missing assembly gives null instead of an exception, and
        /// the method then returns null. GetMethod also returns null when no public method has that
        /// name. Only the three static field initializers at the end of the class call it.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Invokes the helper as a static call, with a null target and the five-slot array. When
        /// the helper was not found the cached MethodInfo is null and the call is skipped, so
        /// controls are built the same way with or without tracing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((changepassword_aspx.__PageInspector_SetTraceDataMethod != null)) {
                changepassword_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Called before each piece of output in __RenderContent1. It receives the writer, the page
        /// path, two numbers and a flag, and is skipped when the helper is absent.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((changepassword_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                changepassword_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Receives only the writer. In __RenderContent1 every BeginRenderTracing call is followed
        /// by exactly one EndRenderTracing call after the piece it wraps.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((changepassword_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                changepassword_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Link text for A1. It is not kept in a field; its only reference is as A1's child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Change Password");
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 3647;
            __pageInspectorParams[3] = 15;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the anchor stored in A1, which points back to this same page through an
        /// app-relative URL. The link text from __BuildControl__control2 is added through
        /// IParserAccessor.AddParsedSubObject, the same route used for markup nested inside a
        /// server tag, so it renders between the anchor's opening and closing tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControlA1() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.A1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "A1";
            @__ctrl.Attributes.Add("class", "ver11");
            @__ctrl.HRef = "~/ChangePassword.aspx";
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 3578;
            __pageInspectorParams[3] = 88;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// The line break and run of spaces inside the text are sent as they are. Browsers collapse
        /// that whitespace, so the link reads "Configure Password" on one line.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Configure\r\n                                                Password");
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 4724;
            __pageInspectorParams[3] = 67;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Despite the field name linkAddDomain, this anchor links to frmPasswordConfig.aspx and
        /// shows the "Configure Password" text built just above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControllinkAddDomain() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.linkAddDomain = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "linkAddDomain";
            @__ctrl.Attributes.Add("class", "ver11");
            @__ctrl.HRef = "~/frmPasswordConfig.aspx";
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 4641;
            __pageInspectorParams[3] = 154;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Link text for A2, added as its only child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Backup Settings");
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 5841;
            __pageInspectorParams[3] = 15;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the anchor stored in A2. Its HRef has no "~/" prefix, so it is resolved against
        /// the page's own folder rather than the application root; because this page sits at the
        /// root, both forms reach the same folder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControlA2() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.A2 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "A2";
            @__ctrl.Attributes.Add("class", "ver11");
            @__ctrl.HRef = "frmAutomationSettings.aspx";
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control4();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 5767;
            __pageInspectorParams[3] = 93;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// As with the configure link, the embedded line break collapses in the browser, showing
        /// "Backup Download Settings".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Backup Download\r\n                                                Settings");
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 6902;
            __pageInspectorParams[3] = 73;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the anchor stored in A3, a folder-relative link to frmBackupDownload.aspx, with
        /// the text from __BuildControl__control5 as its child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControlA3() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.A3 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "A3";
            @__ctrl.Attributes.Add("class", "ver11");
            @__ctrl.HRef = "frmBackupDownload.aspx";
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control5();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 6832;
            __pageInspectorParams[3] = 147;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// First piece of the update panel's template. It opens the nested layout tables and the
        /// title row and stops inside the cell that will hold msgLabel. The pieces from here
        /// through __BuildControl__control13 open and close tags across one another, so they form
        /// valid HTML only when added in the order __BuildControl__control6 uses.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            // The "Change Password" title sits in a plain span with a hard-coded id inside literal
            // text. It is not a server control, so page code cannot change its text.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                            <table width=\"98%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                <tr>\r\n                                    <td align=\"left\" valign=\"top\">\r\n                                        <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"sidestroke\">\r\n                                            <tr>\r\n                                                <td align=\"left\" valign=\"top\" style=\"width: 99%\">\r\n                                                    <table width=\"100%\" id=\"Table1\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                                        <tr>\r\n                                                            <td align=\"left\" colspan=\"3\">\r\n                                                                <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" class=\"sidestroke\">\r\n                                                                    <tr>\r\n                                                                        <td height=\"20\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr height=\"25\" class=\"sidestroke\">\r\n                                                                        <td width=\"14\" align=\"left\" valign=\"top\">\r\n                                                                            &nbsp;\r\n                                                                        </td>\r\n                                                                        <td width=\"293\" valign=\"middle\" class=\"bl\">\r\n                                                                            <span id=\"ctl00_ContentPlaceHolder1_AdminsettingsTitle\">Change Password</span>\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                </table>\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td width=\"1%\">\r\n                                                                &nbsp;\r\n                                                            </td>\r\n                                                            <td style=\"width: 81%\" valign=\"top\">\r\n                                                                <table width=\"100%\" border=\"0\" align=\"left\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                                                    <tr>\r\n                                                                        <td align=\"left\" class=\"adheading\" colspan=\"2\" style=\"height: 20px\">\r\n                                                                        </td>\r\n                                                                        <td align=\"left\" style=\"height: 20px\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"help\" width=\"493\" colspan=\"2\" align=\"left\">\r\n                                                                            Change Active Directory Recovery Administrator Password\r\n                                                                        </td>\r\n                                                                        <td align=\"left\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"ver11\" style=\"width: 317px; height: 25px;\">\r\n                                                                        </td>\r\n                                                                        <td align=\"left\" style=\"height: 25px\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"ver11\" style=\"text-align: left;\" align=\"right\" colspan=\"2\">\r\n                                                                            <span style=\"color: #ff3300\"></span>&nbsp;");
            @__ctrl.TemplateControl = this;
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 9711;
            __pageInspectorParams[3] = 4886;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Status label at the top of the form, stored in msgLabel. The builder leaves Text empty,
        /// so the label shows nothing until a handler assigns text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlmsgLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.msgLabel = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The theme's stylesheet skin is applied before the explicit font and color below, so
            // those explicit values override whatever the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "msgLabel";
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(8, System.Web.UI.WebControls.UnitType.Point));
            // FromArgb with red 0, green 192 and blue 0 gives a medium green, shown bold at 8
            // points.
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 14597;
            __pageInspectorParams[3] = 186;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Closes the label's cell and row, then opens the "Old Password" row, leaving its input
        /// cell open for txtOldPwd.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                            &nbsp;\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"ver11\" style=\"width: 317px\" align=\"right\">\r\n                                                                            <span style=\"color: #ff3300\">*&nbsp</span>Old Password : &nbsp;\r\n                                                                        </td>\r\n                                                                        <td align=\"left\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 14783;
            __pageInspectorParams[3] = 828;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the old-password box stored in txtOldPwd. In Password mode the TextBox renders an
        /// input of type password and does not write its value back, so the box comes back empty
        /// after every postback that re-renders the panel. Unlike the other two boxes, it has no
        /// key-press handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtOldPwd() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtOldPwd = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.ID = "txtOldPwd";
            @__ctrl.Attributes.Add("class", "smf1");
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 15611;
            __pageInspectorParams[3] = 78;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Closes the old-password cell, adds a spacer row, and opens the "New Password" row up to
        /// its input cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td align=\"right\" class=\"ver11\" height=\"5px\" style=\"width: 317px\">\r\n                                                                        </td>\r\n                                                                        <td align=\"left\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"ver11\" style=\"width: 317px\" align=\"right\">\r\n                                                                            <span style=\"color: #ff3300\">*&nbsp</span>New Password : &nbsp;\r\n                                                                        </td>\r\n                                                                        <td align=\"left\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 15689;
            __pageInspectorParams[3] = 1282;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the new-password box stored in txtNewPwd. Each key press calls the client-side
        /// NoSpace function with the input element. Its client ID is also written into the script
        /// block in __RenderContent1, which clears this box and gives it focus.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtNewPwd() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtNewPwd = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.ID = "txtNewPwd";
            @__ctrl.Attributes.Add("onkeypress", "NoSpace(this);");
            @__ctrl.Attributes.Add("class", "smf1");
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 16971;
            __pageInspectorParams[3] = 187;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Closes the new-password cell, adds a spacer row, and opens the "Confirm Password" row up
        /// to its input cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td align=\"right\" class=\"ver11\" height=\"5px\" style=\"width: 317px\">\r\n                                                                        </td>\r\n                                                                        <td align=\"left\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"ver11\" style=\"width: 317px\" align=\"right\">\r\n                                                                            <span style=\"color: #ff3300\">*&nbsp</span>Confirm Password : &nbsp;\r\n                                                                        </td>\r\n                                                                        <td align=\"left\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 17158;
            __pageInspectorParams[3] = 1286;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the confirm box stored in txtConfirmPwd, with the same password mode, key-press
        /// call and CSS class as txtNewPwd. The script block in __RenderContent1 refers to it
        /// twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtConfirmPwd() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtConfirmPwd = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.ID = "txtConfirmPwd";
            @__ctrl.Attributes.Add("onkeypress", "NoSpace(this);");
            @__ctrl.Attributes.Add("class", "smf1");
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 18444;
            __pageInspectorParams[3] = 191;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Closes the confirm cell, adds empty spacer and help rows, and opens the centred cell
        /// that holds both buttons.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"bllight2\" colspan=\"2\" height=\"25\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"help\" colspan=\"2\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td class=\"bllight2\" colspan=\"2\" height=\"25\">\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td align=\"center\" colspan=\"2\" height=\"25\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 18635;
            __pageInspectorParams[3] = 1448;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the OK image button stored in btnOk. OnClientClick runs validfunction in the
        /// browser and returns its result, so a false result cancels the postback and btnOk_Click
        /// never runs. A true result posts back, and the server raises Click, which is handled by
        /// btnOk_Click on the base page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnOk() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnOk = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOk";
            @__ctrl.ImageUrl = "~/adimages/ok.gif";
            // Added as a raw attribute under the name "Style", so the value, including its line
            // break and spaces, is written as given.
            @__ctrl.Attributes.Add("Style", "cursor: hand;\r\n                                                                                height: 19px;");
            @__ctrl.OnClientClick = "javascript:return validfunction();";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnOk_Click);
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 20083;
            __pageInspectorParams[3] = 264;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// A non-breaking space that separates the OK and Cancel buttons in the shared cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("&nbsp;\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 20347;
            __pageInspectorParams[3] = 84;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Builds the Cancel image button stored in btnCancel. It has no OnClientClick, so each
        /// click posts back and raises btnCancel_Click with no browser-side check.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnCancel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.ImageUrl = "~/adimages/cancel.gif";
            @__ctrl.Attributes.Add("Style", "cursor: hand");
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 20431;
            __pageInspectorParams[3] = 210;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Closes the button cell and every table opened by __BuildControl__control7, and adds the
        /// right-hand and bottom filler cells. It must stay the last child added to the template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                </table>\r\n                                                            </td>\r\n                                                            <td width=\"2%\" align=\"left\" valign=\"top\" class=\"arbl11\">\r\n                                                                &nbsp;\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td colspan=\"3\" align=\"left\" valign=\"top\" class=\"arbl11\">\r\n                                                                &nbsp;\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                    </table>\r\n                                                </td>\r\n                                            </tr>\r\n                                        </table>\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        ");
            @__ctrl.TemplateControl = this;
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 20641;
            __pageInspectorParams[3] = 1362;
            __pageInspectorParams[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Body of UpdatePanel1's content template, run when the panel instantiates that template.
        /// It appends 13 children to the given container, alternating literal markup with msgLabel,
        /// the three password boxes and the two buttons. The literals leave tags open for the
        /// controls that follow them, so this order cannot be changed without editing the markup
        /// text as well.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control6(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control7();
            // The container is the panel's content container. AddParsedSubObject appends each
            // child to its Controls collection in call order, which is the order the children
            // render.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.Label __ctrl3;
            __ctrl3 = this.__BuildControlmsgLabel();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.LiteralControl __ctrl4;
            __ctrl4 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.TextBox __ctrl5;
            __ctrl5 = this.__BuildControltxtOldPwd();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.LiteralControl __ctrl6;
            __ctrl6 = this.__BuildControl__control9();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.WebControls.TextBox __ctrl7;
            __ctrl7 = this.__BuildControltxtNewPwd();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.LiteralControl __ctrl8;
            __ctrl8 = this.__BuildControl__control10();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.WebControls.TextBox __ctrl9;
            __ctrl9 = this.__BuildControltxtConfirmPwd();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.LiteralControl __ctrl10;
            __ctrl10 = this.__BuildControl__control11();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.WebControls.ImageButton __ctrl11;
            __ctrl11 = this.__BuildControlbtnOk();
            __parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.LiteralControl __ctrl12;
            __ctrl12 = this.__BuildControl__control12();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.WebControls.ImageButton __ctrl13;
            __ctrl13 = this.__BuildControlbtnCancel();
            __parser.AddParsedSubObject(__ctrl13);
            System.Web.UI.LiteralControl __ctrl14;
            __ctrl14 = this.__BuildControl__control13();
            __parser.AddParsedSubObject(__ctrl14);
        }
        /// <summary>
        /// Builds the update panel stored in UpdatePanel1. ContentTemplate is a
        /// CompiledTemplateBuilder over __BuildControl__control6, so the form controls are not
        /// created here but when the panel instantiates its template during its own initialization.
        /// Until then msgLabel, txtOldPwd and the other form fields are still null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(this.__BuildControl__control6);
            @__ctrl.ID = "UpdatePanel1";
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = @__ctrl;
            __pageInspectorParams[2] = 9618;
            __pageInspectorParams[3] = 12443;
            __pageInspectorParams[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParams);
            return @__ctrl;
        }
        /// <summary>
        /// Body of the master page's ContentPlaceHolder1, registered in __BuildControlTree. It adds
        /// six children in a fixed order: ScriptManager1, A1, linkAddDomain, A2, A3 and
        /// UpdatePanel1. It then hands rendering to __RenderContent1, which reaches these children
        /// as Controls[0] to Controls[5], so adding, removing or reordering a child here shifts
        /// those indexes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.ScriptManager __ctrl2;
            __ctrl2 = this.__BuildControlScriptManager1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl3;
            __ctrl3 = this.__BuildControlA1();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl4;
            __ctrl4 = this.__BuildControllinkAddDomain();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl5;
            __ctrl5 = this.__BuildControlA2();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl6;
            __ctrl6 = this.__BuildControlA3();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.UpdatePanel __ctrl7;
            __ctrl7 = this.__BuildControlUpdatePanel1();
            __parser.AddParsedSubObject(__ctrl7);
            // Without this delegate the container would render only its six children. The delegate
            // writes the static markup and script around and between them.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        /// <summary>
        /// Writes the placeholder's output. Static markup comes either from the cached string
        /// resource, read by offset and length, or from string literals. The password boxes' client
        /// IDs are spliced into a script block, and the six children are rendered at fixed points.
        /// Each write is wrapped in a begin/end pair of tracing calls.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorParams = new object[5];
            __pageInspectorParams[0] = __w;
            __pageInspectorParams[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams[2] = 420;
            __pageInspectorParams[3] = 491;
            __pageInspectorParams[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams);
            // The resource slices in this method follow one another with no gaps: 0+491 = 491,
            // where the next slice starts, then 491+666 = 1157, 1157+1509 = 2666, 2666+975 = 3641,
            // 3641+972 = 4613, and 4613+972 = 5585, where the last slice of 2639 starts.
            this.WriteUTF8ResourceString(__w, 0, 491, true);
            object[] __pageInspectorParams1 = new object[1];
            __pageInspectorParams1[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams1);
            object[] __pageInspectorParams2 = new object[5];
            __pageInspectorParams2[0] = __w;
            __pageInspectorParams2[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams2[2] = 911;
            __pageInspectorParams2[3] = 23;
            __pageInspectorParams2[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams2);
            // The ClientID, not the server ID, is written because the rendered id can carry
            // naming-container prefixes from the master page. It goes inside a quoted
            // getElementById argument, so the slice before it must end with the opening quote, and
            // the literal after it starts with the closing one. txtOldPwd must already exist here,
            // and it does once the update panel has instantiated its template, which happens
            // before rendering.
            __w.Write(this.txtOldPwd.ClientID);
            object[] __pageInspectorParams3 = new object[1];
            __pageInspectorParams3[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams3);
            object[] __pageInspectorParams4 = new object[5];
            __pageInspectorParams4[0] = __w;
            __pageInspectorParams4[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams4[2] = 934;
            __pageInspectorParams4[3] = 51;
            __pageInspectorParams4[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams4);
            // Closes the lookup of the old box and starts the one assigned to txtNew, whose ID
            // follows.
            __w.Write("\');\r\n            txtNew = document.getElementById(\'");
            object[] __pageInspectorParams5 = new object[1];
            __pageInspectorParams5[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams5);
            object[] __pageInspectorParams6 = new object[5];
            __pageInspectorParams6[0] = __w;
            __pageInspectorParams6[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams6[2] = 985;
            __pageInspectorParams6[3] = 23;
            __pageInspectorParams6[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams6);
            // Client ID of txtNewPwd, quoted the same way as the old-password box.
            __w.Write(this.txtNewPwd.ClientID);
            object[] __pageInspectorParams7 = new object[1];
            __pageInspectorParams7[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams7);
            object[] __pageInspectorParams8 = new object[5];
            __pageInspectorParams8[0] = __w;
            __pageInspectorParams8[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams8[2] = 1008;
            __pageInspectorParams8[3] = 52;
            __pageInspectorParams8[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams8);
            // Closes the lookup of the new box and starts the one assigned to txtConf.
            __w.Write("\');\r\n            txtConf = document.getElementById(\'");
            object[] __pageInspectorParams9 = new object[1];
            __pageInspectorParams9[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams9);
            object[] __pageInspectorParams10 = new object[5];
            __pageInspectorParams10[0] = __w;
            __pageInspectorParams10[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams10[2] = 1060;
            __pageInspectorParams10[3] = 27;
            __pageInspectorParams10[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams10);
            // Client ID of txtConfirmPwd, completing the third element lookup.
            __w.Write(this.txtConfirmPwd.ClientID);
            object[] __pageInspectorParams11 = new object[1];
            __pageInspectorParams11[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams11);
            object[] __pageInspectorParams12 = new object[5];
            __pageInspectorParams12[0] = __w;
            __pageInspectorParams12[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams12[2] = 1087;
            __pageInspectorParams12[3] = 666;
            __pageInspectorParams12[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams12);
            // Second resource slice, offset 491 and length 666, holding the script between the
            // lookups and the clearing branch.
            this.WriteUTF8ResourceString(__w, 491, 666, true);
            object[] __pageInspectorParams13 = new object[1];
            __pageInspectorParams13[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams13);
            object[] __pageInspectorParams14 = new object[5];
            __pageInspectorParams14[0] = __w;
            __pageInspectorParams14[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams14[2] = 1753;
            __pageInspectorParams14[3] = 27;
            __pageInspectorParams14[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams14);
            // The confirm box's ID appears a second time, for the branch that resets the boxes.
            __w.Write(this.txtConfirmPwd.ClientID);
            object[] __pageInspectorParams15 = new object[1];
            __pageInspectorParams15[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams15);
            object[] __pageInspectorParams16 = new object[5];
            __pageInspectorParams16[0] = __w;
            __pageInspectorParams16[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams16[2] = 1780;
            __pageInspectorParams16[3] = 57;
            __pageInspectorParams16[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams16);
            // Sets the confirm box to an empty string, then starts a lookup of the new-password
            // box.
            __w.Write("\').value = \"\";\r\n                document.getElementById(\'");
            object[] __pageInspectorParams17 = new object[1];
            __pageInspectorParams17[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams17);
            object[] __pageInspectorParams18 = new object[5];
            __pageInspectorParams18[0] = __w;
            __pageInspectorParams18[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams18[2] = 1837;
            __pageInspectorParams18[3] = 23;
            __pageInspectorParams18[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams18);
            // The new box's ID, written again for the same reset.
            __w.Write(this.txtNewPwd.ClientID);
            object[] __pageInspectorParams19 = new object[1];
            __pageInspectorParams19[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams19);
            object[] __pageInspectorParams20 = new object[5];
            __pageInspectorParams20[0] = __w;
            __pageInspectorParams20[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams20[2] = 1860;
            __pageInspectorParams20[3] = 129;
            __pageInspectorParams20[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams20);
            // Finishes the branch: clears the new box, focuses it through the txtNew variable and
            // returns false, which cancels the submit when it is the result of an onclick handler.
            // It then closes the function and the script element.
            __w.Write("\').value = \"\";\r\n                txtNew.focus();\r\n                return false;\r\n            }\r\n\r\n        }\r\n    </script>\r\n\r\n    ");
            object[] __pageInspectorParams21 = new object[1];
            __pageInspectorParams21[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams21);
            // Controls[0] is ScriptManager1, the first child added in __BuildControlContent1, so
            // its output lands right after the script block above.
            parameterContainer.Controls[0].RenderControl(__w);
            object[] __pageInspectorParams22 = new object[5];
            __pageInspectorParams22[0] = __w;
            __pageInspectorParams22[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams22[2] = 2069;
            __pageInspectorParams22[3] = 1509;
            __pageInspectorParams22[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams22);
            // Third resource slice, from offset 1157 for 1509, up to where A1 is rendered.
            this.WriteUTF8ResourceString(__w, 1157, 1509, true);
            object[] __pageInspectorParams23 = new object[1];
            __pageInspectorParams23[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams23);
            // Controls[1] is A1, the link back to this page.
            parameterContainer.Controls[1].RenderControl(__w);
            object[] __pageInspectorParams24 = new object[5];
            __pageInspectorParams24[0] = __w;
            __pageInspectorParams24[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams24[2] = 3666;
            __pageInspectorParams24[3] = 975;
            __pageInspectorParams24[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams24);
            // Fourth slice, from offset 2666 for 975.
            this.WriteUTF8ResourceString(__w, 2666, 975, true);
            object[] __pageInspectorParams25 = new object[1];
            __pageInspectorParams25[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams25);
            // Controls[2] is linkAddDomain, the password configuration link.
            parameterContainer.Controls[2].RenderControl(__w);
            object[] __pageInspectorParams26 = new object[5];
            __pageInspectorParams26[0] = __w;
            __pageInspectorParams26[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams26[2] = 4795;
            __pageInspectorParams26[3] = 972;
            __pageInspectorParams26[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams26);
            // Fifth slice, from offset 3641 for 972.
            this.WriteUTF8ResourceString(__w, 3641, 972, true);
            object[] __pageInspectorParams27 = new object[1];
            __pageInspectorParams27[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams27);
            // Controls[3] is A2, the backup settings link.
            parameterContainer.Controls[3].RenderControl(__w);
            object[] __pageInspectorParams28 = new object[5];
            __pageInspectorParams28[0] = __w;
            __pageInspectorParams28[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams28[2] = 5860;
            __pageInspectorParams28[3] = 972;
            __pageInspectorParams28[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams28);
            // Sixth slice, from offset 4613 for 972.
            this.WriteUTF8ResourceString(__w, 4613, 972, true);
            object[] __pageInspectorParams29 = new object[1];
            __pageInspectorParams29[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams29);
            // Controls[4] is A3, the backup download link.
            parameterContainer.Controls[4].RenderControl(__w);
            object[] __pageInspectorParams30 = new object[5];
            __pageInspectorParams30[0] = __w;
            __pageInspectorParams30[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams30[2] = 6979;
            __pageInspectorParams30[3] = 2639;
            __pageInspectorParams30[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams30);
            // Last resource slice, from offset 5585 for 2639, ending at 8224. It leads into the
            // area that holds the form.
            this.WriteUTF8ResourceString(__w, 5585, 2639, true);
            object[] __pageInspectorParams31 = new object[1];
            __pageInspectorParams31[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams31);
            // Controls[5] is UpdatePanel1. It renders the form built by __BuildControl__control6
            // inside its own wrapper element, and that wrapper is the part refreshed on partial
            // postbacks.
            parameterContainer.Controls[5].RenderControl(__w);
            object[] __pageInspectorParams32 = new object[5];
            __pageInspectorParams32[0] = __w;
            __pageInspectorParams32[1] = "/ADInteractionWeb/ChangePassword.aspx";
            __pageInspectorParams32[2] = 22061;
            __pageInspectorParams32[3] = 74;
            __pageInspectorParams32[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorParams32);
            // Closing tags for the cell, row, table and div that were opened earlier in the
            // resource text.
            __w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n");
            object[] __pageInspectorParams33 = new object[1];
            __pageInspectorParams33[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorParams33);
        }
        /// <summary>
        /// Sets the master page, so the master supplies the outer layout and this page only fills
        /// ContentPlaceHolder1. Setting MasterPageFile here runs ahead of PreInit, the last point
        /// at which the framework accepts a change to it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(changepassword_aspx __ctrl) {
            __ctrl.MasterPageFile = "~/MasterPage.master";
            this.InitializeCulture();
            // Registers the content builder under the key "ContentPlaceHolder1". The master page
            // runs it when it builds the placeholder with that ID, so the key must match the ID in
            // MasterPage.master.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent1));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        /// <summary>
        /// The order of steps matters. The string resource pointer is set before anything can
        /// render from it. The tree is built next, then the file dependencies are attached. Request
        /// validation comes last, so it applies to everything read from the request afterwards.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 is the base from which every WriteUTF8ResourceString offset in
            // __RenderContent1 is measured.
            this.SetStringResourcePointer(changepassword_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(changepassword_aspx.__fileDependencies);
            // ValidateInput marks Form, QueryString and Cookies for checking when they are next
            // read. The posted password values are form fields, so a value that looks like markup,
            // such as one containing "<a", raises HttpRequestValidationException when the form is
            // read.
            this.Request.ValidateInput();
        }
        /// <summary>
        /// Returns the same constant for every instance of this page type; the value is fixed in
        /// code and not computed at run time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1903279073;
        }
        /// <summary>
        /// Entry point as an IHttpHandler. It forwards straight to the Page lifecycle with no extra
        /// work, so all behaviour comes from the base class and the overrides above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// These three fields are set by static initializers, before the tracing wrappers first
        /// read them, and each holds the helper method with the given name or null. A name that
        /// does not match a public method on the helper type leaves its field null, and that kind
        /// of tracing stops without any error.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = changepassword_aspx.__PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = changepassword_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = changepassword_aspx.__PageInspector_LoadHelper("EndRenderTracing");
    }
}
