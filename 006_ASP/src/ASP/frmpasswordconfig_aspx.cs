/*
 * Builds and renders the password configuration page, a content page on the master page.
 * FrameworkInitialize drives construction through __BuildControlTree, which registers
 * __BuildControlContent1 as the template for the master's ContentPlaceHolder1. That method adds a
 * script manager, four links and an update panel, and the panel's own template later builds the
 * labels, the masked password box and the OK and Cancel buttons. __RenderContent1 writes a
 * client-side password check and static markup between those children, addressing each by the
 * index at which it was added. Build and render steps report to optional tracing helpers found by
 * reflection.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Drawing;
    using System.Data.SqlClient;
    using System.Web.Security;
    using System.Web.Caching;
    using System.Data.SqlClient;
    using System.Web.Security;
    
    /// <summary>
    /// Page handler class. The control fields it assigns (ScriptManager1, A1, msgLabel, txtNewPwd,
    /// btnOk and the rest) and the btnOk_Click and btnCancel_Click handlers it wires up are not
    /// declared here, so they come from the frmPasswordConfig base class.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class frmpasswordconfig_aspx : global::frmPasswordConfig, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set at the end of the first constructor run, so the string resource and dependency list
        /// below are read once and then reused by every later instance of the page.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Shared string resource holding long runs of static markup. FrameworkInitialize installs
        /// it on each instance so that WriteUTF8ResourceString in __RenderContent1 can copy slices
        /// out of it.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the four paths listed in the constructor, filled once and attached to
        /// each instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// Tracing hooks resolved once, when the class is first used. Each may be null; the
        /// matching wrapper method then skips the call, so page building and rendering work the
        /// same with or without the tracing assembly.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = ASP.frmpasswordconfig_aspx.__PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Paired with EndRenderTracing below; __RenderContent1 calls the two around every piece of
        /// output it writes.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = ASP.frmpasswordconfig_aspx.__PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = ASP.frmpasswordconfig_aspx.__PageInspector_LoadHelper("EndRenderTracing");

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public frmpasswordconfig_aspx() {
            string[] dependencies;
            // Set on every instance, before the once-only block, because it is per-object state
            // and not shared.
            this.AppRelativeVirtualPath = "~/frmPasswordConfig.aspx";
            // First instance only: later constructions find the flag set and reuse the static
            // values already stored.
            if ((ASP.frmpasswordconfig_aspx.__initialized == false)) {
                ASP.frmpasswordconfig_aspx.__stringResource = this.ReadStringResource();
                // The page, the master page and both code files, in that order, wrapped into a
                // dependency object.
                dependencies = new string[4];
                dependencies[0] = "~/frmPasswordConfig.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/frmPasswordConfig.aspx.cs";
                ASP.frmpasswordconfig_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.frmpasswordconfig_aspx.__initialized = true;
            }
            // Set on every instance, outside the once-only block. ScriptTimeout is measured in
            // seconds.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the script manager, stores it in the inherited ScriptManager1 field and ties it
        /// to this page as its template control. It is the first child added to the content region,
        /// ahead of UpdatePanel1, which needs a script manager on the page for partial updates.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager __BuildControlScriptManager1() {
            System.Web.UI.ScriptManager __ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            // Trace payload used by every builder: slot 0 holds the control, slot 1 stays null,
            // and the remaining three values are passed to the helper unchanged.
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "ScriptManager1";
            __parameters[0] = @__ctrl;
            __parameters[2] = 951;
            __parameters[3] = 80;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name with throwOnError set to
        /// false, so a missing assembly yields null instead of an exception. It then returns the
        /// named public method, or null when the type or the method is absent. All three wrappers
        /// below accept a null result.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpers;
            helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.V" +
                    "isualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicK" +
                    "eyToken=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                // GetMethod returns null when the type has no public method of that name, which
                // the wrappers treat the same as a missing type.
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the helper with a null target, as for a static method, only when it was found.
        /// Otherwise the call does nothing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((ASP.frmpasswordconfig_aspx.__PageInspector_SetTraceDataMethod != null)) {
                ASP.frmpasswordconfig_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a traced span around one piece of render output. The payload carries the writer in
        /// slot 0 and, when rendering, the page's virtual path in slot 1.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.frmpasswordconfig_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.frmpasswordconfig_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the matching begin call. Its payload holds only the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.frmpasswordconfig_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.frmpasswordconfig_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Text for A1. It has no ID and no field, so it can be reached only as A1's child control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Change Password");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 2609;
            __parameters[3] = 15;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the change-password link. The ~ in HRef is resolved against the application root
        /// when the anchor renders. The literal from __BuildControl__control2 is added through
        /// IParserAccessor, which makes it the anchor's inner content rather than a sibling.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControlA1() {
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.A1 = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "A1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            @__ctrl.HRef = "~/ChangePassword.aspx";
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parameters[0] = @__ctrl;
            __parameters[2] = 2540;
            __parameters[3] = 88;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Link text for linkAddDomain. It keeps the line break and indentation from the markup,
        /// and the browser collapses that whitespace to a single space when it displays the text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl __ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Configure\r\n                                                Password");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 3686;
            __parameters[3] = 67;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Despite its name, this link points back to this same page, so following it reloads the
        /// form with a fresh GET request instead of a postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControllinkAddDomain() {
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.linkAddDomain = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "linkAddDomain";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            @__ctrl.HRef = "~/frmPasswordConfig.aspx";
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parameters[0] = @__ctrl;
            __parameters[2] = 3603;
            __parameters[3] = 154;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The leading line break and spaces render as whitespace before the visible link text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control4() {
            System.Web.UI.LiteralControl __ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                Backup Settings");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 4804;
            __parameters[3] = 65;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The HRef has no ~ prefix, so it stays relative to the folder of the current page instead
        /// of being resolved from the application root.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControlA2() {
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.A2 = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "A2";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            @__ctrl.HRef = "frmAutomationSettings.aspx";
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control4();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parameters[0] = @__ctrl;
            __parameters[2] = 4730;
            __parameters[3] = 143;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control5() {
            System.Web.UI.LiteralControl __ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Backup Download Settings");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 6023;
            __parameters[3] = 24;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern as A2: a relative HRef and a single literal child holding the link text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControlA3() {
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.A3 = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "A3";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            @__ctrl.HRef = "frmBackupDownload.aspx";
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control5();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parameters[0] = @__ctrl;
            __parameters[2] = 5953;
            __parameters[3] = 98;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening static markup inside the update panel: nested layout tables, the section heading
        /// and a help note. It ends inside an open table cell that will hold msgLabel, so the
        /// literals that follow must close what this one opens.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl __ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <table width=\"98%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                        <tr>\r\n                            <td align=\"left\" valign=\"top\">\r\n                                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"sidestroke\">\r\n                                    <tr>\r\n                                        <td align=\"left\" valign=\"top\" style=\"width: 99%\">\r\n                                            <table width=\"100%\" id=\"Table1\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                                <tr>\r\n                                                    <td align=\"left\" colspan=\"3\">\r\n                                                        <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" class=\"sidestroke\">\r\n                                                            <tr>\r\n                                                                <td height=\"20\">\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr height=\"25\" class=\"sidestroke\">\r\n                                                                <td width=\"14\" align=\"left\" valign=\"top\">\r\n                                                                    &nbsp;\r\n                                                                </td>\r\n                                                                <td width=\"293\" valign=\"middle\" class=\"bl\">\r\n                                                                    Password Configuration\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                        </table>\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td width=\"1%\">\r\n                                                        &nbsp;\r\n                                                    </td>\r\n                                                    <td style=\"width: 81%\" valign=\"top\">\r\n                                                        <table width=\"100%\" border=\"0\" align=\"left\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                                            <tr>\r\n                                                                <td align=\"left\" class=\"adheading\" colspan=\"2\" style=\"height: 20px\">\r\n                                                                </td>\r\n                                                                <td align=\"left\" style=\"height: 20px\">\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td class=\"help\" colspan=\"2\" align=\"left\">\r\n                                                                    Generic Password\r\n                                                                </td>\r\n                                                                <td align=\"left\">\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td class=\"ver11\" style=\"width: 100%; height: 25px;\" colspan=\"3\">\r\n                                                                    <span style=\"color: Green\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; This password\r\n                                                                        will be used to set the default password for the users that are being restored from\r\n                                                                        deleted objects. If password is not specified then restored user will be set to\r\n                                                                        'Soldevik123@'. </span>\r\n                                                                </td>                                                               \r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td class=\"ver11\" style=\"text-align: left;\" align=\"right\" colspan=\"2\">\r\n                                                                    &nbsp;");
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            __parameters[0] = @__ctrl;
            __parameters[2] = 8835;
            __parameters[3] = 4783;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlmsgLabel() {
            System.Web.UI.WebControls.Label __ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.msgLabel = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "msgLabel";
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(8D, System.Web.UI.WebControls.UnitType.Point));
            // Bold 8-point green text, built from red 0, green 192 and blue 0.
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0))))) ;
            __parameters[0] = @__ctrl;
            __parameters[2] = 13618;
            __parameters[3] = 105;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl __ctrl;
            // Whitespace and a non-breaking space separating msgLabel from lblPwd inside the same
            // cell.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    &nbsp;");
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            __parameters[0] = @__ctrl;
            __parameters[2] = 13723;
            __parameters[3] = 76;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblPwd() {
            System.Web.UI.WebControls.Label __ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPwd = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPwd";
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(8D, System.Web.UI.WebControls.UnitType.Point));
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0))))) ;
            __parameters[0] = @__ctrl;
            __parameters[2] = 13799;
            __parameters[3] = 103;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control9() {
            System.Web.UI.LiteralControl __ctrl;
            // Closes the message row, adds a spacer row and opens the centred row with the
            // required-field asterisk and the Password caption that come right before txtNewPwd.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td align=\"right\" class=\"ver11\" height=\"5px\" style=\"width: 317px\">\r\n                                                                </td>\r\n                                                                <td align=\"left\">\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td class=\"ver11\" style=\"width: 100%\" colspan=\"3\" align=\"center\">\r\n                                                                    <span style=\"color: #ff3300\">*</span>Password : &nbsp;\r\n                                                                    ");
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            __parameters[0] = @__ctrl;
            __parameters[2] = 13902;
            __parameters[3] = 1019;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtNewPwd() {
            System.Web.UI.WebControls.TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtNewPwd = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNewPwd";
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "smf1");
            @__ctrl.MaxLength = 30;
            __parameters[0] = @__ctrl;
            __parameters[2] = 14921;
            __parameters[3] = 93;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl __ctrl;
            // Closes the password row, adds spacer rows and opens the centred cell that holds both
            // buttons.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                </td>                                                              \r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td align=\"right\" class=\"ver11\" height=\"5px\" style=\"width: 317px\">\r\n                                                                </td>\r\n                                                                <td align=\"left\">\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td class=\"help\" colspan=\"2\">\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td class=\"bllight2\" colspan=\"2\" height=\"25\">\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                            <tr>\r\n                                                                <td align=\"center\" colspan=\"2\" height=\"25\">\r\n                                                                    ");
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            __parameters[0] = @__ctrl;
            __parameters[2] = 15014;
            __parameters[3] = 1549;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnOk() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnOk = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOk";
            @__ctrl.ImageUrl = "~/adimages/ok.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: hand");
            // Runs fnPwd before any postback. When the box is empty or starts with a space the
            // script returns false and the click is cancelled; otherwise it returns nothing and
            // the form posts back.
            @__ctrl.OnClientClick = "javascript:return fnPwd();";
            // Server handler attached while the control is built, so the click raised on postback
            // reaches btnOk_Click.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnOk_Click);
            __parameters[0] = @__ctrl;
            __parameters[2] = 16563;
            __parameters[3] = 233;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control11() {
            System.Web.UI.LiteralControl __ctrl;
            // Non-breaking space and whitespace placing the Cancel button beside the OK button.
            @__ctrl = new System.Web.UI.LiteralControl("&nbsp;\r\n                                                                    ");
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            __parameters[0] = @__ctrl;
            __parameters[2] = 16796;
            __parameters[3] = 76;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnCancel = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.ImageUrl = "~/adimages/cancel.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: hand");
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
            __parameters[0] = @__ctrl;
            __parameters[2] = 16872;
            __parameters[3] = 202;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control12() {
            System.Web.UI.LiteralControl __ctrl;
            // Closes the cells, rows and tables opened by the earlier literals in this template.
            // The markup is well formed only when all of these pieces render together and in
            // order.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                        </table>\r\n                                                    </td>\r\n                                                    <td width=\"2%\" align=\"left\" valign=\"top\" class=\"arbl11\">\r\n                                                        &nbsp;\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td colspan=\"3\" align=\"left\" valign=\"top\" class=\"arbl11\">\r\n                                                        &nbsp;\r\n                                                    </td>\r\n                                                </tr>\r\n                                            </table>\r\n                                        </td>\r\n                                    </tr>\r\n                                </table>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                    ");
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            __parameters[0] = @__ctrl;
            __parameters[2] = 17074;
            __parameters[3] = 1198;
            __parameters[4] = true;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for UpdatePanel1, called with the panel's content container. It alternates
        /// static literals with server controls and adds each one in document order through
        /// IParserAccessor. The order matters because the literals open and close the table cells
        /// the controls sit in. No render delegate is set, so the container renders its children in
        /// the order added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control6(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control7();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Label __ctrl2;
            __ctrl2 = this.__BuildControlmsgLabel();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
            __ctrl3 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Label __ctrl4;
            __ctrl4 = this.__BuildControllblPwd();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
            __ctrl5 = this.__BuildControl__control9();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.TextBox __ctrl6;
            __ctrl6 = this.__BuildControltxtNewPwd();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.LiteralControl __ctrl7;
            __ctrl7 = this.__BuildControl__control10();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.ImageButton __ctrl8;
            __ctrl8 = this.__BuildControlbtnOk();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.LiteralControl __ctrl9;
            __ctrl9 = this.__BuildControl__control11();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.ImageButton __ctrl10;
            __ctrl10 = this.__BuildControlbtnCancel();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.LiteralControl __ctrl11;
            __ctrl11 = this.__BuildControl__control12();
            __parser.AddParsedSubObject(__ctrl11);
        }
        
        /// <summary>
        /// Creates the panel and gives it a CompiledTemplateBuilder wrapping
        /// __BuildControl__control6. The template is not run here but when the panel builds its
        /// content; only then are msgLabel, lblPwd, txtNewPwd, btnOk and btnCancel assigned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel __ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            object[] __parameters = new object[5];
            @__ctrl.TemplateControl = this;
            System.Web.UI.BuildTemplateMethod __buildMethod = this.__BuildControl__control6;
            System.Web.UI.CompiledTemplateBuilder __builder = new System.Web.UI.CompiledTemplateBuilder(__buildMethod);
            @__ctrl.ContentTemplate = __builder;
            @__ctrl.ID = "UpdatePanel1";
            __parameters[0] = @__ctrl;
            __parameters[2] = 8746;
            __parameters[3] = 9580;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for the master page's ContentPlaceHolder1. It adds six children in a fixed
        /// order: ScriptManager1 at index 0, A1 at 1, linkAddDomain at 2, A2 at 3, A3 at 4 and
        /// UpdatePanel1 at 5. __RenderContent1 renders them by these indexes, so adding, removing
        /// or reordering a child here needs the matching change there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.ScriptManager __ctrl1;
            __ctrl1 = this.__BuildControlScriptManager1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl2;
            __ctrl2 = this.__BuildControlA1();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl3;
            __ctrl3 = this.__BuildControllinkAddDomain();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl4;
            __ctrl4 = this.__BuildControlA2();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl5;
            __ctrl5 = this.__BuildControlA3();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.UpdatePanel __ctrl6;
            __ctrl6 = this.__BuildControlUpdatePanel1();
            __parser.AddParsedSubObject(__ctrl6);
            // Replaces the container's default child rendering with __RenderContent1, which
            // interleaves script and static markup with the six children.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// Writes this content region. Short static pieces are written as string literals, and long
        /// runs are copied from the shared string resource with WriteUTF8ResourceString, given a
        /// start and a size within it. Every piece sits between a begin and end tracing call, and
        /// slot 1 of each begin payload carries the page's virtual path.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 427;
            __parameters[3] = 137;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            // Emits the fnPwd script that btnOk calls before posting back. The script is split
            // around three writes of txtNewPwd.ClientID, so it finds the password box by the ID
            // the browser actually receives, which includes the prefixes of the naming containers
            // around it.
            __w.Write("\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n    function fnPwd()\r" +
                    "\n    {    \r\n       var PwdTxt=document.getElementById(\'");
            Object[] objectArray1 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray1);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 564;
            __parameters[3] = 24;
            __parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(__parameters);
            __w.Write(this.txtNewPwd.ClientID);
            Object[] objectArray2 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray2);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 588;
            __parameters[3] = 58;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            // PwdTxt holds only the value, while txtpwd holds the element itself so that focus()
            // can be called on it.
            __w.Write("\').value;    \r\n       var txtpwd=document.getElementById(\'");
            Object[] objectArray3 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray3);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 646;
            __parameters[3] = 24;
            __parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(__parameters);
            __w.Write(this.txtNewPwd.ClientID);
            Object[] objectArray4 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray4);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 670;
            __parameters[3] = 103;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            // Rejects an empty value or one whose first character is a space. For example ' abc'
            // fails, while 'abc ' passes because only charAt(0) is checked.
            __w.Write("\');    \r\n        if(PwdTxt == \"\"||PwdTxt.charAt(0)==\' \')\r\n        {\r\n         document.get" +
                    "ElementById(\'");
            Object[] objectArray5 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray5);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 773;
            __parameters[3] = 24;
            __parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(__parameters);
            __w.Write(this.txtNewPwd.ClientID);
            Object[] objectArray6 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray6);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 797;
            __parameters[3] = 154;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            // On failure the script clears the box, focuses it, shows an alert and returns false,
            // which cancels the click. On success it reaches the end of the function without a
            // return value, which lets the click continue.
            __w.Write("\').value=\"\";\r\n         txtpwd.focus();\r\n         alert(\'Please enter value for " +
                    "password\');\t\r\n         return false;\r\n        }\r\n    }\r\n    </script>\r\n    ");
            Object[] objectArray7 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray7);
            // Index 0 is ScriptManager1, rendered right after the script block.
            parameterContainer.Controls[0].RenderControl(__w);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 1031;
            __parameters[3] = 1509;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            // Copies the resource slice starting at 8224 with size 1509. The final true flags the
            // slice as ASCII-only for the writer.
            this.WriteUTF8ResourceString(__w, 8224, 1509, true);
            Object[] objectArray8 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray8);
            // Index 1 is A1, the change-password link.
            parameterContainer.Controls[1].RenderControl(__w);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 2628;
            __parameters[3] = 975;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            this.WriteUTF8ResourceString(__w, 9733, 975, true);
            Object[] objectArray9 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray9);
            // Index 2 is linkAddDomain, the link back to this page.
            parameterContainer.Controls[2].RenderControl(__w);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 3757;
            __parameters[3] = 973;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            this.WriteUTF8ResourceString(__w, 10708, 973, true);
            Object[] objectArray10 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray10);
            // Index 3 is A2.
            parameterContainer.Controls[3].RenderControl(__w);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 4873;
            __parameters[3] = 1080;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            this.WriteUTF8ResourceString(__w, 11681, 1080, true);
            Object[] objectArray11 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray11);
            // Index 4 is A3.
            parameterContainer.Controls[4].RenderControl(__w);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 6051;
            __parameters[3] = 2695;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            this.WriteUTF8ResourceString(__w, 12761, 2695, true);
            Object[] objectArray12 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray12);
            // Index 5 is UpdatePanel1, which renders the template content built by
            // __BuildControl__control6.
            parameterContainer.Controls[5].RenderControl(__w);
            __parameters = new object[5];
            __parameters[0] = __w;
            __parameters[1] = "/ADInteractionWeb/frmPasswordConfig.aspx";
            __parameters[2] = 18326;
            __parameters[3] = 80;
            __parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(__parameters);
            // Closing tags for the layout opened by the earlier static pieces in this region.
            __w.Write("      \r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n");
            Object[] objectArray13 = new object[] { __w };
            this.__PageInspector_EndRenderTracing(objectArray13);
        }
        
        /// <summary>
        /// Sets the master page before anything else, because the master must be known before
        /// content templates are attached. InitializeCulture runs next, so culture settings are in
        /// place before controls are built. Registering the Content1 builder under
        /// ContentPlaceHolder1 requires the master page to define a placeholder with that ID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(frmpasswordconfig_aspx __ctrl) {
            __ctrl.MasterPageFile = "~/MasterPage.master";
            this.InitializeCulture();
            System.Web.UI.BuildTemplateMethod __buildMethod = new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1);
            System.Web.UI.CompiledTemplateBuilder __builder = new System.Web.UI.CompiledTemplateBuilder(__buildMethod);
            this.AddContentTemplate("ContentPlaceHolder1", __builder);
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Trailing line break after the content block, added directly to the page.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Order of setup: base initialisation first, then the shared string resource so later
        /// WriteUTF8ResourceString calls can read from it, then the control tree, then the file
        /// dependencies. Request validation is switched on last, so form, query string and cookie
        /// values are checked for markup-like input when the page reads them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.frmpasswordconfig_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.frmpasswordconfig_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed value identifying this page type. It stays the same across requests, which keeps
        /// view state checks consistent between them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1944961755;
        }
        
        /// <summary>
        /// Entry point as an IHttpHandler. It hands the whole page lifecycle to the base
        /// implementation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
