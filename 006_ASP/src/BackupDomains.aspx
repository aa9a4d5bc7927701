<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="BackupDomains.aspx.cs" Inherits="BackupDomains" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <table width="100%" cellpadding="4" cellspacing="0">
        <tr>
            <td valign="top" width="20%">
                <a id="A1" runat="server" href="~/BackupDomains.aspx">Backup Domains</a><br />
                <a id="A2" runat="server" href="~/Domains.aspx">Available Domains</a><br />
                <a id="A3" runat="server" href="~/frmAutomationSettings.aspx">Backup Settings</a><br />
                <asp:LinkButton ID="buttonEditSchedules" runat="server" OnClick="buttonEditSchedules_Click1">Schedules</asp:LinkButton>
            </td>
            <td valign="top" width="80%">
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <h3>Backup Domains</h3>
                        <asp:Label ID="msgLabel" runat="server" Font-Bold="True"></asp:Label>
                        <asp:CheckBoxList ID="domainsList" runat="server">
                        </asp:CheckBoxList>
                        <input type="image" id="createBtn" runat="server" src="adimages/backup.gif" alt="Backup" onserverclick="backupBtn_Click" />
                        <asp:Timer ID="Timer" runat="server" Enabled="false" Interval="2000" OnTick="Timer1_Tick">
                        </asp:Timer>
                        <asp:HiddenField ID="hiddenField" runat="server" />
                        <asp:Panel ID="Panel1" runat="server" Style="display: none">
                            <asp:Image ID="Image1" runat="server" ImageUrl="~/adimages/ajax-loader1.gif" />
                            <asp:Label ID="lblProcess" runat="server"></asp:Label><br />
                            <input type="image" id="stopBtn" runat="server" src="adimages/stop.gif" alt="Stop" onserverclick="stopBtn_Click" />
                            <input type="image" id="cancelBtn" runat="server" src="adimages/cancel.gif" alt="Cancel" />
                        </asp:Panel>
                        <ajaxToolkit:ModalPopupExtender ID="ProgressBarModalPopupExtender" runat="server" TargetControlID="hiddenField" PopupControlID="Panel1">
                        </ajaxToolkit:ModalPopupExtender>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
</asp:Content>
