/*
 * Builds the DomainSettings.aspx page as a subclass of DomainSettings. The constructor sets the
 * page path, and on the first instance only it loads a shared string resource and a
 * file-dependency list into static fields. FrameworkInitialize attaches those statics to each
 * instance and builds the control tree. The tree names the master page and registers a template
 * for "ContentPlaceHolder1". When that template runs, it appends fixed HTML literals with three
 * HtmlAnchor links placed between them, and stores each anchor in the base-class field of the same
 * name. Each anchor and every literal is also passed to an optional Page Inspector tracing helper,
 * which does nothing when its type cannot be loaded.
 */
namespace ASP { 
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class domainsettings_aspx : global::DomainSettings, System.Web.IHttpHandler {

        /// <summary>
        /// Set to true once the first constructor has filled the two static fields below, so later
        /// page instances skip that work; all instances of this type share these statics.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the object returned by ReadStringResource; FrameworkInitialize attaches it to
        /// every instance through SetStringResourcePointer with offset 0.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped form of the four paths listed in the constructor; FrameworkInitialize registers
        /// it on each instance through AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Resolved once, when the type is first used; it stays null when the tracing type cannot
        /// be found, and then every later trace call does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = _PageInspector_LoadHelper("SetTraceData");

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public domainsettings_aspx() {
            // App-relative path, with the "~/" prefix, of the markup file this class renders; set
            // on every instance before the one-time setup.
            this.AppRelativeVirtualPath = "~/DomainSettings.aspx";
            // Only the first constructed instance enters this block; the flag is set last so that
            // both statics are filled before it reads true.
            if ((global::ASP.domainsettings_aspx.@__initialized == false)) {
                global::ASP.domainsettings_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[4];
                dependencies[0] = "~/DomainSettings.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/DomainSettings.aspx.cs";
                // The four entries are the page markup, its code-behind, the master page and the
                // master's code-behind, so all four are recorded as dependencies of this page.
                global::ASP.domainsettings_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.domainsettings_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 is about 347 days (30000000 /
            // 86400 ≈ 347.2); unlike the block above, this runs for every instance.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            
            // Opens the outer layout table and the left menu column, and stops inside the cell
            // meant for the linkDomains anchor; that cell is only closed by
            // __BuildControl__control4, after the anchor has been added.
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <table width=""100%"" cellpadding=""0"" cellspacing=""0"">
        <tr>
            <td style=""width: 18%"" valign=""top"" align=""right"">
                <table width=""200"" border=""0"" align=""left"" cellpadding=""0"" cellspacing=""0"">
                    <tr>
                        <td height=""46"" align=""left"" valign=""top"">
                            &nbsp;</td>
                    </tr>
                    <tr>
                        <td align=""left"" valign=""top"">
                            <img src=""adimages/domainsettings.gif"">
                        </td>
                    </tr>
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table width=""100%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"" bgcolor=""#EFF7FF""
                                class=""sidestroke"">
                                <tr onmouseover=""this.bgColor='#e3edf8'"" onmouseout=""this.bgColor='#eff7ff'"">
                                    <td width=""17%"" height=""23"" align=""center"" valign=""middle"">
                                        <img src=""adimages/available_domains.gif"" width=""17"" height=""17"">
                                    </td>
                                    <td width=""83%"" align=""left"" valign=""middle"">
                                        ");
            @__ctrl.TemplateControl = this;
            // Passes the control and a fixed set of numbers to the tracing helper; nothing happens
            // when the helper was not found.
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 239, 1343, true });
            return @__ctrl;
        }
        /// <summary>
        /// Looks up a public method by name on the Page Inspector tracing type. Type.GetType with
        /// throwOnError false returns null instead of throwing when the assembly or type is absent,
        /// so the page runs the same whether or not the tracing tool is installed.
        /// </summary>
        private static System.Reflection.MethodInfo _PageInspector_LoadHelper(string helperName) {
            Type helper = Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helper != null)) {
                return helper.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Forwards all arguments as one object array to the looked-up method, invoked with a null
        /// target, so that method has to be static; with no method found, the call is skipped.
        /// </summary>
        private void @__PageInspector_SetTraceData(params object[] parameters) {
            if ((global::ASP.domainsettings_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.domainsettings_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                            Available Domains");
            // This literal holds the "Available Domains" link text; it is added inside the anchor
            // rather than to the page.
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 1653, 63, true });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllinkDomains() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            // Stores the new anchor in the protected linkDomains field of DomainSettings before
            // configuring it, so base-class code can reach the link through that field.
            this.linkDomains = @__ctrl;

            @__ctrl.TemplateControl = this;

            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            // Adding the text literal through IParserAccessor makes it the anchor's child, so it
            // becomes the visible link text.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The "~/" prefix is resolved against the application root when the anchor renders its
            // href.
            @__ctrl.HRef = "~/Domains.aspx";

            @__ctrl.ID = "linkDomains";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");

            // The last argument is false for anchors and true for the plain literals; the helper
            // receives it unchanged.
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 1582, 138, false });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            
            // Closes the cell, row and inner table opened by __BuildControl__control2, ending the
            // "Available Domains" menu entry.
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    
                   ");
            @__ctrl.TemplateControl = this;
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 1720, 221, true });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            
            // Opens the second menu entry and stops inside the link cell that linkAddDomain fills.
            @__ctrl = new System.Web.UI.LiteralControl(@"
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table width=""100%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"" bgcolor=""#EFF7FF""
                                class=""sidestroke"">
                                <tr onmouseover=""this.bgColor='#e3edf8'"" onmouseout=""this.bgColor='#eff7ff'"">
                                    <td width=""17%"" height=""23"" align=""center"" valign=""middle"">
                                        <img src=""adimages/adddomain.gif"" width=""17"" height=""17"" />
                                    </td>
                                    <td width=""83%"" align=""left"" valign=""middle"">
                                        ");
            @__ctrl.TemplateControl = this;
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 2145, 737, true });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                            Add Domains");
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 2957, 57, true });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllinkAddDomain() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            // Follows the same steps as linkDomains: it is stored in the linkAddDomain field, gets
            // "Add Domains" as its only child, points at "~/AddDomain.aspx" and carries the class
            // "ver11".
            this.linkAddDomain = @__ctrl;

            @__ctrl.TemplateControl = this;

            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control6();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.HRef = "~/AddDomain.aspx";

            @__ctrl.ID = "linkAddDomain";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");

            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 2882, 136, false });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            
            // Closes the "Add Domains" entry, opens the third entry and again stops inside the
            // link cell where A1 goes.
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                     <tr>
                        <td align=""left"" valign=""top"">
                            <table width=""100%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"" bgcolor=""#EFF7FF""
                                class=""sidestroke"">
                                <tr onmouseover=""this.bgColor='#e3edf8'"" onmouseout=""this.bgColor='#eff7ff'"">
                                    <td width=""17%"" height=""23"" align=""center"" valign=""middle"">
                                        <img src=""adimages/Email.gif"" width=""17"" height=""17"" />
                                    </td>
                                    <td width=""83%"" align=""left"" valign=""middle"">
                                        ");
            @__ctrl.TemplateControl = this;
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 3018, 912, true });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"Email Configuration");
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 3998, 19, true });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlA1() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            // Stored in the A1 field; this anchor links to "~/EmailSettings.aspx" with "Email
            // Configuration" as its text.
            this.A1 = @__ctrl;

            @__ctrl.TemplateControl = this;

            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control8();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.HRef = "~/EmailSettings.aspx";

            @__ctrl.ID = "A1";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");

            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 3930, 91, false });
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            
            // Closes the last menu entry, adds the spacer row, the line row and empty filler
            // cells, then closes the left column. It writes the right-hand "divDef" block and ends
            // the outer table, and no server control follows it.
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    <tr>
                        <td align=""left"" valign=""top"">
                            <img src=""adimages/1pix.gif"" width=""1"" height=""1"" /></td>
                    </tr>
                    <tr background=""adimages/line.gif"">
                        <td align=""left"" valign=""top"">
                            <img src=""adimages/line.gif"" width=""1"" height=""18"" /></td>
                    </tr>
                    <tr>
                        <td align=""left"" valign=""top"">
                            <table width=""100%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"" bgcolor=""#EFF7FF""
                                class=""sidestroke"">
                                <tr>
                                    <td width=""17%"" height=""23"" align=""center"" valign=""middle"">
                                        &nbsp;</td>
                                    <td width=""83%"" align=""left"" valign=""middle"" class=""ver11"">
                                        &nbsp;</td>
                                </tr>
                                <tr>
                                    <td height=""300"" align=""center"" valign=""middle"">
                                        &nbsp;</td>
                                    <td align=""left"" valign=""middle"" class=""ver11"">
                                        &nbsp;</td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
            </td>
            <td width=""80%"" valign=""top"">
                <div id=""divDef"">
                    <table width=""98%"" border=""0"" cellpadding=""0"" cellspacing=""0"" >
                        <tr>
                            <td align=""left"" valign=""top"">
                                <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                                    <tr>
                                        <td align=""left"" valign=""top"" style=""width: 99%"">
                                            <table width=""100%"" id=""Contentplace"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">                                              
                                                <tr>                                                    
                                                    <td align=""left"" valign=""top"" class=""arbl11"">
                                                        <table width=""100%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">
                                                            <tr>
                                                                <td align=""center"" class=""bgimgMain"" valign=""top"" width=""766"" height=""470"" background=""images/domain-settings.gif"">
                                                                </td>
                                                            </tr>
                                                        </table>
                                                    </td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    </table>
                </div>
            </td>
        </tr>
        <tr>
            <td>
            </td>
        </tr>
    </table>
