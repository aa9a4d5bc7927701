<%@ Page Language="C#" MasterPageFile="~/MasterPageNoLinks.master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="Backups.aspx.cs" Inherits="Backups" %>

<%-- The compare window Backups.aspx opens: the Backups page in compare mode (CompareLeft, CompareRight, backupType).
     The filter, restore and log controls are hidden in this mode (compareSetVisible). --%>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h3>Compare Backups</h3>
            <asp:ImageButton ID="restoreBtn" runat="server" ImageUrl="adimages/restore.gif" AlternateText="Restore" OnClick="restoreBtn_Click" />
            <asp:ImageButton ID="restoreAllBtn" runat="server" ImageUrl="adimages/restoreall.gif" AlternateText="Restore All" OnClick="restoreAllBtn_Click" />
            <asp:ImageButton ID="compareButton" runat="server" ImageUrl="adimages/compare.gif" AlternateText="Compare" OnClick="compareButton_Click" />
            <asp:ImageButton ID="buttonViewLog" runat="server" ImageUrl="adimages/viewlog.gif" AlternateText="View Log" OnClick="buttonViewLog_Click" />
            <input type="image" id="cancelBtn" runat="server" src="adimages/cancel.gif" alt="Cancel" />
            <asp:Label ID="labelFilterClass" runat="server" AssociatedControlID="textboxFilterClass">Class</asp:Label>
            <asp:TextBox ID="textboxFilterClass" runat="server"></asp:TextBox>
            <asp:Label ID="labelFilterDn" runat="server" AssociatedControlID="textboxFilterDn">DN</asp:Label>
            <asp:TextBox ID="textboxFilterDn" runat="server"></asp:TextBox>
            <asp:Label ID="labelFilterAttribute" runat="server" AssociatedControlID="textboxFilterAttribute">Attribute</asp:Label>
            <asp:TextBox ID="textboxFilterAttribute" runat="server"></asp:TextBox>
            <asp:Label ID="labelFilterValue" runat="server" AssociatedControlID="textboxFilterValue">Value</asp:Label>
            <asp:TextBox ID="textboxFilterValue" runat="server"></asp:TextBox>
            <asp:CheckBox ID="checkboxFilterGpo" runat="server" Text="GPO" />
            <asp:ImageButton ID="buttonFilterApply" runat="server" ImageUrl="adimages/apply.gif" AlternateText="Apply filter" OnClick="buttonApply_Click" />
            <asp:Label ID="msgLabel" runat="server" Font-Bold="True"></asp:Label>
            <div id="divCompare" runat="server" style="display: none">
                <asp:ImageButton ID="imgbtnOk" runat="server" ImageUrl="adimages/ok.gif" AlternateText="OK" OnClick="imgbtnOk_Click" />
            </div>
            <asp:TreeView ID="backupsTree" runat="server" ShowCheckBoxes="None" ExpandDepth="1" PopulateNodesFromClient="false"
                NodeIndent="20" OnTreeNodePopulate="backupsTree_TreeNodePopulate" OnTreeNodeCheckChanged="backupsTree_TreeNodeCheckChanged"
                OnSelectedNodeChanged="backupsTree_SelectedNodeChanged">
                <ParentNodeStyle ImageUrl="~/Images/container.gif" />
                <LeafNodeStyle ImageUrl="~/Images/object.gif" />
            </asp:TreeView>
            <asp:Timer ID="BackupTimer" runat="server" Enabled="false" Interval="5000" OnTick="Timer1_Tick">
            </asp:Timer>
            <asp:HiddenField ID="hiddenField" runat="server" />
            <asp:Panel ID="pnlProcess" runat="server" Style="display: none">
                <asp:Image ID="Image1" runat="server" ImageUrl="~/adimages/ajax-loader1.gif" />
                <asp:Label ID="lblProcess" runat="server"></asp:Label><br />
                <asp:ImageButton ID="stopBtn" runat="server" ImageUrl="adimages/stop.gif" AlternateText="Stop" OnClick="stopBtn_Click" />
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="ProgressBarModalPopupExtender" runat="server" TargetControlID="hiddenField" PopupControlID="pnlProcess">
            </ajaxToolkit:ModalPopupExtender>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
