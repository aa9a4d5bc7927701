<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="CompareResults.aspx.cs" Inherits="CompareResults" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <table width="100%" cellpadding="4" cellspacing="0">
        <tr>
            <td valign="top" width="20%">
                <a id="A1" runat="server" href="~/Backups.aspx">Backups</a><br />
                <a id="A2" runat="server" href="~/CompareResults.aspx">Compare Results</a><br />
                <a id="A3" runat="server" href="~/BackupDomains.aspx">Backup Domains</a><br />
                <a id="A4" runat="server" href="~/Domains.aspx">Available Domains</a>
            </td>
            <td valign="top" width="80%">
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <h3>Compare Results</h3>
                        <asp:Label ID="msgLabel" runat="server" Font-Bold="True"></asp:Label>
                        <asp:TreeView ID="backupsTree" runat="server" ExpandDepth="1" PopulateNodesFromClient="false" NodeIndent="20"
                            OnTreeNodePopulate="backupsTree_TreeNodePopulate" OnTreeNodeCheckChanged="backupsTree_TreeNodeCheckChanged"
                            OnSelectedNodeChanged="backupsTree_SelectedNodeChanged">
                            <ParentNodeStyle ImageUrl="~/Images/container.gif" />
                            <LeafNodeStyle ImageUrl="~/Images/object.gif" />
                        </asp:TreeView>
                        <asp:Timer ID="Timer" runat="server" Enabled="false" Interval="5000" OnTick="Timer1_Tick">
                        </asp:Timer>
                        <asp:HiddenField ID="hiddenField" runat="server" />
                        <asp:Panel ID="pnlProcess" runat="server" Style="display: none">
                            <asp:Image ID="Image1" runat="server" ImageUrl="~/adimages/ajax-loader1.gif" />
                            <asp:Label ID="lblProcess" runat="server"></asp:Label>
                        </asp:Panel>
                        <ajaxToolkit:ModalPopupExtender ID="ProgressBarModalPopupExtender" runat="server" TargetControlID="hiddenField" PopupControlID="pnlProcess">
                        </ajaxToolkit:ModalPopupExtender>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
</asp:Content>
