<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="frmLogfileConfiguration.aspx.cs" Inherits="frmLogfileConfiguration" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table border="0" cellpadding="3" cellspacing="0">
        <tr>
            <td colspan="2">
                <asp:Label ID="lblStatus" runat="server" ForeColor="Green" Text=""></asp:Label>
            </td>
        </tr>
        <tr>
            <td>Log file maximum size (MB)</td>
            <td>
                <asp:TextBox ID="txtDays" runat="server" MaxLength="5" Style="width: 60px;"></asp:TextBox>
            </td>
        </tr>
        <tr>
            <td></td>
            <td>
                <asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />&nbsp;
                <asp:ImageButton ID="btnCancel" runat="server" ImageUrl="~/adimages/cancel.gif" AlternateText="Cancel" OnClick="btnCancel_Click" />
            </td>
        </tr>
    </table>
</asp:Content>
