<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="Backups.aspx.cs" Inherits="Backups" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <script type="text/javascript">
    // A checked box checks or unchecks the boxes below it; a parent is checked when all its children are.
    // The tree names a node's box <tree>_cs_<path>, and a child's path continues its parent's with _<index>.
    function OnCheckBoxCheckChanged(evt) {
        var src = evt.target || window.event.srcElement;
        if (src.tagName.toLowerCase() != "input" || src.type != "checkbox") return;
        var boxes = document.getElementsByTagName("input");
        for (var i = 0; i < boxes.length; i++)
            if (boxes[i].type == "checkbox" && boxes[i].name.indexOf(src.name + "_") == 0) boxes[i].checked = src.checked;
        var name = src.name;
        while (name.lastIndexOf("_") > name.indexOf("_cs_") + 3) {
            name = name.substring(0, name.lastIndexOf("_"));
            var parent = document.getElementsByName(name)[0];
            if (!parent || parent.type != "checkbox") continue;
            var all = src.checked;
            for (var j = 0; all && j < boxes.length; j++)
                if (boxes[j].type == "checkbox" && boxes[j].name.indexOf(name + "_") == 0
                    && /^\d+$/.test(boxes[j].name.substring(name.length + 1)) && !boxes[j].checked) all = false;
            parent.checked = all;
        }
    }
    </script>
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h3>Backups</h3>
            <asp:ImageButton ID="restoreBtn" runat="server" ImageUrl="adimages/restore.gif" AlternateText="Restore" OnClick="restoreBtn_Click" />
            <asp:ImageButton ID="restoreAllBtn" runat="server" ImageUrl="adimages/restoreall.gif" AlternateText="Restore All" OnClick="restoreAllBtn_Click" />
            <asp:ImageButton ID="compareButton" runat="server" ImageUrl="adimages/compare.gif" AlternateText="Compare" OnClick="compareButton_Click" />
            <asp:ImageButton ID="compareButtonEntryOnly" runat="server" ImageUrl="adimages/compare_entries.gif" AlternateText="Compare entries only" OnClick="compareButton_Click" />
            <asp:ImageButton ID="compareButtonWithoutNoise" runat="server" ImageUrl="adimages/compare_without_noise.gif" AlternateText="Compare without noise" OnClick="compareButton_Click" />
            <asp:ImageButton ID="compareButtonWithNoise" runat="server" ImageUrl="adimages/compare_with_noise.gif" AlternateText="Compare with noise" OnClick="compareButton_Click" />
            <asp:ImageButton ID="buttonViewLog" runat="server" ImageUrl="adimages/viewlog.gif" AlternateText="View Log" OnClick="buttonViewLog_Click" />
            <input type="image" id="cancelBtn" runat="server" src="adimages/cancel.gif" alt="Cancel" />
            <asp:ImageButton ID="imgbtnOk" runat="server" ImageUrl="adimages/ok.gif" AlternateText="OK" OnClick="imgbtnOk_Click" />
            <br />
            <asp:ImageButton ID="buttonFilter" runat="server" ImageUrl="adimages/filter.gif" AlternateText="Filter" OnClick="filterButton_Click" />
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
            <asp:ImageButton ID="buttonFilterReset" runat="server" ImageUrl="adimages/reset.gif" AlternateText="Reset filter" OnClick="buttonFilterReset_Click" />
            <br />
            <asp:Label ID="msgLabel" runat="server" Font-Bold="True"></asp:Label>
            <div id="divCompare" runat="server" style="display: none">
            </div>
            <asp:TreeView ID="backupsTree" runat="server" ShowCheckBoxes="None" ExpandDepth="1" EnableClientScript="true" PopulateNodesFromClient="false"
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
