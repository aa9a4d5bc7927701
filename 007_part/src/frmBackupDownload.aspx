<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="frmBackupDownload.aspx.cs" Inherits="frmBackupDownload" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="myPlaceholder" runat="Server">


</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <script type="text/javascript">
    function validfunction() {
        var txtSrv, txtUsr, txtPwd;
        txtSrv = document.getElementById('<%= txtServer.ClientID %>');
        txtUsr = document.getElementById('<%= txtUserName.ClientID %>');
        txtPwd = document.getElementById('<%= txtPassword.ClientID %>');
        if (txtSrv.value == '') {
            alert('Please enter the server name.');
            txtSrv.focus();
            return false;
        }
        if (txtUsr.value == '') {
            alert('Please enter the user name.');
            txtUsr.focus();
            return false;
        }
        if (txtPwd.value == '') {
            alert('Please enter the password.');
            txtPwd.focus();
            return false;
        }
        return true;
    }
    </script>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td valign="top" width="20%">
                <table width="100%" border="0" cellpadding="2" cellspacing="0">
                    <tr>
                        <td>
                            <a id="A1" runat="server" class="ver11" href="~/ChangePassword.aspx">Change Password</a>
                        </td>
                    </tr>
                    <tr>
                        <td>
                            <a id="linkAddDomain" runat="server" class="ver11" href="~/frmPasswordConfig.aspx">Configure
                                                        Password</a>
                        </td>
                    </tr>
                    <tr>
                        <td>
                            <a id="A2" runat="server" class="ver11" href="frmAutomationSettings.aspx">Backup Settings</a>
                        </td>
                    </tr>
                    <tr>
                        <td>
                            <a id="A3" runat="server" class="ver11" href="frmBackupDownload.aspx">Backup Download Settings</a>
                        </td>
                    </tr>
                </table>
            </td>
            <td valign="top" width="80%">
                            <table width="100%" border="0" cellpadding="0" cellspacing="0">
                                <tr>
                                    <td height="10" width="100%">
                                        <asp:Label ID="lblStatus" runat="server" ForeColor="Green" Text=""></asp:Label>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        <asp:Label ID="msgLabel" runat="server" Font-Bold="True" ForeColor="#C00000"></asp:Label>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        <table border="0" cellpadding="3" cellspacing="0">
                                            <tr>
                                                <td>Server Name</td>
                                                <td>
                                                    <asp:TextBox type="text" ID="txtServer" runat="server" onkeypress="NoSpace(this);" CssClass="textboxbig" Style="width: 200px;" MaxLength="128"></asp:TextBox>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td>User Name</td>
                                                <td>
                                                    <asp:TextBox type="text" ID="txtUserName" runat="server" onkeypress="NoSpace(this);" CssClass="textboxbig" Style="width: 200px;" MaxLength="128"></asp:TextBox>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td>Password</td>
                                                <td>
                                                    <asp:TextBox TextMode="Password" ID="txtPassword" runat="server" onkeypress="NoSpace(this);" CssClass="textboxbig" Style="width: 200px;" MaxLength="50"></asp:TextBox>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td></td>
                                                <td>
                                                    <asp:CheckBox ID="chkBackupDownload" runat="server" Text="Download backup to the configured location" />
                                                </td>
                                            </tr>
                                            <tr>
                                                <td></td>
                                                <td>
                                                    <asp:ImageButton ID="btnOk" runat="server" ImageUrl="~/aimages/save.gif" Style="cursor: hand; height: 19px;" OnClientClick="return validfunction();" OnClick="btnOk_Click" />&nbsp;
                                                    <asp:ImageButton ID="btnCancel" runat="server" ImageUrl="~/adimages/cancel.gif" Style="cursor: hand" />
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                            </table>
            </td>
        </tr>
    </table>
</asp:Content>
