<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="AddDomain.aspx.cs" Inherits="AddDomain" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <table width="100%" cellpadding="4" cellspacing="0">
        <tr>
            <td valign="top" width="20%">
                <a id="linkDomains" runat="server" href="~/Domains.aspx">Available Domains</a><br />
                <a id="linkAddDomain" runat="server" href="~/AddDomain.aspx">Add Domains</a><br />
                <a id="A1" runat="server" href="~/EmailSettings.aspx">Email Configuration</a>
            </td>
            <td valign="top" width="80%">
                <asp:UpdatePanel ID="updtpnlDomian" runat="server">
                    <ContentTemplate>
                        <h3><asp:Label ID="labelOperation" runat="server"></asp:Label></h3>
                        <asp:Label ID="msgLabel" runat="server" Font-Bold="True" ForeColor="#C00000"></asp:Label>
                        <table border="0" cellpadding="3" cellspacing="0">
                            <tr>
                                <td>Domain Name :</td>
                                <td><asp:TextBox ID="domainNameTxt" runat="server" MaxLength="128"></asp:TextBox></td>
                            </tr>
                            <tr>
                                <td>Domain Controller :</td>
                                <td><asp:TextBox ID="DomainControllerTxt" runat="server" MaxLength="128"></asp:TextBox></td>
                            </tr>
                            <tr>
                                <td>User Name :</td>
                                <td><asp:TextBox ID="userNameTxt" runat="server" MaxLength="55"></asp:TextBox></td>
                            </tr>
                            <tr>
                                <td>Password :</td>
                                <td><asp:TextBox ID="passwordTxt" runat="server" TextMode="Password"></asp:TextBox></td>
                            </tr>
                            <tr>
                                <td>Description :</td>
                                <td><asp:TextBox ID="backupDescriptionTxt" runat="server" MaxLength="75"></asp:TextBox></td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:ImageButton ID="SaveDSettingsImgBtn" runat="server" ImageUrl="~/adimages/save.gif" AlternateText="Save" OnClick="SaveDSettingsImgBtn_Click" />
                                </td>
                                <td>
                                    <asp:ImageButton ID="CancelImgBtn" runat="server" ImageUrl="~/adimages/cancel.gif" AlternateText="Cancel" CausesValidation="false" OnClick="CancelImgBtn_Click" />
                                </td>
                            </tr>
                        </table>
                        <asp:HiddenField ID="hiddenField" runat="server" />
                        <asp:Panel ID="pnlProcess" runat="server" Style="display: none">
                            <asp:Image ID="imageProcess" runat="server" ImageUrl="~/adimages/ajax-loader1.gif" />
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
