<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table border="0" cellpadding="2" cellspacing="0">
        <tr><td><a class="ver11" href="ChangePassword.aspx">Change Password</a></td></tr>
        <tr><td><a class="ver11" href="frmPasswordConfig.aspx">Configure Password</a></td></tr>
        <tr><td><a class="ver11" href="frmAutomationSettings.aspx">Backup Settings</a></td></tr>
        <tr><td><a class="ver11" href="frmBackupDownload.aspx">Backup Download Settings</a></td></tr>
        <tr><td><a class="ver11" href="frmLogfileConfiguration.aspx">Log File Settings</a></td></tr>
    </table>
</asp:Content>
