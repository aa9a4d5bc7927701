/*
 * Builds the server-side control tree for the domain management page at ~/Domains.aspx and serves
 * it as an HTTP handler derived from Domains. FrameworkInitialize calls __BuildControlTree, which
 * selects MasterPage.master and registers __BuildControlContent1 as the content for
 * ContentPlaceHolder1. That content holds HTML fragments, a ScriptManager, three navigation
 * anchors and an UpdatePanel whose template, __BuildControl__control11, adds the labels, list
 * boxes, image buttons, confirm extenders, file input and timer. Each builder stores its control
 * in the matching field and wires Click, SelectedIndexChanged or Tick to handlers on Domains. The
 * string resource and file dependencies are shared statics filled by the first constructor, and
 * each built control is offered to a tracing helper found by reflection, which does nothing when
 * that helper cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using AjaxControlToolkit;
    
    ///<summary>
    ///domains_aspx is a page.</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class domains_aspx : Domains, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has read the string resource and wrapped the
        /// dependency list. Later constructors see true and reuse the two static fields below
        /// instead of building them again.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the string resource returned by ReadStringResource in the first constructor.
        /// FrameworkInitialize hands it to SetStringResourcePointer on every instance, so it is
        /// read once and then shared by all requests for this page type.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Holds the wrapped form of the four dependency paths. FrameworkInitialize adds it to each
        /// instance, so the framework knows this page type depends on its markup, its master page
        /// and both code files.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public domains_aspx() {
            string[] dependencies;
            // The framework resolves ~ paths and relative URLs against this path. It names the
            // same markup file that appears first in the dependency list below.
            this.AppRelativeVirtualPath = "~/Domains.aspx";
            // Only an instance that finds __initialized false takes this branch. Once the flag is
            // set, later instances go straight to the script timeout line.
            if ((global::ASP.domains_aspx.@__initialized == false)) {
                // The resource is read from this instance but stored statically, so every later
                // instance reads the same object in FrameworkInitialize.
                global::ASP.domains_aspx.@__stringResource = this.ReadStringResource();
                // All four paths are app-relative: the page markup, the master page it names, the
                // master page's code file and this page's code file.
                dependencies = new string[] {
                        "~/Domains.aspx",
                        "~/MasterPage.master",
                        "~/MasterPage.master.cs",
                        "~/Domains.aspx.cs"};
                // Only the wrapped result is kept. The local array is not used again.
                global::ASP.domains_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set last, after both statics hold values, so an instance that sees
                // true finds both filled.
                global::ASP.domains_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds. At 30000000 seconds a request may run for
            // about 347 days (30000000 / 86400) before the runtime ends it. This runs on every
            // instance, outside the first-time branch.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            // Contains only whitespace, so it changes layout only where the surrounding markup
            // preserves whitespace.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            @__ctrl.TemplateControl = this;
            // The array is passed unchanged to the helper through __PageInspector_SetTraceData.
            // When no helper was found, this call has no effect, and the same holds for every
            // trace call below.
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 570, 6, true});
            return @__ctrl;
        }

        /// <summary>
        /// Looks up a tracing helper type by its assembly-qualified name and returns its public
        /// method called helperName, or null. Because throwOnError is false, a missing assembly or
        /// type gives null instead of an exception. Because ignoreCase is false, the name must
        /// match exactly.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(String helperName) {
            System.Type tType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
                        , false, false);
            // A null type falls through to the final return, so callers get null and tracing turns
            // into a no-op.
            if ((tType != null)) {
                // GetMethod also returns null when the type has no public method by that name, so
                // callers must handle null from either path.
                return tType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Invokes the cached static MethodInfo with a null target, which works only for a static
        /// method. Every control builder below sends its new control and a fixed array of values
        /// through here.
        /// </summary>
        private void __PageInspector_SetTraceData(Object[] parameters) {
            // The MethodInfo field is set by its static initializer before any instance method can
            // run, so this null check is the only guard needed when the helper is missing.
            if ((global::ASP.domains_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.domains_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            // Assigning to the ScriptManager1 field on Domains lets handler code reach the control
            // directly. Each builder below does the same for its own field.
            this.ScriptManager1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The ID must be set for the framework to render a stable client ID and find the
            // control by name.
            @__ctrl.ID = "ScriptManager1";
            // AsyncPostBackTimeout is in seconds. At 1440000 seconds (400 hours, about 16.7 days
            // by 1440000 / 86400), a partial-page request can wait that long before the client
            // reports a timeout.
            @__ctrl.AsyncPostBackTimeout = 1440000;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 576, 111, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            // NoSpace ignores its argument and sets the global event.returnValue to false. In
            // browsers that expose window.event, this cancels the default action of the key press.
            // fileBackupUpload calls it from onkeypress.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n function NoSpace(Control)\r\n {\r\n   event.returnValue=false;      \r\n  \r\n}\r\n\r\n    </script>\r\n\r\n    <table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\">\r\n        <tr>\r\n            <td style=\"width: 18%\" valign=\"top\" align=\"right\">\r\n                <table width=\"100%\" border=\"0\" align=\"left\" cellpadding=\"0\" cellspacing=\"0\">\r\n                    <tr>\r\n                        <td height=\"46\" align=\"left\" valign=\"top\">\r\n                            &nbsp;\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td align=\"left\" valign=\"top\">\r\n                            <img src=\"adimages/domainsettings.gif\">\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td align=\"left\" valign=\"top\">\r\n                            <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" bgcolor=\"#EFF7FF\"\r\n                                class=\"sidestroke\">\r\n                                <tr onmouseover=\"this.bgColor='#e3edf8'\" onmouseout=\"this.bgColor='#eff7ff'\">\r\n                                    <td width=\"17%\" align=\"center\" valign=\"middle\">\r\n                                        <img src=\"adimages/available_domains.gif\" width=\"17\" height=\"17\">\r\n                                    </td>\r\n                                    <td width=\"83%\" align=\"left\" valign=\"middle\">\r\n                                        ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 687, 1512, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Available Domains");
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 2270, 17, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllinkDomains() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            // The field on Domains is assigned before any property is set, so handler code sees
            // the same object that ends up in the tree.
            this.linkDomains = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "linkDomains";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ver11");
            // The ~ prefix is resolved to a client URL when the anchor renders, using the
            // TemplateControl assigned above.
            @__ctrl.HRef = "~/Domains.aspx";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // HtmlAnchor is a container control, so the parsed literal becomes its child and
            // renders inside the <a> element.
            @__parser.AddParsedSubObject(@__ctrl1);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 2199, 92, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the cell, row and inner bordered table that control3 opened for the first
            // link, along with the outer row around them. It leaves the left column's table open
            // for the next link row.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n                    ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 2291, 200, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            // Opens the next navigation row with its own bordered table, hover colour handlers and
            // icon cell. It stops inside the text cell where linkAddDomain goes.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <tr>\r\n                        <td align=\"left\" valign=\"top\">\r\n                            <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" bgcolor=\"#EFF7FF\"\r\n                                class=\"sidestroke\">\r\n                                <tr onmouseover=\"this.bgColor='#e3edf8'\" onmouseout=\"this.bgColor='#eff7ff'\">\r\n                                    <td width=\"17%\" align=\"center\" valign=\"middle\">\r\n                                        <img src=\"adimages/adddomain.gif\" width=\"17\" height=\"17\" />\r\n                                    </td>\r\n                                    <td width=\"83%\" align=\"left\" valign=\"middle\">\r\n                                        ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 2699, 725, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            // Text for linkAddDomain. Like control4, it becomes the anchor's child and does not
            // set TemplateControl.
            @__ctrl = new System.Web.UI.LiteralControl("Add Domains");
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 3499, 11, true});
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
            @__ctrl.HRef = "~/AddDomain.aspx";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control7();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 3424, 90, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the Add Domains row and opens the Email Configuration row in the same way.
            // This row's icon cell is given a 23-pixel height, and the fragment again stops inside
            // the text cell where A1 goes.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td align=\"left\" valign=\"top\">\r\n                            <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" bgcolor=\"#EFF7FF\"\r\n                                class=\"sidestroke\">\r\n                                <tr onmouseover=\"this.bgColor='#e3edf8'\" onmouseout=\"this.bgColor='#eff7ff'\">\r\n                                    <td width=\"17%\" height=\"23\" align=\"center\" valign=\"middle\">\r\n                                        <img src=\"adimages/Email.gif\" width=\"17\" height=\"17\" />\r\n                                    </td>\r\n                                    <td width=\"83%\" align=\"left\" valign=\"middle\">\r\n                                        ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 3514, 911, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            // Text for A1, placed between its tags.
            @__ctrl = new System.Web.UI.LiteralControl("Email Configuration");
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 4493, 19, true});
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
            // Resolved against this page like the other two anchors, so the target sits in the
            // application root.
            @__ctrl.HRef = "~/EmailSettings.aspx";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control9();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 4425, 91, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the last link row and adds a one-pixel spacer row, a row backed by line.gif,
            // and an empty block with a 300-pixel-high cell that pads the left column. It then
            // closes the left column and opens the right cell at 80% width, where the UpdatePanel
            // goes.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td align=\"left\" valign=\"top\">\r\n                            <img src=\"adimages/1pix.gif\" width=\"1\" height=\"1\" />\r\n                        </td>\r\n                    </tr>\r\n                    <tr background=\"adimages/line.gif\">\r\n                        <td align=\"left\" valign=\"top\">\r\n                            <img src=\"adimages/line.gif\" width=\"1\" height=\"18\" />\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td align=\"left\" valign=\"top\">\r\n                            <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" bgcolor=\"#EFF7FF\"\r\n                                class=\"sidestroke\">\r\n                                <tr>\r\n                                    <td width=\"17%\" height=\"23\" align=\"center\" valign=\"middle\">\r\n                                        &nbsp;\r\n                                    </td>\r\n                                    <td width=\"83%\" align=\"left\" valign=\"middle\" class=\"ver11\">\r\n                                        &nbsp;\r\n                                    </td>\r\n                                </tr>\r\n                                <tr>\r\n                                    <td height=\"300\" align=\"center\" valign=\"middle\">\r\n                                        &nbsp;\r\n                                    </td>\r\n                                    <td align=\"left\" valign=\"middle\" class=\"ver11\">\r\n                                        &nbsp;\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n            </td>\r\n            <td width=\"80%\" valign=\"top\">\r\n                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 4516, 1999, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            // First child of the UpdatePanel template. It opens divContent and a stack of nested
            // full-width tables, and ends inside a row so that control13 can add the heading cell.
            // Every element opened here is closed by control31.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        <div id=\"divContent\">\r\n                            <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"sidestroke\">\r\n                                <tr>\r\n                                    <td align=\"left\" valign=\"top\">\r\n                                        <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                            <tr>\r\n                                                <td width=\"99%\" align=\"left\" valign=\"top\">\r\n                                                    <table width=\"100%\">\r\n                                                        <tr>\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 6605, 710, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            // Adds a full-width heading cell reading Available Domains, then opens a row whose 99%
            // cell receives msgLabel.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            <td style=\"width: 100%\" align=\"left\" colspan=\"4\" class=\"help\">\r\n                                                                <table width=\"100%\" class=\"sidestroke\">\r\n                                                                    <tr>\r\n                                                                        <td>\r\n                                                                            &nbsp;\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr>\r\n                                                                        <td>\r\n                                                                            <span class=\"bl\">Available Domains</span>\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                </table>\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                                &nbsp;\r\n                                                            </td>\r\n                                                            <td style=\"width: 99%\" align=\"left\" colspan=\"3\">\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 7404, 1709, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlmsgLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.msgLabel = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The stylesheet skin is applied before ID and font are set, so any value assigned
            // below overrides what a skin supplies for the same property.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "msgLabel";
            @__ctrl.Font.Bold = true;
            // The FontUnit wraps a Unit of 10 in points, so the size is rendered as 10pt.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Point));
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 9113, 102, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the message row and opens a row with a bold Description caption, leaving the
            // cell open for labelDescription.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 99%\" align=\"left\" colspan=\"3\" class=\"helpforFont\">\r\n                                                                <b>Description:</b>\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 9215, 624, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllabelDescription() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.labelDescription = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "labelDescription";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(300, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("wrap", "true");
            // The initial text is the word Label, which is what shows until handler code replaces
            // it.
            @__ctrl.Text = "Label";
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 9839, 99, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            // Same shape as control14, but captioned Path, and it leaves the cell open for
            // labelPath.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 99%\" align=\"left\" colspan=\"3\" class=\"helpforFont\">\r\n                                                                <b>Path:</b>\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 9938, 617, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllabelPath() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.labelPath = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "labelPath";
            @__ctrl.Text = "Label";
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 10555, 66, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            // Adds a Domains caption row, then opens a row whose 39% cell holds listBoxDomains.
            // The matching 1% spacer and 59% action cell follow in control17.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 99%\" align=\"left\" colspan=\"3\" class=\"helpforFont\">\r\n                                                                <b>Domains : </b>\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                                &nbsp;\r\n                                                            </td>\r\n                                                            <td style=\"width: 39%\" align=\"left\">\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 10621, 1135, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControllistBoxDomains() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.listBoxDomains = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "listBoxDomains";
            // AutoPostBack makes every selection change post back at once. The box sits inside the
            // UpdatePanel, whose children trigger by default, so that postback is asynchronous and
            // redraws only the panel. Without it the handler would run only on a postback raised
            // by another control, as happens with listBoxBackups.
            @__ctrl.AutoPostBack = true;
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "font-size: 11px");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(356, System.Web.UI.WebControls.UnitType.Pixel);
            // The handler runs during the postback's change-event phase, before the Click handler
            // of any button that caused the same postback.
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.listBoxDomains_SelectedIndexChanged);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 11756, 333, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the list cell and opens a 70-pixel-high table in the right cell. Its upper,
            // half-height, top-aligned row holds buttonEditDomain.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 59%\" valign=\"top\" align=\"left\">\r\n                                                                <table style=\"height: 70px\">\r\n                                                                    <tr style=\"height: 50%\" valign=\"top\">\r\n                                                                        <td style=\"width: 100%\" align=\"left\" colspan=\"2\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 12089, 731, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbuttonEditDomain() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.buttonEditDomain = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonEditDomain";
            @__ctrl.ImageUrl = "~/adimages/button_edit_domain.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.buttonEditDomain_Click);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 12820, 215, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the edit row and opens a bottom-aligned, half-height row for the delete
            // button and its confirm extender.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr style=\"height: 50%\" valign=\"bottom\">\r\n                                                                        <td style=\"width: 100%\" align=\"left\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 13035, 453, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbuttonDeleteDomain() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.buttonDeleteDomain = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonDeleteDomain";
            @__ctrl.ImageUrl = "~/adimages/button_delete_domain.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.buttonDeleteDomain_Click);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 13488, 221, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace between the delete button and its extender. The extender itself renders
            // no visible markup here.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 13709, 78, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ConfirmButtonExtender @__BuildControlbuttonDeleteDomain_ConfirmButtonExtender() {
            AjaxControlToolkit.ConfirmButtonExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.ConfirmButtonExtender();
            this.buttonDeleteDomain_ConfirmButtonExtender = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonDeleteDomain_ConfirmButtonExtender";
            // With ConfirmOnFormSubmit, the prompt appears as the form is about to submit rather
            // than on the raw click.
            @__ctrl.ConfirmOnFormSubmit = true;
            // This exact text is what the dialog shows. The backup extender uses its own wording.
            @__ctrl.ConfirmText = "Are you sure you want to delete domain?";
            @__ctrl.Enabled = true;
            // Matched by ID to the button built just before it. Renaming either one breaks the
            // pairing.
            @__ctrl.TargetControlID = "buttonDeleteDomain";
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 13787, 489, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the domain action table and the domain row, then starts the Backups section
            // with a caption row and a 39% cell for listBoxBackups.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                </table>\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td colspan=\"3\" style=\"width: 99%\" class=\"helpforFont\">\r\n                                                                Backups:\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                                &nbsp;\r\n                                                            </td>\r\n                                                            <td style=\"width: 39%\" align=\"left\">\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 14276, 1341, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControllistBoxBackups() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.listBoxBackups = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "listBoxBackups";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "font-size: 11px");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(356, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.listBoxBackups_SelectedIndexChanged);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 15617, 244, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the backup list cell and opens a full-width, 70-pixel-high table whose first
            // half-height, top-aligned row takes buttonDeleteBackup.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 59%\" valign=\"top\" align=\"left\">\r\n                                                                <table style=\"width: 100%; height: 70px\">\r\n                                                                    <tr style=\"height: 50%\">\r\n                                                                        <td style=\"width: 100%\" align=\"left\" valign=\"top\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 15861, 732, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbuttonDeleteBackup() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.buttonDeleteBackup = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonDeleteBackup";
            @__ctrl.ImageUrl = "~/adimages/button_delete_backup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.buttonDeleteBackup_Click);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 16593, 221, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace between the backup delete button and its extender, indented one step
            // deeper than control19.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 16814, 82, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ConfirmButtonExtender @__BuildControlbuttonDeleteBackup_ConfirmButtonExtender() {
            AjaxControlToolkit.ConfirmButtonExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.ConfirmButtonExtender();
            this.buttonDeleteBackup_ConfirmButtonExtender = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonDeleteBackup_ConfirmButtonExtender";
            @__ctrl.ConfirmOnFormSubmit = true;
            // The text differs from the domain prompt so the user can tell which item the delete
            // applies to.
            @__ctrl.ConfirmText = "Are you sure you want to delete backup?";
            @__ctrl.TargetControlID = "buttonDeleteBackup";
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 16896, 373, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the delete row and opens a 20%-high row with a bottom-aligned cell spanning
            // two columns for buttonExportBackup.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr style=\"height: 20%\">\r\n                                                                        <td colspan=\"2\" style=\"width: 100%\" valign=\"bottom\" align=\"left\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 17269, 465, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbuttonExportBackup() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.buttonExportBackup = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonExportBackup";
            @__ctrl.ImageUrl = "~/adimages/export_backup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.buttonExportBackup_Click);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 17734, 214, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control24() {
            System.Web.UI.LiteralControl @__ctrl;
            // Same markup as control23. It opens another 20% row for btnDownload.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                    <tr style=\"height: 20%\">\r\n                                                                        <td colspan=\"2\" style=\"width: 100%\" valign=\"bottom\" align=\"left\">\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 17948, 465, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnDownload() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnDownload = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnDownload";
            @__ctrl.ImageUrl = "~/adimages/button_download_backup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnDownload_Click);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 18413, 209, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the backup action table and row, then opens a row whose 39% cell carries a
            // bold Upload backup file caption, ready for the file input.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        </td>\r\n                                                                    </tr>\r\n                                                                </table>\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                                &nbsp;\r\n                                                            </td>\r\n                                                            <td style=\"width: 39%\" class=\"helpforFont\">\r\n                                                                <b>Upload backup file:</b>\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 18622, 906, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputFile @__BuildControlfileBackupUpload() {
            System.Web.UI.HtmlControls.HtmlInputFile @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputFile();
            this.fileBackupUpload = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "fileBackupUpload";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "file");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "NoSpace(this);");
            @__ctrl.EnableViewState = true;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 19528, 199, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control26() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the upload cell, adds a 1% spacer, and opens a 59% cell for
            // buttonImportBackup.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 59%\">\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 19727, 369, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbuttonImportBackup() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.buttonImportBackup = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonImportBackup";
            @__ctrl.ImageUrl = "adimages/button_upload_backup.gif";
            // The click runs as a full postback through the trigger in control33, so the handler
            // can read the file posted from fileBackupUpload.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.buttonImportBackup_Click);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 20096, 207, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control27() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the upload row and starts the Schedules section: a bold caption spanning four
            // columns, then a row with a 39% cell for listBoxSchedules.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td colspan=\"4\" style=\"width: 99%\" class=\"helpforFont\">\r\n                                                                <b>Schedules:</b>\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                        <tr>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 39%\">\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 20303, 1037, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControllistBoxSchedules() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.listBoxSchedules = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "listBoxSchedules";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "font-size: 11px");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(356, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 21340, 185, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control28() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the schedule list cell and opens a top-aligned 59% cell that holds
            // buttonEditSchedules and then the timer.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                            <td style=\"width: 1%\">\r\n                                                            </td>\r\n                                                            <td style=\"width: 59%\" valign=\"top\">\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 21525, 382, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbuttonEditSchedules() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.buttonEditSchedules = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "buttonEditSchedules";
            @__ctrl.ImageUrl = "~/adimages/button_edit_schedule.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.buttonEditSchedules_Click);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 21907, 211, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control29() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace between the edit button and the timer.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 22118, 66, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control30() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace added as the timer's child. Unlike most literals, it is built without
            // TemplateControl.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 22354, 66, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.Timer @__BuildControltmrPostBack() {
            System.Web.UI.Timer @__ctrl;
            @__ctrl = new System.Web.UI.Timer();
            this.tmrPostBack = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "tmrPostBack";
            // Enabled starts false. The timer emits no client ticks until code enables it on some
            // request, and it keeps ticking on later requests while it stays enabled.
            @__ctrl.Enabled = false;
            // Interval is in milliseconds, so while enabled the timer fires every 1200 ms, which
            // is 1.2 seconds.
            @__ctrl.Interval = 1200;
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control30();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // Tick uses the generic EventHandler<EventArgs>, so tmrPostBack_Tick takes an object
            // sender and an EventArgs.
            @__ctrl.Tick += new System.EventHandler<System.EventArgs>(this.tmrPostBack_Tick);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 22184, 248, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control31() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes everything opened since control12, including divContent. It must stay the
            // last child of the panel template, or the tables and div are left unbalanced.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                        </tr>\r\n                                                    </table>\r\n                                                </td>\r\n                                            </tr>\r\n                                        </table>\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </div>\r\n                    ");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 22432, 522, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control12();
            System.Web.UI.IParserAccessor @__parser;
            // One parser accessor on the container is reused for all 36 appends in this method.
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Label @__ctrl3;
            // msgLabel comes right after the heading fragment, so any message shows above the
            // description and path.
            @__ctrl3 = this.@__BuildControlmsgLabel();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Label @__ctrl5;
            @__ctrl5 = this.@__BuildControllabelDescription();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.Label @__ctrl7;
            @__ctrl7 = this.@__BuildControllabelPath();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.LiteralControl @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.ListBox @__ctrl9;
            // The domain list goes between control16 and control17, which open and close its 39%
            // cell.
            @__ctrl9 = this.@__BuildControllistBoxDomains();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.LiteralControl @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.ImageButton @__ctrl11;
            @__ctrl11 = this.@__BuildControlbuttonEditDomain();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.LiteralControl @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.ImageButton @__ctrl13;
            @__ctrl13 = this.@__BuildControlbuttonDeleteDomain();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.LiteralControl @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl14);
            AjaxControlToolkit.ConfirmButtonExtender @__ctrl15;
            // The extender is appended right after its whitespace literal, next to the button it
            // targets.
            @__ctrl15 = this.@__BuildControlbuttonDeleteDomain_ConfirmButtonExtender();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.LiteralControl @__ctrl16;
            @__ctrl16 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.WebControls.ListBox @__ctrl17;
            @__ctrl17 = this.@__BuildControllistBoxBackups();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.LiteralControl @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.WebControls.ImageButton @__ctrl19;
            @__ctrl19 = this.@__BuildControlbuttonDeleteBackup();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.LiteralControl @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl20);
            AjaxControlToolkit.ConfirmButtonExtender @__ctrl21;
            @__ctrl21 = this.@__BuildControlbuttonDeleteBackup_ConfirmButtonExtender();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.LiteralControl @__ctrl22;
            @__ctrl22 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.WebControls.ImageButton @__ctrl23;
            @__ctrl23 = this.@__BuildControlbuttonExportBackup();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.LiteralControl @__ctrl24;
            @__ctrl24 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.WebControls.ImageButton @__ctrl25;
            @__ctrl25 = this.@__BuildControlbtnDownload();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.LiteralControl @__ctrl26;
            @__ctrl26 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.HtmlControls.HtmlInputFile @__ctrl27;
            // The file input sits between control25 and control26, inside the cell captioned
            // Upload backup file.
            @__ctrl27 = this.@__BuildControlfileBackupUpload();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.LiteralControl @__ctrl28;
            @__ctrl28 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.WebControls.ImageButton @__ctrl29;
            @__ctrl29 = this.@__BuildControlbuttonImportBackup();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.LiteralControl @__ctrl30;
            @__ctrl30 = this.@__BuildControl__control27();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.WebControls.ListBox @__ctrl31;
            @__ctrl31 = this.@__BuildControllistBoxSchedules();
            @__parser.AddParsedSubObject(@__ctrl31);
            System.Web.UI.LiteralControl @__ctrl32;
            @__ctrl32 = this.@__BuildControl__control28();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.WebControls.ImageButton @__ctrl33;
            @__ctrl33 = this.@__BuildControlbuttonEditSchedules();
            @__parser.AddParsedSubObject(@__ctrl33);
            System.Web.UI.LiteralControl @__ctrl34;
            @__ctrl34 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.Timer @__ctrl35;
            // The timer is added inside the panel's template rather than outside it, which makes
            // each tick refresh only this panel.
            @__ctrl35 = this.@__BuildControltmrPostBack();
            @__parser.AddParsedSubObject(@__ctrl35);
            System.Web.UI.LiteralControl @__ctrl36;
            @__ctrl36 = this.@__BuildControl__control31();
            // The last append closes divContent and the tables opened at the start of this method.
            @__parser.AddParsedSubObject(@__ctrl36);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.PostBackTrigger @__BuildControl__control33() {
            System.Web.UI.PostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.PostBackTrigger();
            // This ID string must match the ID assigned in __BuildControlbuttonImportBackup.
            @__ctrl.ControlID = "buttonImportBackup";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.PostBackTrigger @__BuildControl__control34() {
            System.Web.UI.PostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.PostBackTrigger();
            // This ID string must match the ID assigned in __BuildControlbtnDownload.
            @__ctrl.ControlID = "btnDownload";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control32(System.Web.UI.UpdatePanelTriggerCollection @__ctrl) {
            System.Web.UI.PostBackTrigger @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control33();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.PostBackTrigger @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control34();
            @__ctrl.Add(@__ctrl2);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel @__BuildControlupdtpnlDomian() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            // The field is the only direct handle on the panel. Its odd spelling, updtpnlDomian,
            // is the name that handler code must use.
            this.updtpnlDomian = @__ctrl;
            @__ctrl.TemplateControl = this;
            // Because the content is a template, the panel's child controls and their fields are
            // created when the panel instantiates the template, not when this method returns.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control11));
            @__ctrl.ID = "updtpnlDomian";
            // Triggers refer to controls only by ID string, so they can be added before the
            // template that creates those controls has run.
            this.@__BuildControl__control32(@__ctrl.Triggers);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 6515, 16711, false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control35() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n            </td>" +
                    "\r\n        </tr>\r\n    </table>\r\n");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 23226, 116, true});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.ScriptManager @__ctrl2;
            // The ScriptManager is the second child, ahead of the UpdatePanel appended near the
            // end of this method, as the AJAX controls require.
            @__ctrl2 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl4;
            @__ctrl4 = this.@__BuildControllinkDomains();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            // control5 and control6 are appended one after another with no server control between
            // them, closing one navigation row and opening the next.
            @__ctrl5 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl7;
            @__ctrl7 = this.@__BuildControllinkAddDomain();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.LiteralControl @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl9;
            @__ctrl9 = this.@__BuildControlA1();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.LiteralControl @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.UpdatePanel @__ctrl11;
            // The panel is the only child in this method whose own children come from a template.
            // Everything else here is built immediately.
            @__ctrl11 = this.@__BuildControlupdtpnlDomian();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.LiteralControl @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control35();
            @__parser.AddParsedSubObject(@__ctrl12);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(domains_aspx @__ctrl) {
            // The master page is chosen here, during framework initialization, because a page
            // accepts a change to MasterPageFile only until PreInit.
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            // InitializeCulture runs before the content template is registered, so any culture it
            // sets applies to the request from here on.
            @__ctrl.InitializeCulture();
            // The content is wrapped in a CompiledTemplateBuilder, so __BuildControlContent1 runs
            // when the master page instantiates the content, not at this point.
            @__ctrl.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // A single line-break literal is the page object's only parsed child. The visible
            // markup comes from the content template above.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Uses the static resource filled by the first constructor instead of reading it again
            // on each request.
            this.SetStringResourcePointer(global::ASP.domains_aspx.@__stringResource, 0);
            // Passing this page as the root means every field assigned by the builders belongs to
            // this request's instance.
            this.@__BuildControlTree(this);
            // Adds the dependency list wrapped once in the constructor to this instance.
            this.AddWrappedFileDependencies(global::ASP.domains_aspx.@__fileDependencies);
            // ValidateInput marks the Form, QueryString and Cookies collections for checking, so
            // later reading a value that looks like markup from them raises
            // HttpRequestValidationException. Because it runs after the tree is built, it is in
            // place before any handler reads posted data.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -754599481;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// This static initializer runs once, when the type is initialized and before any
        /// constructor, even though it appears last in the class. If it yields null, every trace
        /// call is skipped for as long as the type stays loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
    }
}
