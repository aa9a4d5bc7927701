/*
 * Builds the server control tree for a page layout and derives from the MasterPage class, whose
 * Page_Load fills the two labels created here. FrameworkInitialize calls __BuildControlTree, which
 * asks a chain of private builder methods for each piece and appends the pieces to this page in
 * document order: the doctype literal, the head, the opening body literal, the post-back form and
 * the closing literal. Static markup is cut into LiteralControl pieces that start and end in the
 * middle of elements, and two labels and one content placeholder sit between them, so the order of
 * every AddParsedSubObject call decides whether the rendered HTML nests correctly. The label,
 * placeholder and form builders store their instances in the inherited fields, which is how server
 * code reaches them. A content page fills the single placeholder through a template looked up by
 * name.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    ///masterpagenolinks_master
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class masterpagenolinks_master : global::MasterPage {
        
        /// <summary>
        /// Holds the template a content page supplies for ContentPlaceHolder1; the placeholder
        /// builder reads it, and the Template_ContentPlaceHolder1 property reads and writes it.
        /// </summary>
        private System.Web.UI.ITemplate @__Template_ContentPlaceHolder1;

        /// <summary>
        /// Static, so all instances of this layout in the AppDomain share it; it becomes true on
        /// the first construction and stays true.
        /// </summary>
        private static bool @__initialized;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public masterpagenolinks_master() {
            // Records the app-relative path of the layout's markup, which the page framework uses
            // as the base when it resolves relative URLs for this control.
            this.AppRelativeVirtualPath = "~/MasterPageNoLinks.master";
            if ((global::ASP.masterpagenolinks_master.@__initialized == false)) {
                global::ASP.masterpagenolinks_master.@__initialized = true;
            }
            // Registers the placeholder name in the constructor, which runs before
            // FrameworkInitialize builds the tree and looks up the matching content template.
            this.ContentPlaceHolders.Add("contentplaceholder1");
        }

        /// <summary>
        /// Appends the five top-level pieces in rendering order, so moving any call would move its
        /// markup out of the html, head or body element that the surrounding literals open and
        /// close.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.masterpagenolinks_master @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            System.Web.UI.LiteralControl @__ctrl11;
            System.Web.UI.HtmlControls.HtmlForm @__ctrl12;
            System.Web.UI.LiteralControl @__ctrl23;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl1 = this.@__BuildControl__control2();
            // The page itself is the parent; through IParserAccessor each piece becomes a child in
            // the order it is added, and children render in that order.
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The head goes between the literal that opens the html element and the literal that
            // opens the body.
            @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl11 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl11);
            // The form comes after the body-opening literal, so the header, labels and content
            // region all render inside both body and form.
            @__ctrl12 = this.@__BuildControlaspnetForm();
            @__parser.AddParsedSubObject(@__ctrl12);
            // The closing body and html tags must be the last child.
            @__ctrl23 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl23);
        }

        /// <summary>
        /// Opens the document with the doctype and the html element; the matching closing tag comes
        /// only from control17.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/" +
                "xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n";
            return @__ctrl;
        }

        /// <summary>
        /// Supplies the plain text that becomes the only child of the title element built in
        /// control4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "Active Directory Recovery ";
            return @__ctrl;
        }

        /// <summary>
        /// Wraps the text from control5 in a server-side title element, so the head renders a title
        /// tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            System.Web.UI.LiteralControl @__ctrl1;
            System.Web.UI.IParserAccessor @__parser;
            // Creates the title element before adding its text child to it.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            @__ctrl1 = this.@__BuildControl__control5();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }

        /// <summary>
        /// Whitespace plus a style block wrapped in an HTML comment; browsers do not apply styles
        /// inside a comment, so the stylesheets linked next supply the actual rules.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n<!--\r\n    <style type=\"text/css\">\r\n@import url(\"ad.css\");\r\nbody {\r\n\tmargin-lef" +
                "t: 0px;\r\n\tmargin-top: 0px;\r\n\tmargin-right: 0px;\r\n\tmargin-bottom: 0px;\r\n}\r\n<" +
                "/style>\r\n-->\r\n    ";
            return @__ctrl;
        }

        /// <summary>
        /// First of three stylesheet links; rel and type are set as plain attributes. Because the
        /// links are added in order, later sheets win over earlier ones for rules of equal
        /// specificity.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "ad.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            return @__ctrl;
        }

        /// <summary>
        /// Second stylesheet link, loaded after ad.css.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "CSS/MenuCSS.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            return @__ctrl;
        }

        /// <summary>
        /// Last stylesheet link, so its rules take precedence over the two earlier sheets when
        /// specificity is equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control9() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "CSS/adstyle.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            return @__ctrl;
        }

        /// <summary>
        /// Another commented-out style block, followed by a client script block whose functions are
        /// defined for every page that uses this layout.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            // AdvSearchPanel switches the element with id divAdvSearch between display block and
            // none, and when it shows the panel it gives the iframeAdv element the panel's offset
            // size and position. Its try blocks ignore errors when that iframe is absent.
            // clearTextBox empties a textbox only if its value is exactly Search, and popup and
            // OpenPage open new windows and return false so a calling link does not navigate.
            @__ctrl.Text = @"
<!--
    <style type=""text/css"">
a:link {
	text-decoration: none;
}
a:visited {
	text-decoration: none;
}
a:hover {
	text-decoration: underline;
}
a:active {
	text-decoration: none;
}
.style1 {
	font-size: 11px;
	color: #FF9900;
	font-family: Arial, Helvetica, sans-serif;
	font-weight: bold;
}
.style2 {font-size: 11px; color: #FF9900; font-family: Arial, Helvetica, sans-serif;}
</style>
-->

    <script type=""text/javascript"" language=""javascript"">
    function sess()
    {
    Address_window=window.open('AddAttributes.aspx?formname=form1.ContentPlaceHolder1.Controls.TextBox1','Address_window','height=400 width=500 left=350 top=50');
    Address_window.focus();
    }
    function OpenPage()
    {
    window.open(""Reporter_Help\\ADR User Guide v1.pdf"");
    return false;
    }
    
    function AdvSearchPanel()
    {
       var divAdvSearch = document.getElementById('divAdvSearch');
        if(divAdvSearch.style.display ==""block"")
        {
        divAdvSearch.style.display =""none""
        try
        {
        var layer = document.getElementById('iframeAdv');
        layer.style.display = 'none';
        }
        catch(ex)
        {
        }        
        }
        else
        {
            divAdvSearch.style.display =""block""
            try
            {
            var iframe = document.getElementById('iframeAdv');
            var layer = document.getElementById('divAdvSearch');
            iframe.style.display = 'block';
            iframe.style.width = layer.offsetWidth;
            iframe.style.height = layer.offsetHeight;
            iframe.style.left = layer.offsetLeft;
            iframe.style.top = layer.offsetTop;
            }
            catch(ex)
            {
            }
        }
    
    }
    function AdvSearchPanelClose()
    {
    try
    {
       var divAdvSearch = document.getElementById('divAdvSearch');
       divAdvSearch.style.display = (divAdvSearch.style.display =""none"");
       var layer = document.getElementById('iframeAdv');
        layer.style.display = 'none';
        }
        catch(ex)
        {
        }
    
    }
 
    function popup(url)
    {
	  window.open(url);
	  return false;//,'pop_window','toolbar=yes,menubar=yes,location=no,scrollbars=yes,height=600,width=500,resizable=yes,left=300,top=250');
	}
	function clearTextBox(textBoxID)
    {
    if( document.getElementById(textBoxID).value==""Search"")
    {
     document.getElementById(textBoxID).value = """";
    }
    }
    //    function PanelBehavior()
    //    {
    //    
    //    //alert('Advance search under development');
    //    //tdAdvSearch
    //    var div1 = document.getElementById('tdAdvSearch');
    //    div1.style.display = (div1.style.display == ""none"") ? ""inline"" :""none"";
    //    }

    function Cancel_onclick()
     {
    AdvSearchPanelClose();
    }


    </script>

";
            return @__ctrl;
        }

        /// <summary>
        /// Builds the server-side head element; the HtmlHead instance becomes Page.Header, which
        /// MasterPage.Page_Load data-binds on every load.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl4;
            System.Web.UI.LiteralControl @__ctrl6;
            System.Web.UI.HtmlControls.HtmlLink @__ctrl7;
            System.Web.UI.HtmlControls.HtmlLink @__ctrl8;
            System.Web.UI.HtmlControls.HtmlLink @__ctrl9;
            System.Web.UI.LiteralControl @__ctrl10;
            System.Web.UI.IParserAccessor @__parser;
            // The string argument is the tag name the control renders as.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            @__ctrl4 = this.@__BuildControl__control4();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adds the head's children in this order: title, commented style, the three stylesheet
            // links, then the script block.
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl6 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__ctrl7 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__ctrl8 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__ctrl9 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__ctrl10 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl10);
            return @__ctrl;
        }

        /// <summary>
        /// Opens the body outside the form, with zero margins and the noscroll class; the body is
        /// closed only by control17.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n<body leftmargin=\"0\" topmargin=\"0\" marginwidth=\"0\" marginheight=\"0\" class=\"noscroll\"" +
                ">\r\n    ";
            return @__ctrl;
        }

        /// <summary>
        /// Starts the form content: an outer table with header rows and two images. It stops just
        /// inside a welbold span, so the label added next renders inside that span.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n        <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                "            <tr height=\"9%\">\r\n" +
                "                <td width=\"100%\" valign=\"top\">\r\n" +
                "                    <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                "                        <tr>\r\n" +
                "                            <td width=\"202\" rowspan=\"2\" align=\"left\" valign=\"top\">\r\n" +
                "                                <img src=\"adimages/logo.gif\" width=\"390\" height=\"65\" /></td>\r\n" +
                "                            <td align=\"right\" valign=\"top\">\r\n" +
                "                                <div style=\"text-align: right\">\r\n" +
                "                                    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                "                                        <tr height=\"5px\">\r\n" +
                "                                            <td style=\"width: 30\">\r\n" +
                "                                            </td>\r\n" +
                "                                            <td style=\"width: 100px\">\r\n" +
                "                                            </td>\r\n" +
                "                                            <td style=\"width: 30px\">\r\n" +
                "                                            </td>\r\n" +
                "                                        </tr>\r\n" +
                "                                        <tr>\r\n" +
                "                                            <td style=\"width: 30\">\r\n" +
                "                                            </td>\r\n" +
                "                                            <td style=\"width: 100px\">\r\n" +
                "                                                <img src=\"adimages/tortatia_logo.gif\" />\r\n" +
                "                                            </td>\r\n" +
                "                                            <td style=\"width: 30px\">\r\n" +
                "                                            </td>\r\n" +
                "                                        </tr>\r\n" +
                "                                    </table>\r\n" +
                "                                </div>\r\n" +
                "                            </td>\r\n" +
                "                            <td align=\"right\" valign=\"top\">\r\n" +
                "                                &nbsp;</td>\r\n" +
                "                        </tr>\r\n" +
                "                        <tr>\r\n" +
                "                            <td align=\"right\" valign=\"bottom\" class=\"wel\">\r\n" +
                "                                <table border=\"0\" align=\"left\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                "                                    <tr>\r\n" +
                "                                        <td width=\"200px\">\r\n" +
                "                                            Welcome: <span class=\"welbold\">\r\n" +
                "                                                ";
            return @__ctrl;
        }

        /// <summary>
        /// Creates the label that shows the user name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLoginUserNameLbl() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // Storing the instance in the inherited field is what lets MasterPage.Page_Load set
            // this label's text to the signed-in user's name.
            this.LoginUserNameLbl = @__ctrl;
            // Applies the page's stylesheet theme skin first, so values set after this line are
            // applied on top of the skin.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LoginUserNameLbl";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "font-weight: bold;");
            return @__ctrl;
        }

        /// <summary>
        /// Closes the user-name span and cell, then opens the date cell and a second welbold span
        /// for the date label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n" +
                "                                            </span>\r\n" +
                "                                        </td>\r\n" +
                "                                        <td>\r\n" +
                "                                        </td>\r\n" +
                "                                        <td width=\"150\">\r\n" +
                "                                            Date: <span class=\"welbold\">\r\n" +
                "                                                ";
            return @__ctrl;
        }

        /// <summary>
        /// Creates the date label and stores it in the inherited DateLbl field, which Page_Load
        /// fills with the current date.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlDateLbl() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.DateLbl = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "DateLbl";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "font-weight: bold;");
            return @__ctrl;
        }

        /// <summary>
        /// Closes the date span and the header, adds an empty menu table and a 7px image row, then
        /// opens the scrollable divContentPlaceHolder. The outer table's rows are sized 9%, 4%,
        /// 7px, 1% and 75%, and the content div fills the 75% row with overflow-y set to auto, so
        /// long content scrolls inside it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            // Ends inside the open div, so the placeholder added after it renders within the
            // scroll region.
            @__ctrl.Text = "</span>\r\n" +
                "                                        </td>\r\n" +
                "                                        <td width=\"200px\">\r\n" +
                "                                        </td>\r\n" +
                "                                    </tr>\r\n" +
                "                                </table>\r\n" +
                "                                <table width=\"25%\" border=\"0\" align=\"right\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                "                                    <tr>\r\n" +
                "                                        <td align=\"left\" valign=\"top\" style=\"width: 10%\">\r\n" +
                "                                        </td>\r\n" +
                "                                        <td width=\"5%\" align=\"left\" valign=\"middle\">\r\n" +
                "                                        </td>\r\n" +
                "                                        <td align=\"center\" valign=\"middle\" class=\"help\">\r\n" +
                "                                            &nbsp;&nbsp;\r\n" +
                "                                        </td>\r\n" +
                "                                        <td width=\"3%\" align=\"right\" valign=\"top\">\r\n" +
                "                                        </td>\r\n" +
                "                                    </tr>\r\n" +
                "                                </table>\r\n" +
                "                            </td>\r\n" +
                "                        </tr>\r\n" +
                "                    </table>\r\n" +
                "                </td>\r\n" +
                "            </tr>\r\n" +
                "            <tr height=\"4%\">\r\n" +
                "                <td align=\"left\" valign=\"top\">\r\n" +
                "                    <table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                "                        <tr>\r\n" +
                "                            <td width=\"60%\" align=\"left\" valign=\"top\" background=\"images/MenuImages/button_bg.gif\">\r\n" +
                "                                <!--a href=\"#\">\r\n" +
                "                                    <img alt=\"Skip Navigation Links\" src=\"/ActiveDirectoryReporter/WebResource.axd?d=9UXVx4uM-fScWdq2VNJufw2&amp;t=633197422360000000\"\r\n" +
                "                                        width=\"0\" height=\"0\" style=\"border-width: 0px;\" /></a--><table id=\"ctl00_MenuCtrl\"\r\n" +
                "                                            class=\"main_level0 main_sublevel1\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n" +
                "                                            <tr>\r\n" +
                "                                                <td>\r\n" +
                "                                                </td>\r\n" +
                "                                                <td style=\"width: 3px;\">\r\n" +
                "                                                </td>\r\n" +
                "                                            </tr>\r\n" +
                "                                        </table>\r\n" +
                "                                <a></a>\r\n" +
                "                            </td>\r\n" +
                "                            <td width=\"40%\" align=\"right\" valign=\"middle\" background=\"images/MenuImages/button_bg.gif\">\r\n" +
                "                            </td>\r\n" +
                "                        </tr>\r\n" +
                "                    </table>\r\n" +
                "                </td>\r\n" +
                "            </tr>\r\n" +
                "            <tr>\r\n" +
                "                <td align=\"left\" valign=\"top\" background=\"images/buton_bottom.gif\" style=\"height: 7px\">\r\n" +
                "                    <img src=\"images/buton_bottom.gif\" width=\"1\" height=\"7\" /></td>\r\n" +
                "            </tr>\r\n" +
                "            <tr style=\"height: 1%\">\r\n" +
                "                <td>\r\n" +
                "                </td>\r\n" +
                "            </tr>\r\n" +
                "            <tr style=\"height: 75%\">\r\n" +
                "                <td align=\"left\" style=\"vertical-align: top\">\r\n" +
                "                    <div id=\"divContentPlaceHolder\" style=\"height: 100%; width: 100%; overflow-y: auto;\r\n" +
                "                        left: 20px; top: 20px; vertical-align: top;\">\r\n" +
                "                        ";
            return @__ctrl;
        }

        /// <summary>
        /// Default placeholder content is whitespace only, so a page without a matching template
        /// gets an empty content region.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n                        ";
            return @__ctrl;
        }

        /// <summary>
        /// Creates the content region and fills it either from a content page's template or with
        /// the default literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlContentPlaceHolder1() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            System.Web.UI.LiteralControl @__ctrl1;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            // Publishes the placeholder through the inherited ContentPlaceHolder1 field.
            this.ContentPlaceHolder1 = @__ctrl;
            @__ctrl.ID = "ContentPlaceHolder1";

// ContentTemplates is null when no content page has supplied templates; the field then keeps any
// template set through the property.
if ((this.ContentTemplates != null)) {
	// When the dictionary exists the field is overwritten with the lookup result. A name with no
	// entry yields null, which also discards a template set earlier through the property.
	this.__Template_ContentPlaceHolder1 = ((System.Web.UI.ITemplate)(this.ContentTemplates["ContentPlaceHolder1"]));
}
if ((this.__Template_ContentPlaceHolder1 != null)) {
	 // Instantiates the content page's template inside this placeholder, so its controls become
	 // the placeholder's children.
	 this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_ContentPlaceHolder1);
}
else {
    // Falls back to the whitespace-only default when no template is available.
    @__ctrl1 = this.@__BuildControl__control15();
    @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
    @__parser.AddParsedSubObject(@__ctrl1);
}

            return @__ctrl;
        }

        /// <summary>
        /// Closes the content region. The external script tag sits after the placeholder, so by the
        /// time the browser runs it, the content markup above has been parsed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n\r\n                        <script language=\"javascript\" type=\"text/javascript\" src" +
                "=\"Scripts/ADScripts.js\"></script>\r\n\r\n                    </div>\r\n                " +
                "</td>\r\n            </tr>\r\n        </table>\r\n    ";
            return @__ctrl;
        }

        /// <summary>
        /// Builds the post-back form that wraps the header, both labels and the content region.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlaspnetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            System.Web.UI.LiteralControl @__ctrl1;
            System.Web.UI.WebControls.Label @__ctrl14;
            System.Web.UI.LiteralControl @__ctrl15;
            System.Web.UI.WebControls.Label @__ctrl16;
            System.Web.UI.LiteralControl @__ctrl17;
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl19;
            System.Web.UI.LiteralControl @__ctrl21;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Publishes the form through the inherited aspnetForm field.
            this.aspnetForm = @__ctrl;
            // Posts form data in the request body rather than the query string.
            @__ctrl.Method = "post";
            @__ctrl.ID = "aspnetForm";
            // Adds the form's children in markup order: header literal, user label, literal, date
            // label, literal, placeholder, closing literal. Each literal closes what the one
            // before it left open.
            @__ctrl1 = this.@__BuildControl__control12();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl14 = this.@__BuildControlLoginUserNameLbl();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__ctrl15 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__ctrl16 = this.@__BuildControlDateLbl();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__ctrl17 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl17);
            // Placing the placeholder inside the form means server controls from content pages
            // post back through this form.
            @__ctrl19 = this.@__BuildControlContentPlaceHolder1();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__ctrl21 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl21);
            return @__ctrl;
        }

        /// <summary>
        /// Closes the body opened by control11 and the html element opened by control2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            @__ctrl.Text = "\r\n</body>\r\n</html>\r\n";
            return @__ctrl;
        }

        /// <summary>
        /// The TemplateContainer attribute names MasterPage as the container type for binding
        /// expressions in the template. Single means the template is instantiated once, so its
        /// controls can be used as fields of the content page.
        /// </summary>
        [System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_ContentPlaceHolder1 {
            get {
                return this.__Template_ContentPlaceHolder1;
            }
            // A value set here is replaced in the placeholder builder whenever ContentTemplates is
            // not null.
            set {
                this.__Template_ContentPlaceHolder1 = value;
            }
        }

        /// <summary>
        /// Runs as the page framework initializes this control, before the lifecycle events, so
        /// every child control exists by the time Page_Load runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first; the control tree is built after it.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}
#pragma warning restore 1591
