<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserLogin.aspx.cs" Inherits="UserLogin" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>Active Directory Recovery - Login</title>
    <script type="text/javascript">
    function fnCheckLogin()
    {
        if (document.getElementById('UserTxt').value == '' || document.getElementById('PwdTxt').value == '')
        {
            alert('Please enter the username and password');
            return false;
        }
        return true;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table align="center" cellpadding="4" cellspacing="0">
        <tr>
            <td colspan="2"><asp:Label ID="msgLabel" runat="server"></asp:Label></td>
        </tr>
        <tr>
            <td>User Name</td>
            <td><asp:TextBox ID="UserTxt" runat="server" MaxLength="50"></asp:TextBox></td>
        </tr>
        <tr>
            <td>Password</td>
            <td><asp:TextBox ID="PwdTxt" runat="server" TextMode="Password" MaxLength="50"></asp:TextBox></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:ImageButton ID="LoginImgBtn" runat="server" ImageUrl="~/adimages/login.gif" AlternateText="Login" OnClick="LoginImgBtn_Click" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
