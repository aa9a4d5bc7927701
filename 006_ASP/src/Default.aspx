<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" EnableEventValidation="false"
    Debug="true" CodeBehind="_Default.aspx.cs" Inherits="_Default" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">

    
    <script type="text/javascript">
    function OnCheckBoxCheckChanged(evt) 
    {    
        var btncancel=document.getElementById('ctl00_ContentPlaceHolder1_cancelBtn');
         btncancel.disabled = false;
         
        var src = window.event != window.undefined ? window.event.srcElement : evt.target;
        var isChkBoxClick = (src.tagName.toLowerCase() == "input" && src.type == "checkbox");
        if (isChkBoxClick) {
            var parentTable = GetParentByTagName("table", src);
            var nxtSibling = parentTable.nextSibling;
            if (nxtSibling && nxtSibling.nodeType == 1)//check if nxt sibling is not null & is an element node
            {
                if (nxtSibling.tagName.toLowerCase() == "div") //if node has children
                {
                    //check or uncheck children at all levels
                    CheckUncheckChildren(parentTable.nextSibling, src.checked);
                }
            }
            //check or uncheck parents at all levels
            CheckUncheckParents(src, src.checked);
        }
    }
    function CheckUncheckChildren(childContainer, check) {
        var childChkBoxes = childContainer.getElementsByTagName("input");
        var childChkBoxCount = childChkBoxes.length;
        for (var i = 0; i < childChkBoxCount; i++) {
            childChkBoxes[i].checked = check;
        }
    }
    function CheckUncheckParents(srcChild, check) {
        var parentDiv = GetParentByTagName("div", srcChild);
        var parentNodeTable = parentDiv.previousSibling;

        if (parentNodeTable) {
            var checkUncheckSwitch;

            if (check) //checkbox checked
            {
                var isAllSiblingsChecked = AreAllSiblingsChecked(srcChild);
                if (isAllSiblingsChecked)
                    checkUncheckSwitch = true;
                else
                    return; //do not need to check parent if any(one or more) child not checked
            }
            else //checkbox unchecked
            {
                checkUncheckSwitch = false;
            }

            var inpElemsInParentTable = parentNodeTable.getElementsByTagName("input");
            if (inpElemsInParentTable.length > 0) {
                var parentNodeChkBox = inpElemsInParentTable[0];
                parentNodeChkBox.checked = checkUncheckSwitch;
                //do the same recursively
                CheckUncheckParents(parentNodeChkBox, checkUncheckSwitch);
            }
        }
    }
    function AreAllSiblingsChecked(chkBox) {
        var parentDiv = GetParentByTagName("div", chkBox);
        var childCount = parentDiv.childNodes.length;
        for (var i = 0; i < childCount; i++) {
            if (parentDiv.childNodes[i].nodeType == 1) //check if the child node is an element node
            {
                if (parentDiv.childNodes[i].tagName.toLowerCase() == "table") {
                    var prevChkBox = parentDiv.childNodes[i].getElementsByTagName("input")[0];
                    //if any of sibling nodes are not checked, return false
                    if (prevChkBox != null && !prevChkBox.checked)
                     {
                        return false;
                    }
                }
            }
        }
        return true;
    }
    //utility function to get the container of an element by tagname
    function GetParentByTagName(parentTagName, childElementObj) {
        var parent = childElementObj.parentNode;
        while (parent.tagName.toLowerCase() != parentTagName.toLowerCase()) {
            parent = parent.parentNode;
        }
        return parent;
    }
    </script>
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <table width="100%" height="100%" align="center" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td width="20%" valign="top">
                <table align="center" border="0" cellpadding="0" cellspacing="0" style="width: 165px"
                    class="blstr">
                    <tr>
                        <td style="width: 18%" valign="top" align="right">
                            <table width="200" border="0" align="left" cellpadding="0" cellspacing="0">
                                <tr>
                                    <td height="46" align="left" valign="top">
                                        &nbsp;
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="top">
                                        
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="top">
                                        <table width="100%" border="0" align="center" cellpadding="0" cellspacing="0" bgcolor="#EFF7FF"
                                            class="sidestroke">
                                            <tr onmouseover="this.bgColor='#e3edf8'" onmouseout="this.bgColor='#eff7ff'">
                                                <td width="17%" height="23" align="center" valign="middle">
                                                    <img height="17" src="adimages/createhelpdeskroles.gif" width="17" />
                                                </td>
                                                <td width="83%" align="left" valign="middle" class="ver11">
                                                    <a runat="server" id="A1" class="ver11" href="~/Default.aspx">Deleted Objects</a>
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="top">
                                        <table width="100%" border="0" align="center" cellpadding="0" cellspacing="0" bgcolor="#EFF7FF"
                                            class="sidestroke">
                                            <tr onmouseover="this.bgColor='#e3edf8'" onmouseout="this.bgColor='#eff7ff'">
                                                <td width="17%" height="23" align="center" valign="middle">
                                                    <img height="17" src="adimages/viewhelpdeskroles.gif" width="17" />
                                                </td>
                                                <td width="83%" align="left" valign="middle" class="ver11">
                                                    <a runat="server" id="A2" class="ver11" href="~/BackupDomains.aspx">Backup Domain</a>
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="top">
                                        <table width="100%" border="0" align="center" cellpadding="0" cellspacing="0" bgcolor="#EFF7FF"
                                            class="sidestroke">
                                            <tr onmouseover="this.bgColor='#e3edf8'" onmouseout="this.bgColor='#eff7ff'">
                                                <td width="17%" height="23" align="center" valign="middle">
                                                    <img height="17" src="adimages/addprivilige.gif" width="17" />
                                                </td>
                                                <td width="83%" align="left" valign="middle" class="ver11">
                                                    <a runat="server" id="A3" class="ver11" href="~/Backups.aspx">List Backups</a>
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                                <tr background="adimages/line.gif">
                                    <td align="left" valign="top">
                                        <img src="adimages/line.gif" width="1" height="18" />
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="top">
                                        <table width="100%" border="0" align="center" cellpadding="0" cellspacing="0" bgcolor="#EFF7FF"
                                            class="sidestroke">
                                            <tr>
                                                <td width="17%" height="23" align="center" valign="middle">
                                                    &nbsp;
                                                </td>
                                                <td width="83%" align="left" valign="middle" class="ver11">
                                                    &nbsp;
                                                </td>
                                            </tr>
                                            <tr>
                                                <td height="250" align="center" valign="middle">
                                                    &nbsp;
                                                </td>
                                                <td align="left" valign="middle" class="ver11">
                                                    &nbsp;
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
            <td width="1%">
                &nbsp;
            </td>
            <td width="81%" align="left" valign="top">
                <table width="98%" border="0" cellpadding="0" cellspacing="0" class="sidestroke">
                    <tr>
                        <td align="left">
                            <table width="100%" border="0" align="center" cellpadding="0" cellspacing="0" class="sidestroke">
                                <tr>
                                    <td height="20">
                                    </td>
                                </tr>
                                <tr height="25">
                                    <td width="14" align="left" valign="top">
                                        &nbsp;
                                    </td>
                                    <td valign="middle" class="help">
                                        <span class="bl">Deleted Objects</span>
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    <tr>
                        <td align="left" valign="top">
                            
                                    <table width="100%" border="0" cellpadding="0" cellspacing="0">
                                        <tr>
                                            <td height="10">
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 9%; text-align: left;" colspan="2">
                                                <asp:ImageButton runat="server" ID="restoreBtn" ImageUrl="adimages/restore.gif"
                                                    Style="border-width: 0px;" OnClick="restoreBtn_Click" />&nbsp;&nbsp;
                                                <asp:ImageButton runat="server" ID="cancelBtn" ImageUrl="adimages/cancel.gif" Style="border-width: 0px;"
                                                    OnClick="cancelBtn_Click" /><a href="#"></a> &nbsp;&nbsp;
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left" valign="top" style="margin-left: 10px; text-indent: 20px; width: 80%">
                                                <table width="100%" border="0" cellpadding="0" cellspacing="0">
                                                    <tr>
                                                        <td>
                                                            <asp:Label runat="server" ID="msgLabel" Font-Bold="True"
                                                                Font-Size="10pt" ForeColor="#00C000" />
                                                            <div id="div1" style="overflow: auto;" >
                                                                <asp:TreeView runat="server" ID="tombstoneTree" RootNodeStyle-ImageUrl="~/Images/domain.gif"
                                                                    ParentNodeStyle-ImageUrl="~/Images/container.gif" NodeIndent="20"
                                                                    LeafNodeStyle-ImageUrl="~/Images/object.gif" ShowCheckBoxes="All"
                                                                    onclick="OnCheckBoxCheckChanged(event);" ExpandDepth="1" EnableClientScript="true" PopulateNodesFromClient="false"
                                                                    OnTreeNodePopulate="tombstoneTree_TreeNodePopulate"
                                                                    OnSelectedNodeChanged="tombstoneTree_SelectedNodeChanged">
                                                                    <NodeStyle Font-Names="Arial" Font-Size="8pt" ForeColor="DarkBlue" HorizontalPadding="5px" />
                                                                    <RootNodeStyle Font-Bold="True" Font-Size="9pt" />
                                                                    <ParentNodeStyle ImageUrl="~/Images/container.gif" />
                                                                    <HoverNodeStyle Font-Underline="true" />
                                                                    <LeafNodeStyle ImageUrl="~/Images/object.gif" />
                                                                </asp:TreeView>
                                                            </div>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>
                                        </tr>
                                    </table> 
                                     <ajaxToolkit:ModalPopupExtender ID="ProgressBarModalPopupExtender" runat="server"
                        TargetControlID="hiddenField" PopupControlID="pnlProcess"  />
                    <asp:Panel ID="pnlProcess" runat="server" Style="display: none; background-color: #C0C0C0;">
                        <table width="250px" height="80px" cellpadding="0" class="grid"  bgcolor="#ffffff" cellspacing="0">
                            <tr>
                                <td align="center">
                                    <asp:Image runat="server" ID="imageProcess" ImageUrl="~/adimages/ajax-loader1.gif" />
                                </td>
                                <td align="center">
                                    &nbsp;<asp:Label ID="lblProcess" runat="server" Font-Bold="True" Font-Size="12pt"
                                        ForeColor="#00C000"></asp:Label>
                                </td>
                            </tr>
                        </table>
                    </asp:Panel>                    
                    <asp:HiddenField ID="hiddenField" runat="server" />                                  
                            
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
    </table>
</asp:Content>
