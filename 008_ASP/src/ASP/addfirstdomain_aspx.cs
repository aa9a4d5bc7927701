/*
 * Builds and serves a page that collects domain details (domain name, domain controller, user
 * name, password and description) inside a posted form. FrameworkInitialize starts the work:
 * __BuildControlTree appends a head literal, the form and a closing literal to the page, and the
 * form in turn gets a script block, a ScriptManager, layout markup and an UpdatePanel. The panel's
 * contents are a template, so the text boxes, buttons, modal popup extender, progress panel and
 * hidden field are only created when that template is instantiated. Each builder stores its
 * control in a field declared on the base type, applies fixed properties and reports the control
 * to an optional trace helper found by reflection. Two static fields are shared by every instance:
 * the file dependency list is built once, and the trace method is looked up once.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using AjaxControlToolkit;
    
    
    /// <summary>
    /// Page type for the AddFirstDomain markup: it inherits the page logic, fields and click
    /// handlers from global::AddFirstDomain and adds only tree building, dependency tracking and
    /// request entry through IHttpHandler.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class addfirstdomain_aspx : global::AddFirstDomain, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances; once the first constructor has built the dependency
        /// list it is set to true, and later constructors skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list shared by all instances, filled by the first constructor and
        /// handed to AddWrappedFileDependencies on every request in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's app-relative path, fills the shared dependency list on the first
        /// construction only, and sets the script timeout on every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public addfirstdomain_aspx() {
            string[] dependencies;
            // The virtual path is set before anything else so the page knows its own location when
            // later code resolves paths such as the "~/" image URLs.
            this.AppRelativeVirtualPath = "~/AddFirstDomain.aspx";
            // Only the first instance enters this block; afterwards __initialized is true and the
            // already wrapped list in __fileDependencies is reused.
            if ((global::ASP.addfirstdomain_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/AddFirstDomain.aspx";
                dependencies[1] = "~/AddFirstDomain.aspx.cs";
                // Two entries are wrapped: the markup file and its code file, in that order, so
                // the page records both as files it depends on.
                global::ASP.addfirstdomain_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.addfirstdomain_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 lets a request run for about 347 days
            // (30000000 / 86400) before the server may end it.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Looks up a public static method by name on an optional trace helper type; returns null
        /// when the type or the method cannot be found, and callers treat null as "tracing off".
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Type.GetType with an assembly-qualified name returns null when the type is not
            // found, which is the normal case wherever that tracing assembly is not present.
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            if ((helperType != null)) {
                // GetMethod(string) yields null when no public method has this name, so a missing
                // method also turns tracing off.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Passes a control and its trace values to the helper method when one was found; with no
        /// helper this does nothing, so every builder can call it without checks.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            // The static MethodInfo is null whenever the lookup failed, and this guard keeps
            // Invoke from being called on null.
            if ((global::ASP.addfirstdomain_aspx.__PageInspector_SetTraceDataMethod != null)) {
                // The target is null because the helper is a static method; the parameters array
                // is handed over as is.
                global::ASP.addfirstdomain_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the first piece of page output: the doctype, the html and head elements with
        /// title, script references, inline client functions and stylesheet links, up to the
        /// opening body tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            // The inline script defines ShowModel, which shows the popup through $find on the
            // extender's ID and writes the entered domain name into lblProcess; Alert1 calls
            // ShowModel and then checks four fields in order, and on the first empty one it
            // alerts, focuses that field, hides the popup and returns false; Disable sets the save
            // button's disabled property and returns true.
            @__ctrl = new System.Web.UI.LiteralControl(@"
<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
    <title>Active Directory Recovery </title>

    <script language=""javascript"" type=""text/javascript"" src=""Scripts/ADScripts.js""></script>

    <script language=""javascript"" type=""text/javascript"">
  function ShowModel()
    {
    //debugger;
     
        $find('ProgressBarModalPopupExtender').show();
        var label;
        label = document.getElementById('lblProcess')
        label.style.color = '#FF8040';        
        var Domain=document.getElementById('DomainNameTxt').value;
        document.getElementById('lblProcess').innerText=""Domain '""+Domain+""' is adding....."";
    }
    function Disable()
    {
        //OnClientClick=""javascript:return Disable();"" 
        document.getElementById('SaveDSettingsImgBtn').disabled=true; 
        return true; 
    }
function Alert1()
{
//debugger;
ShowModel();
   var varDomainNameTxt=document.getElementById('DomainNameTxt').value;
   if(varDomainNameTxt== """")
	{
	alert('Please enter DomainName');
	document.getElementById('DomainNameTxt').focus();
	 $find('ProgressBarModalPopupExtender').hide();
	return false;
	}
	var	varDomainControllerTxt=document.getElementById('DomainControllerTxt').value;
	if(varDomainControllerTxt== """")
	{
	alert('Please enter DomainController');
	document.getElementById('DomainControllerTxt').focus();
	$find('ProgressBarModalPopupExtender').hide();
	return false;
	}
    var varUserNameTxt=	document.getElementById('UserNameTxt').value;
	if(varUserNameTxt== """")
	{
	alert('Please enter UserName');
	document.getElementById('UserNameTxt').focus();
	$find('ProgressBarModalPopupExtender').hide();
	return false;
	}
	
    var varPasswordTxt=document.getElementById('PasswordTxt').value;
	if(varPasswordTxt== """")
	{
	alert('Please enter Password');
	document.getElementById('PasswordTxt').focus();
	$find('ProgressBarModalPopupExtender').hide();
	return false;
	}
	//ShowModel();
	//return true;
 }
    </script>

    <!--
<style type=""text/css"">
body {
	margin-left: 0px;
	margin-top: 0px;
	margin-right: 0px;
	margin-bottom: 0px;
}
</style>
-->
    <link href=""ad.css"" rel=""stylesheet"" type=""text/css"" />
    <link href=""CSS/adstyle.css"" rel=""stylesheet"" type=""text/css"" />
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
</head>
<body>
    ");
            // Each builder fills a five-slot array the same way: slot 0 holds the control, slot 1
            // stays null, slots 2 and 3 hold two integers fixed for that control, and slot 4 holds
            // a flag.
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 291;
            __pageInspectorParameters[3] = 2862;
            // The flag is true for each LiteralControl in this file and false for the server
            // controls (labels, text boxes, buttons, panels, extender, form).
            __pageInspectorParameters[4] = true;
            // Called after the control is fully configured, so the helper, when present, sees
            // final property values.
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }

        /// <summary>
        /// Static initializer runs once per type, so the reflection lookup happens once and its
        /// result, possibly null, is shared by all requests.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.addfirstdomain_aspx.__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Builds the first child of the form: a script defining __doPostBack, followed by
        /// whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            // The script finds the form by the name 'form1', falling back to document.form1, which
            // matches the ID given at form creation; __doPostBack copies the target and argument
            // into the form's __EVENTTARGET and __EVENTARGUMENT fields and submits, unless an
            // onsubmit handler exists and returns false.
            @__ctrl = new System.Web.UI.LiteralControl(@"
    
    <script type=""text/javascript"">
<!--
var theForm = document.forms['form1'];
if (!theForm) {
    theForm = document.form1;
}
function __doPostBack(eventTarget, eventArgument) {
    if (!theForm.onsubmit || (theForm.onsubmit() != false)) {
        theForm.__EVENTTARGET.value = eventTarget;
        theForm.__EVENTARGUMENT.value = eventArgument;
        theForm.submit();
    }
}
// -->
    </script>

    ");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 3199;
            __pageInspectorParameters[3] = 432;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the page's ScriptManager; the UpdatePanel and the modal popup extender placed
        /// after it need a ScriptManager that appears before them on the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager __BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            // Stored in the field before the ID is set, so the field and the tree hold the same
            // instance.
            this.ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 3631;
            __pageInspectorParameters[3] = 80;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the layout markup between the ScriptManager and the UpdatePanel: a spacer table
        /// with two rows, a 70%-wide outer table and the opening cell where the UpdatePanel is
        /// placed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <table width=""100%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">
        <tr>
            <td style=""width: 15%"">
            </td>
            <td align=""center"" class=""bllight"" height=""50"">
            </td>
            <td style=""width: 15%"">
            </td>
        </tr>
        <tr>
            <td style=""width: 15%"">
            </td>
            <td class=""bllight"" align=""center"">
            </td>
            <td style=""width: 15%"">
            </td>
        </tr>
    </table>
    <br />
    <table width=""70%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">
        <tr>
            <td width=""665"" align=""center"" valign=""top"" class=""ver"">
                <table width=""100%"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"" class=""sidestroke"">
                    <tr>
                        <td height=""50"" align=""left"" valign=""middle"" class=""bllight"" style=""text-align: center"">
                            ");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 3711;
            __pageInspectorParameters[3] = 992;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first markup inside the UpdatePanel template: the Domain Settings heading,
        /// the instruction asking for an administrator Active Directory account, and the start of
        /// the details table up to the message cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                    <table width=""100%"" border=""0"" align=""left"" cellpadding=""0"" cellspacing=""0"">
                                        <tr>
                                            <td>
                                                <table border=""0"" align=""left"" cellpadding=""0"" cellspacing=""0"">
                                                    <tr>
                                                        <td style=""width: 34px"">
                                                            <img src=""images/domain_settings.gif"" width=""33"" height=""40"">
                                                        </td>
                                                        <td class=""bllight1"">
                                                            &nbsp;Domain Settings
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td height=""50"" width=""570"" align=""center"" class=""ver11"">
                                                Please provide domain details along with a high privilege (administrator) Active Directory account. 
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align=""center"" class=""ver11"" height=""50"">
                                                <table align=""center"" border=""0"" cellpadding=""0"" cellspacing=""0"" class=""sidestroke""
                                                    width=""80%"">
                                                    <tr>
                                                        <td align=""center"" background=""adimages/popup_bg1.gif"" bgcolor=""#becde2"" style=""height: 41px""
                                                            valign=""middle"" width=""3%"">
                                                            <table align=""center"" border=""0"" cellpadding=""0"" cellspacing=""0"" width=""96%"">
                                                                <tr>
                                                                    <td align=""left"" valign=""middle"">
                                                                        <span class=""blbold"">&nbsp;Add Domain Details</span>
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td align=""center"" valign=""top"">
                                                            <table align=""center"" border=""0"" cellpadding=""0"" cellspacing=""0"" width=""96%"">
                                                                <tr>
                                                                    <td align=""left"" valign=""top"">
                                                                        &nbsp;<table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"" bgcolor=""#becde2"">
                                                                            <tr>
                                                                                <td align=""right"" bgcolor=""#ffffff"" class=""arial"" colspan=""3"" valign=""middle"" style=""text-align: left"">
                                                                                    ");
            // Points TemplateControl at this page for a control created through the template
            // delegate, rather than leaving it to be found through the parent chain.
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 4805;
            __pageInspectorParameters[3] = 3867;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the message label placed above the input rows; it has no text here, so whatever
        /// it shows is set elsewhere.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlmsgLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.msgLabel = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The stylesheet skin is applied before ID, font and color are set, so these explicit
            // values override any skin values for the same properties.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "msgLabel";
            @__ctrl.Font.Bold = true;
            // FromArgb(192, 0, 0) gives a dark red with full alpha.
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(192)), ((int)(0)), ((int)(0)));
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 8672;
            __pageInspectorParameters[3] = 89;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the message row and opens the "Domain Name" row up to the cell holding
        /// domainNameTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                                </td>
                                                                            </tr>
                                                                            <tr>
                                                                                <td align=""right"" valign=""middle"" bgcolor=""#FFFFFF"" class=""arial"">
                                                                                    Domain Name :&nbsp;
                                                                                </td>
                                                                                <td width=""38%"" bgcolor=""#FFFFFF"">
                                                                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 8761;
            __pageInspectorParameters[3] = 794;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the domain name text box and stores it in domainNameTxt for the page's handlers
        /// to read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControldomainNameTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.domainNameTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "domainNameTxt";
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 170px;");
            // MaxLength limits input in the browser to 128 characters; a posted value is not cut
            // to this length by this setting alone.
            @__ctrl.MaxLength = 128;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 9555;
            __pageInspectorParameters[3] = 210;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the domain name row and opens the "Add domain controller" row up to the cell for
        /// DomainControllerTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                                </td>
                                                                                <td height=""30"" bgcolor=""#FFFFFF"" style=""width: 122px"">
                                                                                    &nbsp;
                                                                                </td>
                                                                            </tr>
                                                                            <tr>
                                                                                <td align=""right"" bgcolor=""#ffffff"" class=""arial"" height=""20"" valign=""middle"">
                                                                                    Add domain controller :&nbsp;
                                                                                </td>
                                                                                <td bgcolor=""#ffffff"">
                                                                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 9765;
            __pageInspectorParameters[3] = 1120;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the domain controller text box with the same look and 128-character limit as the
        /// domain name box, stored in DomainControllerTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlDomainControllerTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.DomainControllerTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "DomainControllerTxt";
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 170px;");
            // Same browser-side limit as the domain name box: 128 characters.
            @__ctrl.MaxLength = 128;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 10885;
            __pageInspectorParameters[3] = 216;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the domain controller row and opens the "User Name" row up to the cell for
        /// userNameTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                                </td>
                                                                                <td bgcolor=""#ffffff"" height=""35"" style=""width: 122px"">
                                                                                </td>
                                                                            </tr>
                                                                            <tr>
                                                                                <td height=""20"" align=""right"" valign=""middle"" bgcolor=""#FFFFFF"" class=""arial"">
                                                                                    User Name :&nbsp;
                                                                                </td>
                                                                                <td bgcolor=""#FFFFFF"">
                                                                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 11101;
            __pageInspectorParameters[3] = 1016;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the user name text box, stored in userNameTxt; unlike the two boxes above it
        /// gets no raw "type" attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControluserNameTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.userNameTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "userNameTxt";
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 170px;");
            // Browser-side limit of 55 characters for the user name.
            @__ctrl.MaxLength = 55;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 12117;
            __pageInspectorParameters[3] = 106;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the user name row and opens the "Password" row up to the cell for passwordTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                                </td>
                                                                                <td height=""35"" bgcolor=""#FFFFFF"" style=""width: 122px"">
                                                                                    &nbsp;
                                                                                </td>
                                                                            </tr>
                                                                            <tr>
                                                                                <td align=""right"" valign=""middle"" bgcolor=""#FFFFFF"" class=""arial"">
                                                                                    Password :&nbsp;
                                                                                </td>
                                                                                <td bgcolor=""#FFFFFF"">
                                                                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 12223;
            __pageInspectorParameters[3] = 1095;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the password text box, stored in passwordTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlpasswordTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.passwordTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // In Password mode the TextBox renders an input of type password and does not write
            // its Text back into the page, so after any postback the browser shows this box empty
            // again.
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.ID = "passwordTxt";
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 170px;");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 13318;
            __pageInspectorParameters[3] = 201;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the password row and opens the "Description" row up to the cell for
        /// backupDescriptionTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                                </td>
                                                                                <td height=""35"" bgcolor=""#FFFFFF"">
                                                                                    &nbsp;
                                                                                </td>
                                                                            </tr>
                                                                            <tr>
                                                                                <td align=""right"" bgcolor=""#ffffff"" class=""arial"" valign=""middle"">
                                                                                    Description :&nbsp;&nbsp;
                                                                                </td>
                                                                                <td bgcolor=""#ffffff"">
                                                                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 13519;
            __pageInspectorParameters[3] = 1083;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the description text box, stored in backupDescriptionTxt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlbackupDescriptionTxt() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.backupDescriptionTxt = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "backupDescriptionTxt";
            @__ctrl.CssClass = "textboxbig";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "width: 170px;");
            // Browser-side limit of 75 characters for the description.
            @__ctrl.MaxLength = 75;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 14602;
            __pageInspectorParameters[3] = 204;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the description row and the details tables, then opens the button bar row and the
        /// right-aligned cell for the save button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                                </td>
                                                                                <td bgcolor=""#ffffff"" height=""35"">
                                                                                </td>
                                                                            </tr>
                                                                        </table>
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td align=""center"" background=""adimages/popup_bottombg.gif"" height=""41"" valign=""middle"">
                                                            <table align=""center"" border=""0"" cellpadding=""0"" cellspacing=""2"" width=""96%"">
                                                                <tr>
                                                                    <td align=""right"" height=""30"" valign=""middle"" width=""48%"">
                                                                        ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 14806;
            __pageInspectorParameters[3] = 1408;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the save image button, stored in SaveDSettingsImgBtn; a click posts back and
        /// raises the handler attached below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlSaveDSettingsImgBtn() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SaveDSettingsImgBtn = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SaveDSettingsImgBtn";
            // The "~/" prefix is resolved against the application root, so the image path does not
            // depend on where the page sits.
            @__ctrl.ImageUrl = "~/adimages/save.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "border-width: 0px;");
            // Attaches the Click event to SaveDSettingsImgBtn_Click, a method inherited from the
            // base type; the handler runs on postback after the control tree is rebuilt.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.SaveDSettingsImgBtn_Click);
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 16214;
            __pageInspectorParameters[3] = 229;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the save button cell and opens the left-aligned cell that holds an empty anchor
        /// and the cancel button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                    </td>
                                                                    <td align=""left"" valign=""middle"" width=""48%"">
                                                                        <a href=""#""></a>
                                                                        ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 16443;
            __pageInspectorParameters[3] = 354;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the cancel image button, stored in CancelImgBtn, with the same look as the save
        /// button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlCancelImgBtn() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.CancelImgBtn = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "CancelImgBtn";
            @__ctrl.ImageUrl = "~/adimages/cancel.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "border-width: 0px;");
            // Attaches the Click event to CancelImgBtn_Click, inherited from the base type.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.CancelImgBtn_Click);
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 16797;
            __pageInspectorParameters[3] = 218;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the button bar and the details tables, adds an empty spacer row, and ends the
        /// template's outer table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align=""center"" class=""ver11"" height=""50"">
                                            </td>
                                        </tr>
                                    </table>
                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 17015;
            __pageInspectorParameters[3] = 813;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the modal popup extender, stored in ProgressBarModalPopupExtender; its ID is
        /// also the name the client script passes to $find to show and hide the popup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ModalPopupExtender __BuildControlProgressBarModalPopupExtender() {
            AjaxControlToolkit.ModalPopupExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.ModalPopupExtender();
            this.ProgressBarModalPopupExtender = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ProgressBarModalPopupExtender";
            // The target is the hidden field, which renders no visible element, so no click on the
            // page opens the popup; it appears only when script calls show().
            @__ctrl.TargetControlID = "hiddenField";
            // The popup is pnlProcess, the panel holding the loading image and lblProcess; the
            // values are ID strings, resolved against the panel and hidden field added after this
            // extender.
            @__ctrl.PopupControlID = "pnlProcess";
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 17828;
            __pageInspectorParameters[3] = 175;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace literal between the extender and the progress panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 18003;
            __pageInspectorParameters[3] = 38;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the 350x120 table inside pnlProcess and its first cell, where the loading image
        /// goes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        <table width=""350px"" height=""120px"" cellpadding=""0"" class=""grid"" bgcolor=""#ffffff""
                                            cellspacing=""0"">
                                            <tr>
                                                <td align=""center"">
                                                    ");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 18133;
            __pageInspectorParameters[3] = 359;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the loading image, stored in imageProcess; unlike most template controls it does
        /// not get TemplateControl set here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Image __BuildControlimageProcess() {
            System.Web.UI.WebControls.Image @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Image();
            this.imageProcess = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "imageProcess";
            @__ctrl.ImageUrl = "~/adimages/ajax-loader1.gif";
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 18492;
            __pageInspectorParameters[3] = 85;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the image cell and opens the cell for lblProcess, starting it with a non-breaking
        /// space.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                </td>
                                                <td align=""left"">
                                                    &nbsp;");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 18577;
            __pageInspectorParameters[3] = 182;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the status label shown in the popup, stored in lblProcess; the client script's
        /// ShowModel writes the "adding" text into it and changes its color.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblProcess() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblProcess = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblProcess";
            @__ctrl.Font.Bold = true;
            // A FontUnit built from a Unit of 12 points gives a fixed 12pt size, unaffected by the
            // browser's default font size.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(12, System.Web.UI.WebControls.UnitType.Point));
            // FromArgb(0, 192, 0) gives a green with full alpha; the client script replaces it
            // with #FF8040 when it shows the popup.
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(192)), ((int)(0)));
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 18759;
            __pageInspectorParameters[3] = 165;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the label cell, the row and the popup table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                </td>
                                            </tr>
                                        </table>
                                    ");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 18960;
            __pageInspectorParameters[3] = 194;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the progress panel with its children in render order: table start, loading image,
        /// spacer cell, status label, table end.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel __BuildControlpnlProcess() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlProcess = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlProcess";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display: none; background-color: #C0C0C0;");
            System.Web.UI.LiteralControl __ctrl1;
            // Children are added through IParserAccessor in render order; changing the order of
            // these calls changes the order of the popup's HTML and would break its table nesting.
            __ctrl1 = this.__BuildControl__control16();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Image __ctrl2;
            __ctrl2 = this.__BuildControlimageProcess();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
            __ctrl3 = this.__BuildControl__control17();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Label __ctrl4;
            __ctrl4 = this.__BuildControllblProcess();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
            __ctrl5 = this.__BuildControl__control18();
            __parser.AddParsedSubObject(__ctrl5);
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 18041;
            __pageInspectorParameters[3] = 1125;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace literal between the progress panel and the hidden field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                    ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 19166;
            __pageInspectorParameters[3] = 38;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the hidden field, stored in hiddenField; its only visible role in this file is
        /// serving as the extender's target, and it gets no stylesheet skin.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhiddenField() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hiddenField = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hiddenField";
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 19204;
            __pageInspectorParameters[3] = 51;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace literal that ends the template's contents.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                ");
            __ctrl.TemplateControl = this;
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 19255;
            __pageInspectorParameters[3] = 34;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for the UpdatePanel: it fills the container it is given with the heading,
        /// message label, four input rows plus description, the two buttons, the extender, the
        /// progress panel and the hidden field, in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control5(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control6();
            // The container passed in by the template is accessed through IParserAccessor so each
            // child is appended the same way as in the other builders.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Label __ctrl2;
            // Each child builder also assigns its page field, so those fields are set only after
            // this template method has run, not when the tree is first built.
            __ctrl2 = this.__BuildControlmsgLabel();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
            __ctrl3 = this.__BuildControl__control7();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.TextBox __ctrl4;
            __ctrl4 = this.__BuildControldomainNameTxt();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
            __ctrl5 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.TextBox __ctrl6;
            __ctrl6 = this.__BuildControlDomainControllerTxt();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.LiteralControl __ctrl7;
            __ctrl7 = this.__BuildControl__control9();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.TextBox __ctrl8;
            __ctrl8 = this.__BuildControluserNameTxt();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.LiteralControl __ctrl9;
            __ctrl9 = this.__BuildControl__control10();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.TextBox __ctrlPassword;
            __ctrlPassword = this.__BuildControlpasswordTxt();
            // The password box is added between the password label literal and the description
            // literal; these pairs must stay in step or the row markup is broken.
            __parser.AddParsedSubObject(__ctrlPassword);
            System.Web.UI.LiteralControl __ctrl10;
            __ctrl10 = this.__BuildControl__control11();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.WebControls.TextBox __ctrl11;
            __ctrl11 = this.__BuildControlbackupDescriptionTxt();
            __parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.LiteralControl __ctrl12;
            __ctrl12 = this.__BuildControl__control12();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.WebControls.ImageButton __ctrl13;
            __ctrl13 = this.__BuildControlSaveDSettingsImgBtn();
            __parser.AddParsedSubObject(__ctrl13);
            System.Web.UI.LiteralControl __ctrl14;
            __ctrl14 = this.__BuildControl__control13();
            __parser.AddParsedSubObject(__ctrl14);
            System.Web.UI.WebControls.ImageButton __ctrl15;
            __ctrl15 = this.__BuildControlCancelImgBtn();
            __parser.AddParsedSubObject(__ctrl15);
            System.Web.UI.LiteralControl __ctrl16;
            __ctrl16 = this.__BuildControl__control14();
            __parser.AddParsedSubObject(__ctrl16);
            AjaxControlToolkit.ModalPopupExtender __ctrl17;
            __ctrl17 = this.__BuildControlProgressBarModalPopupExtender();
            // The extender sits after the button bar markup and before the panel it opens; its
            // target and popup are looked up by ID, not by position.
            __parser.AddParsedSubObject(__ctrl17);
            System.Web.UI.LiteralControl __ctrl18;
            __ctrl18 = this.__BuildControl__control15();
            __parser.AddParsedSubObject(__ctrl18);
            System.Web.UI.WebControls.Panel __ctrl19;
            __ctrl19 = this.__BuildControlpnlProcess();
            __parser.AddParsedSubObject(__ctrl19);
            System.Web.UI.LiteralControl __ctrl20;
            __ctrl20 = this.__BuildControl__control19();
            __parser.AddParsedSubObject(__ctrl20);
            System.Web.UI.WebControls.HiddenField __ctrl21;
            __ctrl21 = this.__BuildControlhiddenField();
            __parser.AddParsedSubObject(__ctrl21);
            System.Web.UI.LiteralControl __ctrl22;
            __ctrl22 = this.__BuildControl__control20();
            __parser.AddParsedSubObject(__ctrl22);
        }
        
        /// <summary>
        /// Creates the UpdatePanel, stored in updtpnlDomian, and gives it the template; the panel
        /// instantiates that template later, which is when the controls inside are built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel __BuildControlupdtpnlDomian() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.updtpnlDomian = @__ctrl;
            // The template wraps __BuildControl__control5 in a delegate, so the builder runs when
            // the panel instantiates its template, receiving the panel's content container as its
            // argument.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control5));
            @__ctrl.ID = "updtpnlDomian";
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 4703;
            __pageInspectorParameters[3] = 14652;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the cell, rows and tables opened by the layout literal before the UpdatePanel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
    </table>
    
    ");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 19355;
            __pageInspectorParameters[3] = 144;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form with POST as its method and the ID form1, then adds its children in
        /// order: postback script, ScriptManager, layout markup, UpdatePanel, closing markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            // POST keeps the posted values, the password among them, out of the URL.
            @__ctrl.Method = "post";
            @__ctrl.ID = "form1";
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.ScriptManager __ctrl2;
            // The ScriptManager is added before the UpdatePanel, which needs a ScriptManager
            // earlier on the page.
            __ctrl2 = this.__BuildControlScriptManager1();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
            __ctrl3 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.UpdatePanel __ctrl4;
            __ctrl4 = this.__BuildControlupdtpnlDomian();
            // The UpdatePanel is added while its contents are still only a template; its child
            // controls and their fields are built later.
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
            __ctrl5 = this.__BuildControl__control21();
            __parser.AddParsedSubObject(__ctrl5);
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 3153;
            __pageInspectorParameters[3] = 16353;
            __pageInspectorParameters[4] = false;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the final output: the closing body and html tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
</body>
</html>
");
            object[] __pageInspectorParameters = new object[5];
            __pageInspectorParameters[0] = @__ctrl;
            __pageInspectorParameters[2] = 19506;
            __pageInspectorParameters[3] = 20;
            __pageInspectorParameters[4] = true;
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the page's top-level children: head literal, form, closing literal; the argument
        /// is this page itself, passed by FrameworkInitialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(addfirstdomain_aspx __ctrl) {
            // Culture is set up before any control is built, so controls created afterwards see
            // the request's culture settings.
            this.InitializeCulture();
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The head literal goes first so the doctype and head come before the form in the
            // output.
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
            __ctrl3 = this.__BuildControl__control22();
            __parser.AddParsedSubObject(__ctrl3);
        }
        
        /// <summary>
        /// Runs the base initialization, builds the control tree, records the file dependencies and
        /// turns on input checking, in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs before the tree is built, so the framework's own initialization
            // is in place before controls are added.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // Uses the static list built by the first constructor; every request registers the
            // same two files.
            this.AddWrappedFileDependencies(global::ASP.addfirstdomain_aspx.@__fileDependencies);
            // ValidateInput marks the form, query string and cookies for checking, so reading a
            // value that looks like markup or script throws HttpRequestValidationException instead
            // of returning the value.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that identifies this page type to the framework; changing it
        /// changes that identity for every request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 360462123;
        }
        
        /// <summary>
        /// Entry point for a request to this page; it adds nothing and passes the context to the
        /// base page, which runs the page life cycle, FrameworkInitialize included.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