");
            @__ctrl.TemplateControl = this;
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 4021, 3733, true });
            return @__ctrl;
        }

        /// <summary>
        /// Template body for the master page's ContentPlaceHolder1. The argument is the container
        /// that the master supplies, and eight children are added to it in a fixed order. Each link
        /// has to land between the literal that opens its cell and the one that closes it, for
        /// example control2, linkDomains, control4 for the first entry. Reordering these additions
        /// would leave a link outside its cell and break the table markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            // A single parser accessor on the container is reused for all eight additions.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl2;
            @__ctrl2 = this.@__BuildControllinkDomains();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl5;
            @__ctrl5 = this.@__BuildControllinkAddDomain();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl7;
            @__ctrl7 = this.@__BuildControlA1();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.LiteralControl @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl8);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.domainsettings_aspx @__ctrl) {
            // The master page file has to be set while the tree is built, before the page's
            // controls are initialized.
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            this.InitializeCulture();
            // Registers a delegate instead of building the content now; the master page calls
            // __BuildControlContent1 when it creates content for the placeholder named
            // "ContentPlaceHolder1", so that name has to match the master's placeholder ID.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The page's own only child is a newline literal; all visible markup arrives through
            // the content template.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
"));
        }

        /// <summary>
        /// Runs once per request before the page events. The base call comes first, then the shared
        /// string resource is attached at offset 0. After that the control tree is built, the four
        /// file dependencies are registered and request validation is switched on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.domainsettings_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.domainsettings_aspx.@__fileDependencies);
            // ValidateInput only marks the request. The check happens later, when form,
            // query-string or cookie values are first read, and it throws
            // HttpRequestValidationException on input that looks like markup.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant rather than computing a hash, so every instance reports the
            // same value.
            return -280388532;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds nothing of its own; the request is handled by the base Page implementation,
            // which also calls FrameworkInitialize.
            base.ProcessRequest(context);
        }
    }
}
