/*
 * Builds and renders the email settings page: a form for the SMTP server, sender and recipient
 * addresses, port, secure-connection and notification options, and optional credentials, placed
 * into the master page's ContentPlaceHolder1. The constructor fills two static caches once, and
 * FrameworkInitialize uses them, sets the master page and registers the content template. Small
 * builder methods each create one control, store it in the inherited member of the same name,
 * configure it and return it to a parent builder that adds it in document order. The content
 * render delegate writes markup and client script between the five top-level children, inserting
 * each control's ClientID so the script can find it. Every built control and every write is also
 * reported to optional tracing helpers that are looked up by reflection and skipped when absent.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Hosting;
    using System.Web.Script.Services;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Serves ~/EmailSettings.aspx as an HTTP handler on top of EmailSettings, which supplies the
    /// control members and the two Click handlers wired below. Nothing in this class reads or saves
    /// settings. It only builds the control tree, wires events and writes the page's markup and
    /// script.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class emailsettings_aspx : EmailSettings, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true by the first constructor run, so later instances skip re-reading the string
        /// resource and rebuilding the dependency list and reuse the two static fields below. It is
        /// a plain static bool with no lock around the check.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Handle to the page's embedded string resource, read once in the constructor.
        /// FrameworkInitialize installs it with SetStringResourcePointer, and each
        /// WriteUTF8ResourceString call in the render method then copies a slice of it by offset
        /// and length. Without that pointer, those slices cannot be written.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped form of the four paths listed in the constructor. It is built once and then
        /// registered on each request by AddWrappedFileDependencies in FrameworkInitialize, so the
        /// same dependency set is attached to every instance of the page.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for each request's page instance. It sets the page's virtual path, fills the static
        /// caches on the first run only, and then sets the script timeout every time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public emailsettings_aspx() {
            string[] dependencies;
            // Gives the page its app-relative identity. The same path is the first file dependency
            // and is also the HRef of the A1 anchor, so that link points back to this page.
            this.AppRelativeVirtualPath = "~/EmailSettings.aspx";
            // Only the first instance takes this branch. After __initialized becomes true,
            // constructors go straight to the script timeout, and the cached resource and
            // dependency objects are shared by every later instance.
            if ((global::ASP.emailsettings_aspx.@__initialized == false)) {

                global::ASP.emailsettings_aspx.@__stringResource = this.ReadStringResource();
                // Four entries: the page markup, the master page, the master page's code file and
                // this page's code file. The array size must grow if another path is added, or the
                // extra index assignment throws IndexOutOfRangeException.
                dependencies = new string[4];
                dependencies[0] = "~/EmailSettings.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/EmailSettings.aspx.cs";
                global::ASP.emailsettings_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.emailsettings_aspx.@__initialized = true;
            }
            // Sets HttpServerUtility.ScriptTimeout, measured in seconds, for the request this
            // instance serves. The value is applied anew in every constructor call, not only in
            // the first-run branch above.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates ScriptManager1 as the first child of the content region. It has to come before
        /// updtpnlDomian in the tree, because an UpdatePanel looks up the page's ScriptManager
        /// while it initializes, and the manager must appear before any control that needs it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "ScriptManager1";
            // Passes the new control and its position values to the optional SetTraceData helper.
            // When the tracing assembly is not present, the call does nothing, so the control ends
            // up configured exactly the same either way.
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        424,
                        80,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// This field and the two below are resolved once, when the type is initialized. Each stays
        /// null if the tracing type or the named method cannot be found, and the three wrapper
        /// methods test for null before every use.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.emailsettings_aspx.__PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.emailsettings_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.emailsettings_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Resolves a helper method by name from a tracing type given by its assembly-qualified
        /// name. Type.GetType is called with throwOnError false, so a missing assembly yields null
        /// rather than an exception. GetMethod likewise returns null when no public method has that
        /// name, so either failure turns every tracing call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visu" +
                    "alStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKey" +
                    "Token=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static SetTraceData helper, with a null target, when it was found. The
        /// argument array is passed through unchanged. Builder methods call this after configuring
        /// each control, so the helper sees the finished control.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.emailsettings_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.emailsettings_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Called just before each piece of output in the render method. In that method, every
        /// begin is followed, once the write is done, by a call to __PageInspector_EndRenderTracing
        /// with the same writer, so that begins and ends always pair up.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.emailsettings_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.emailsettings_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the tracing span opened by the most recent begin call. It receives only the
        /// writer. Like the other wrappers, it does nothing when its helper was not resolved.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.emailsettings_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.emailsettings_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Creates the fixed text Available Domains, which becomes the only child of linkDomains.
        /// It is a LiteralControl, so the text is written as it stands without HTML encoding.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Available Domains");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        6017,
                        17,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds linkDomains as a server-side anchor to ~/Domains.aspx. Because it is an
        /// HtmlAnchor rather than plain markup, the tilde path is resolved against the application
        /// root when it renders, and the class attribute ver11 is written through
        /// IAttributeAccessor as a raw attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllinkDomains() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.linkDomains = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "linkDomains";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            @__ctrl.HRef = "~/Domains.aspx";
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            // The text child is added through IParserAccessor, the same route the page parser uses
            // for markup children, so it lands in the anchor's Controls collection and renders
            // between the opening and closing a tags.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        5946,
                        92,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Fixed text Add Domains, used only as the inner content of linkAddDomain.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Add Domains");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        7258,
                        11,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds linkAddDomain, a server-side anchor to ~/AddDomain.aspx styled like the other two
        /// navigation links. It renders as Controls[2] of the content region in __RenderContent1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllinkAddDomain() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.linkAddDomain = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "linkAddDomain";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            @__ctrl.HRef = "~/AddDomain.aspx";
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        7183,
                        90,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Fixed text Email Configuration, used as the inner content of A1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Email Configuration");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        8252,
                        19,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds A1, the third navigation anchor, which links to ~/EmailSettings.aspx, the page
        /// itself. Its position, and not its ID, is what ties it to the render method: it must stay
        /// the fourth child added in __BuildControlContent1, because it is rendered as Controls[3].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlA1() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.A1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "A1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            @__ctrl.HRef = "~/EmailSettings.aspx";
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        8184,
                        91,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the form markup inside the update panel's template. Its two wrapper divs call
        /// WebForm_FireDefaultButton with a fixed client id for the save button. Pressing Enter
        /// therefore targets SaveDSettingsImgBtn only while that button's ClientID renders as
        /// exactly that string, so renaming the button, the content placeholder or the naming
        /// containers above it changes that behaviour.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        <div id=\"divAddDomain\">\r\n                            <div id=\"ctl00_ContentPlaceHolder1_pnlAddDomain\" onkeypress=\"javascript:return WebForm_FireDefaultButton(event, 'ctl00_ContentPlaceHolder1_SaveDSettingsImgBtn')\">\r\n                                <div id=\"Div1\" onkeypress=\"javascript:return WebForm_FireDefaultButton(event, 'ctl00_ContentPlaceHolder1_SaveDSettingsImgBtn')\">\r\n                                    <table width=\"100%\" class=\"sidestroke\">\r\n                                        <tr>\r\n                                            <td align=\"left\">\r\n                                                <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" class=\"sidestroke\">\r\n                                                    <tr>\r\n                                                        <td height=\"20\">\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr style=\"height: 25px\" class=\"sidestroke\">\r\n                                                        <td width=\"14\" align=\"left\" valign=\"top\">\r\n                                                            &nbsp;\r\n                                                        </td>\r\n                                                        <td width=\"293\" valign=\"middle\" class=\"help\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        10364,
                        1483,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Heading label with the fixed text SMTP Settings. ApplyStyleSheetSkin runs before the ID
        /// and other properties are set, so values assigned here override anything a style sheet
        /// theme skin supplies. The inline font size is passed as a raw attribute rather than
        /// through the Style collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllabelOperation() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.labelOperation = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "labelOperation";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "font-size: 15px");
            @__ctrl.Text = "SMTP Settings ";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        11847,
                        104,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the heading table and opens the full-width cell that holds msgLabel, above the
        /// input rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                </table>\r\n                                            </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td>\r\n                                                <table width=\"100%\">\r\n                                                    <tr>\r\n                                                        <td colspan='2' bgcolor=\"#ffffff\" class=\"arial\" align=\"left\" style=\"width: 100%\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        11951,
                        703,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Message label in bold, coloured with RGB values 192, 0 and 0. Each failed check in
        /// validfunction empties its innerText before showing an alert, so an earlier message does
        /// not stay on screen beside the new alert. It starts with no text here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlmsgLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.msgLabel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "msgLabel";
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        12654,
                        89,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts the SMTP Server row: a right-aligned 40 percent label cell, then the 60 percent
        /// cell that SMTPTxt fills.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr>\r\n                                                        <td style=\"width: 40%\" align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                            SMTP Server :\r\n                                                        </td>\r\n                                                        <td style=\"width: 60%\" align=\"left\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        12743,
                        617,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// SMTP host box. MaxLength 128 renders as a maxlength attribute, which caps typing in the
        /// browser only. Each keypress calls the page script NoSpace with the box. validfunction
        /// rejects the form only when the box is empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SMTPTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "SMTPTxt";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "NoSpace(this);");
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 200px;");
            @__ctrl.MaxLength = 128;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        13360,
                        208,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts the From Email Address row, with the same 40 and 60 percent cell layout as the
        /// SMTP row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr>\r\n                                                        <td style=\"width: 40%\" align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                            From Email Address :\r\n                                                        </td>\r\n                                                        <td style=\"width: 60%\" align=\"left\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        13568,
                        624,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Sender address box, limited to 128 characters in the browser. validfunction requires it
        /// to be non-empty and to contain a match for the address pattern. On a pattern failure,
        /// the box is cleared and then focused.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlFrmEmailTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.FrmEmailTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "FrmEmailTxt";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "NoSpace(this);");
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 200px;");
            @__ctrl.MaxLength = 128;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        14192,
                        212,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts the To Email Address row, with the label and input cells laid out like the rows
        /// above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr>\r\n                                                        <td style=\"width: 40%\" align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                            To Email Address :\r\n                                                        </td>\r\n                                                        <td style=\"width: 60%\" align=\"left\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        14404,
                        622,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Recipient address box. Its browser limit is 50 characters, lower than the 128 of the
        /// SMTP and From boxes. A value that has no match for the address pattern makes
        /// validfunction clear the box and focus it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlToEmailTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.ToEmailTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "ToEmailTxt";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "NoSpace(this);");
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 200px;");
            @__ctrl.MaxLength = 50;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        15026,
                        210,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts the Port Number row, which holds txtPortNumber.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr>\r\n                                                        <td style=\"width: 40%\" align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                            Port Number :\r\n                                                        </td>\r\n                                                        <td style=\"width: 60%\" align=\"left\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        15236,
                        617,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Port box. Its onkeypress returns the result of isNumberKey, and a false return from a
        /// keypress handler cancels the key in the browser, so that function decides which keys are
        /// accepted. validfunction only requires it to be non-empty, and the server receives the
        /// text as typed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtPortNumber() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtPortNumber = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "txtPortNumber";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "return isNumberKey(this);");
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 200px;");
            @__ctrl.MaxLength = 50;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        15853,
                        224,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts a row whose label cell holds only a non-breaking space. This keeps the
        /// secure-connection checkbox aligned under the input column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                     <tr>\r\n                                                        <td style=\"width: 40%\" align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                             &nbsp;\r\n                                                        </td>\r\n                                                        <td style=\"width: 60%\" align=\"left\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        16077,
                        612,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Secure-connection checkbox with a visible label. It has no client script. Its checked
        /// state travels with the form on postback, and nothing in this class reads it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkEnableSSLorTLS() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkEnableSSLorTLS = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkEnableSSLorTLS";
            @__ctrl.Text = "Use Secure Connection (SSL / TLS)";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        16689,
                        95,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens an empty label cell followed by the input cell for the backup-completion checkbox.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr>\r\n                                                        <td align=\"right\" bgcolor=\"#FFFFFF\" class=\"arial\" style=\"width: 40%\" \r\n                                                            valign=\"middle\">\r\n                                                            </td>\r\n                                                        <td align=\"left\" style=\"width: 60%\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        16784,
                        608,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the backup-completion notification, with no client script attached. Its
        /// value reaches the server only when the save postback goes through.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkBackupMail() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkBackupMail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkBackupMail";
            @__ctrl.Text = "Enable backup completion email notification";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        17392,
                        168,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Same empty-label row layout, this time for the deletion-notification checkbox.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr>\r\n                                                        <td align=\"right\" bgcolor=\"#FFFFFF\" class=\"arial\" style=\"width: 40%\" \r\n                                                            valign=\"middle\">\r\n                                                            </td>\r\n                                                        <td align=\"left\" style=\"width: 60%\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        17560,
                        608,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the backup-deletion notification. Like chkBackupMail, it is inert on the
        /// client and only posts its state with the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkDeleteMail() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkDeleteMail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkDeleteMail";
            @__ctrl.Text = "Enable backup deletion email notification";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        18168,
                        166,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the row holding chkAuthentication. The label cell is empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    <tr>\r\n                                                        <td style=\"width: 40%\" align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                        </td>\r\n                                                        <td style=\"width: 60%\" align=\"left\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        18334,
                        542,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Authentication checkbox. Its onclick passes the rendered element id to fnAuthentication,
        /// which is written in the render method. One branch of that function shows divAuth and
        /// focuses the user name box. The other hides divAuth and blanks both credential boxes, so
        /// unchecking leaves no credentials to post.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkAuthentication() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkAuthentication = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkAuthentication";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "fnAuthentication(this.id);");
            @__ctrl.Text = "Authentication";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        18876,
                        113,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the options table and opens the centred cell where divAuth is placed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                    \r\n                                                </table>\r\n                                               \r\n                                            </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td height=\"10\">\r\n                                            </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                        <td align=\"center\">\r\n                                         ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        18989,
                        737,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts the credential table inside divAuth with the User Name label. Unlike most
        /// literals in the template, no TemplateControl is assigned to this one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    <table width=\"100%\">\r\n                                                        <tr>\r\n                                                         <td style=\"width: 40%\" align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                            User Name:\r\n                                                        </td>\r\n                                                        <td style=\"width: 60%\" align=\"left\">\r\n                                                           ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        19781,
                        570,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// User name box. Its width is set as a 200 pixel Unit through the Width property, unlike
        /// the style attribute used on the earlier boxes. It is limited to 50 characters and has
        /// NoSpace on each keypress.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlUsernametxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.Usernametxt = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "Usernametxt";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "NoSpace(this);");
            @__ctrl.MaxLength = 50;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        20351,
                        116,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the user name row and adds the Password label row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                        </tr> \r\n                                                        \r\n                                                        <tr>\r\n                                                            <td style=\"width: 40%\" align=\"right\" valign=\"middle\"  bgcolor=\"#FFFFFF\" class=\"arial\">\r\n                                                            Password:\r\n                                                        </td>\r\n                                                            <td style=\"width: 60%\" align=\"left\">\r\n                                                            ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        20467,
                        689,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Password box. TextBoxMode.Password makes it render as a password input, and a TextBox in
        /// that mode does not write its value back into the page when it re-renders, so a typed
        /// password is not echoed after a postback. It is limited to 50 characters and has NoSpace
        /// on keypress.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlPasswordTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.PasswordTxt = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "PasswordTxt";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "NoSpace(this);");
            @__ctrl.MaxLength = 50;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        21156,
                        136,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the credential table inside divAuth.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("                                                                \r\n                                                            </td>\r\n                                                        </tr>\r\n                                                    </table>\r\n                                                ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        21292,
                        306,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds divAuth as a server-side div, so that its ClientID can be written into the
        /// script. An inline display none hides it when the page first renders. Its five children
        /// are added in document order: user label, user box, password label, password box and the
        /// closing markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControldivAuth() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.divAuth = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "divAuth";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display: none");
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control17();
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControlUsernametxt();
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control18();
            System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = this.@__BuildControlPasswordTxt();
            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control19();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(@__ctrl6);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        19726,
                        1878,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the divAuth cell and opens the button row, a centred 96 percent wide table with a
        /// right-aligned first cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                          </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td align=\"center\">\r\n                                                <table align=\"center\" border=\"0\" cellpadding=\"0\" cellspacing=\"2\" width=\"96%\">\r\n                                                    <tr>\r\n                                                        <td align=\"right\" height=\"30\" valign=\"middle\" width=\"48%\">\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        21604,
                        570,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Save button. OnClientClick renders return validfunction(), so when a check fails and
        /// returns false the browser cancels the submit and SaveDSettingsImgBtn_Click is not
        /// raised. When the checks pass, the postback raises that handler. Its client id is also
        /// written as fixed text in the markup that sets Enter as the default key.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlSaveDSettingsImgBtn() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SaveDSettingsImgBtn = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SaveDSettingsImgBtn";
            @__ctrl.ImageUrl = "~/adimages/save.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "border-width: 0px;");
            @__ctrl.OnClientClick = "return validfunction();";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.SaveDSettingsImgBtn_Click);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        22174,
                        259,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the save cell and opens the cancel cell, which also contains an empty anchor with
        /// href set to #.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                        <td align=\"left\" valign=\"middle\" width=\"48%\">\r\n                                                            <a href=\"#\"></a>\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        22433,
                        306,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Cancel button. It has no client-side check, so each click posts back and raises
        /// CancelImgBtn_Click, even when the form fields are empty or invalid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlCancelImgBtn() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.CancelImgBtn = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "CancelImgBtn";
            @__ctrl.ImageUrl = "~/adimages/cancel.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "border-width: 0px;");
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.CancelImgBtn_Click);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        22739,
                        206,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes every table and div opened by __BuildControl__control6, which ends the template's
        /// markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                </table>\r\n                                            </td>\r\n                                        </tr>\r\n                                    </table>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        22945,
                        454,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the update panel's content container. All 27 pieces, literals and controls alike,
        /// are built first and then added in document order. This container has no custom render
        /// delegate, so the order of the AddParsedSubObject calls is the order in which the pieces
        /// render.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control6();
            System.Web.UI.WebControls.Label @__ctrl3;
            @__ctrl3 = this.@__BuildControllabelOperation();
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control7();
            System.Web.UI.WebControls.Label @__ctrl5;
            @__ctrl5 = this.@__BuildControlmsgLabel();
            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control8();
            System.Web.UI.WebControls.TextBox @__ctrl7;
            @__ctrl7 = this.@__BuildControlSMTPTxt();
            System.Web.UI.LiteralControl @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control9();
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControlFrmEmailTxt();
            System.Web.UI.LiteralControl @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control10();
            System.Web.UI.WebControls.TextBox @__ctrl11;
            @__ctrl11 = this.@__BuildControlToEmailTxt();
            System.Web.UI.LiteralControl @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control11();
            System.Web.UI.WebControls.TextBox @__ctrl13;
            @__ctrl13 = this.@__BuildControltxtPortNumber();
            System.Web.UI.LiteralControl @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control12();
            System.Web.UI.WebControls.CheckBox @__ctrl15;
            @__ctrl15 = this.@__BuildControlchkEnableSSLorTLS();
            System.Web.UI.LiteralControl @__ctrl16;
            @__ctrl16 = this.@__BuildControl__control13();
            System.Web.UI.WebControls.CheckBox @__ctrl17;
            @__ctrl17 = this.@__BuildControlchkBackupMail();
            System.Web.UI.LiteralControl @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control14();
            System.Web.UI.WebControls.CheckBox @__ctrl19;
            @__ctrl19 = this.@__BuildControlchkDeleteMail();
            System.Web.UI.LiteralControl @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control15();
            System.Web.UI.WebControls.CheckBox @__ctrl21;
            @__ctrl21 = this.@__BuildControlchkAuthentication();
            System.Web.UI.LiteralControl @__ctrl22;
            @__ctrl22 = this.@__BuildControl__control16();
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl23;
            @__ctrl23 = this.@__BuildControldivAuth();
            System.Web.UI.LiteralControl @__ctrl24;
            @__ctrl24 = this.@__BuildControl__control20();
            System.Web.UI.WebControls.ImageButton @__ctrl25;
            @__ctrl25 = this.@__BuildControlSaveDSettingsImgBtn();
            System.Web.UI.LiteralControl @__ctrl26;
            @__ctrl26 = this.@__BuildControl__control21();
            System.Web.UI.WebControls.ImageButton @__ctrl27;
            @__ctrl27 = this.@__BuildControlCancelImgBtn();
            System.Web.UI.LiteralControl @__ctrl28;
            @__ctrl28 = this.@__BuildControl__control22();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(@__ctrl17);
            @__parser.AddParsedSubObject(@__ctrl18);
            @__parser.AddParsedSubObject(@__ctrl19);
            @__parser.AddParsedSubObject(@__ctrl20);
            @__parser.AddParsedSubObject(@__ctrl21);
            @__parser.AddParsedSubObject(@__ctrl22);
            @__parser.AddParsedSubObject(@__ctrl23);
            @__parser.AddParsedSubObject(@__ctrl24);
            @__parser.AddParsedSubObject(@__ctrl25);
            @__parser.AddParsedSubObject(@__ctrl26);
            @__parser.AddParsedSubObject(@__ctrl27);
            @__parser.AddParsedSubObject(@__ctrl28);
        }
        
        /// <summary>
        /// Creates updtpnlDomian. Its ContentTemplate wraps __BuildControl__control5 in a
        /// CompiledTemplateBuilder, so the form controls are created when the panel instantiates
        /// that template, not by this method. With the panel's default settings, postbacks from the
        /// buttons inside it are handled as partial updates of the panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlupdtpnlDomian() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.updtpnlDomian = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control5));
            @__ctrl.ID = "updtpnlDomian";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        10274,
                        13179,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the five top-level children of the content region, in this order: ScriptManager1,
        /// linkDomains, linkAddDomain, A1 and updtpnlDomian. __RenderContent1 renders them by index
        /// 0 to 4, so inserting or reordering a child here shifts those indices and places the
        /// wrong control between the static blocks.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.ScriptManager @__ctrl2;
            @__ctrl2 = this.@__BuildControlScriptManager1();
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl3;
            @__ctrl3 = this.@__BuildControllinkDomains();
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl4;
            @__ctrl4 = this.@__BuildControllinkAddDomain();
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl5;
            @__ctrl5 = this.@__BuildControlA1();
            System.Web.UI.UpdatePanel @__ctrl6;
            @__ctrl6 = this.@__BuildControlupdtpnlDomian();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(@__ctrl6);
            // Replaces the container's default rendering of its children. From here on,
            // __RenderContent1 writes the static markup and script itself and renders each child
            // explicitly at its position.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the content region in document order. First comes whitespace and the
        /// ScriptManager, then a resource slice, then the fnAuthentication and validfunction script
        /// built from fixed text and control ClientIDs, and then the three links and the update
        /// panel, each preceded by a resource slice. Static text is written directly instead of
        /// being stored as controls.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        418,
                        6,
                        true});
            // Each Begin and End pair wraps exactly one write, so that when tracing is active it
            // can tie that output to a span of the source markup. Without the helper, the pairs do
            // nothing and only the writes have any effect.
            @__w.Write("\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[0] is ScriptManager1, the first child added in __BuildControlContent1.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        504,
                        785,
                        true});
            // Copies 785 bytes starting at offset 18398 of the string resource installed in
            // FrameworkInitialize. These offsets only match that resource, so they have to change
            // along with it.
            this.WriteUTF8ResourceString(@__w, 18398, 785, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1289,
                        21,
                        false});
            // ClientID gives the id the div actually renders with, naming-container prefixes
            // included. The script can therefore find the element even though its markup ID is
            // just divAuth.
            @__w.Write(this.divAuth.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1310,
                        64,
                        true});
            // Continues fnAuthentication: in this branch divAuth is made visible, and the next
            // lookup, of the user name box, is completed with its ClientID.
            @__w.Write("\').style.display=\"block\";\r\n            document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1374,
                        25,
                        false});
            @__w.Write(this.Usernametxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1399,
                        86,
                        true});
            // Focuses the user name box, then opens the else branch, which hides divAuth again.
            @__w.Write("\').focus();\r\n        }\r\n        else\r\n        {\r\n            document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1485,
                        21,
                        false});
            @__w.Write(this.divAuth.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1506,
                        63,
                        true});
            // Still in the else branch: after hiding the div, the script looks up the user name
            // box in order to clear it.
            @__w.Write("\').style.display=\"none\";\r\n            document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1569,
                        25,
                        false});
            @__w.Write(this.Usernametxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1594,
                        51,
                        true});
            // Clears the user name box and starts the lookup of the password box, which is cleared
            // in the same way.
            @__w.Write("\').value=\"\";\r\n            document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1645,
                        25,
                        false});
            @__w.Write(this.PasswordTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1670,
                        104,
                        true});
            // Closes fnAuthentication and begins validfunction. validfunction first gathers the
            // SMTP, From, To, authentication, password, user name and port elements into
            // variables, each by its ClientID.
            @__w.Write("\').value=\"\";\r\n        }\r\n    }\r\nfunction validfunction()\r\n{\r\n\r\n        txtSmtp=document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1774,
                        21,
                        false});
            // The SMTP box's ClientID completes the txtSmtp lookup. The fragments that follow
            // finish the remaining lookups in the same pattern.
            @__w.Write(this.SMTPTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1795,
                        46,
                        true});
            @__w.Write("\');\r\n        txtFrom=document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1841,
                        25,
                        false});
            @__w.Write(this.FrmEmailTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1866,
                        44,
                        true});
            @__w.Write("\');\r\n        txtTo=document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1910,
                        24,
                        false});
            @__w.Write(this.ToEmailTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1934,
                        46,
                        true});
            @__w.Write("\');\r\n        chkAuth=document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        1980,
                        31,
                        false});
            // The authentication checkbox is fetched into chkAuth alongside the text boxes. None
            // of the text written directly here refers to chkAuth.
            @__w.Write(this.chkAuthentication.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2011,
                        45,
                        true});
            @__w.Write("\');\r\n        txtPwd=document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2056,
                        25,
                        false});
            @__w.Write(this.PasswordTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2081,
                        47,
                        true});
            @__w.Write("\');\r\n        txtUsr = document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2128,
                        25,
                        false});
            @__w.Write(this.Usernametxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2153,
                        51,
                        true});
            @__w.Write("\');\r\n        var portno = document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2204,
                        27,
                        false});
            // The port box is fetched last, into a local var named portno. The other elements are
            // assigned without var.
            @__w.Write(this.txtPortNumber.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2231,
                        165,
                        true});
            @__w.Write("\');\r\n        \r\n        var reg=/\\w+([-+.\']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*/;\r\n        \r\n        if(txtSmtp.value==\"\")\r\n        {\r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2396,
                        22,
                        false});
            // Each failed check follows the same steps: empty msgLabel, show an alert, focus the
            // box at fault and return false, which through OnClientClick stops the save postback.
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2418,
                        218,
                        true});
            @__w.Write("\').innerText=\"\";\r\n        alert(\'Please Provide SMTP Server\');         \r\n        txtSmtp.focus();\r\n        return false;\r\n        }\r\n        \r\n        if(txtFrom.value==\"\")\r\n        {\r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2636,
                        22,
                        false});
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2658,
                        237,
                        true});
            // After the empty check for the From address comes the pattern check. Only a value
            // with no matching part reaches the clear-and-focus code that follows.
            @__w.Write("\').innerText=\"\";\r\n        alert(\'Please Provide From Email Address\');        \r\n        txtFrom.focus();\r\n        return false;\r\n        }\r\n        if(txtFrom.value.match(reg) == null)\r\n        {        \r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2895,
                        22,
                        false});
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        2917,
                        117,
                        true});
            // On a From pattern failure, the box is looked up twice: first to clear its value,
            // then to focus it.
            @__w.Write("\').innerText=\"\";\r\n         alert(\'Please enter valid From Email-Address\');        \r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3034,
                        26,
                        false});
            @__w.Write(this.FrmEmailTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3060,
                        47,
                        true});
            // Focuses the cleared From box and returns false. The To address then gets the same
            // pattern test.
            @__w.Write("\').value=\"\";\r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3107,
                        26,
                        false});
            @__w.Write(this.FrmEmailTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3133,
                        144,
                        true});
            // The To pattern check has the same shape as the From check: empty msgLabel, alert,
            // clear, focus, return false.
            @__w.Write("\').focus();\r\n        return false;\r\n        }\r\n         if(txtTo.value.match(reg) == null)\r\n        {        \r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3277,
                        22,
                        false});
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3299,
                        115,
                        true});
            @__w.Write("\').innerText=\"\";\r\n         alert(\'Please enter valid To Email-Address\');        \r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3414,
                        25,
                        false});
            @__w.Write(this.ToEmailTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3439,
                        47,
                        true});
            @__w.Write("\').value=\"\";\r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3486,
                        25,
                        false});
            @__w.Write(this.ToEmailTxt.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3511,
                        120,
                        true});
            // After the To pattern test comes a separate empty check for the To box, whose message
            // lookup continues below.
            @__w.Write("\').focus();\r\n        return false;\r\n        }\r\n        if(txtTo.value==\"\")\r\n        {\r\n        document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3631,
                        22,
                        false});
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3653,
                        258,
                        true});
            // Copies 258 bytes from offset 19183 of the string resource. The text written after it
            // continues with the user name alert, so this slice lies between the To check and the
            // credential checks.
            this.WriteUTF8ResourceString(@__w, 19183, 258, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3911,
                        22,
                        false});
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        3933,
                        222,
                        true});
            // Within the credential block, the user name and then the password must be non-empty,
            // and each failure focuses its own box. The extra closing brace written after the
            // password check ends the block that both checks sit in, so the port check that
            // follows runs whether or not that block did.
            @__w.Write("\').innerText=\"\";\r\n            alert(\'Please Provide UserName\');\r\n            txtUsr.focus();\r\n            return false;\r\n            }\r\n            if(txtPwd.value==\"\")\r\n            {\r\n            document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        4155,
                        22,
                        false});
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        4177,
                        219,
                        true});
            // An empty port value triggers the same sequence: msgLabel is emptied first, and the
            // alert and return continue in the next resource slice.
            @__w.Write("\').innerText=\"\";\r\n            alert(\'Please Provide Password\');\r\n            txtPwd.focus();\r\n            return false;\r\n            }\r\n        }\r\n        if (portno.value == \"\") {\r\n            document.getElementById(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        4396,
                        22,
                        false});
            @__w.Write(this.msgLabel.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        4418,
                        1528,
                        true});
            // Longest resource slice, 1528 bytes from offset 19441. Once it is written, the first
            // navigation anchor is rendered.
            this.WriteUTF8ResourceString(@__w, 19441, 1528, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[1] is linkDomains.
            parameterContainer.Controls[1].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        6038,
                        200,
                        true});
            @__w.Write("\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        6446,
                        737,
                        true});
            // Resource slice of 737 bytes from offset 20969, placed between the first and second
            // navigation anchors.
            this.WriteUTF8ResourceString(@__w, 20969, 737, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[2] is linkAddDomain.
            parameterContainer.Controls[2].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        7273,
                        911,
                        true});
            // Resource slice of 911 bytes from offset 21706, written before A1.
            this.WriteUTF8ResourceString(@__w, 21706, 911, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[3] is A1, the link back to this page.
            parameterContainer.Controls[3].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        8275,
                        1999,
                        true});
            // Resource slice of 1999 bytes from offset 22617, written just before the form panel.
            this.WriteUTF8ResourceString(@__w, 22617, 1999, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[4] is updtpnlDomian. Rendering it renders the whole settings form built by
            // its template.
            parameterContainer.Controls[4].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ADInteractionWeb/EmailSettings.aspx",
                        23453,
                        50,
                        true});
            // Closes the outer layout table. This is the last write of the content region.
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Sets up the page before its lifecycle runs. It names the master page, lets culture
        /// settings apply, and maps ContentPlaceHolder1 to a template built by
        /// __BuildControlContent1. The page's only direct child is a line-break literal, because a
        /// page with a master page takes its visible content through content templates.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(emailsettings_aspx @__ctrl) {
            // MasterPageFile has to be set no later than the PreInit stage. Setting it here,
            // during FrameworkInitialize, happens before that point.
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            // Page.InitializeCulture does nothing unless overridden. Calling it here lets an
            // override set the culture before the content template is registered.
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
"));
        }
        
        /// <summary>
        /// Prepares each page instance in a fixed order. The base setup runs first, then the string
        /// resource pointer is installed, then the control tree is built, then the file
        /// dependencies are registered, and finally request validation is turned on. The resource
        /// pointer must be in place before rendering, because every WriteUTF8ResourceString call
        /// reads from it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.emailsettings_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.emailsettings_aspx.@__fileDependencies);
            // Turns on request validation for this request. Form, query string and cookie values
            // that look like markup then raise an exception when those collections are first read,
            // including values posted from these text boxes.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns one fixed value for every instance of this page. The framework uses it to
        /// identify the page type, for example when handling view state, so it stays the same
        /// across requests.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -524346335;
        }
        
        /// <summary>
        /// IHttpHandler entry point. It adds nothing of its own and leaves the whole page lifecycle
        /// to the base Page implementation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
