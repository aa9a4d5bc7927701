<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="Schedules.aspx.cs" Inherits="Schedules" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <script type="text/javascript">
    // The server reads the repeat interval only from hdnInterval: the radio buttons choose hours
    // (1-23) or days (1-31) for the list, and the list's choice is copied into hdnInterval.
    function fillInterval(max) {
        var list = document.getElementById('<%= DropDownList1.ClientID %>');
        list.options.length = 0;
        for (var i = 1; i <= max; i++)
            list.options.add(new Option(i, i));
        copyInterval();
    }
    function copyInterval() {
        document.getElementById('<%= hdnInterval.ClientID %>').value = document.getElementById('<%= DropDownList1.ClientID %>').value;
    }
    </script>
    <table width="100%" cellpadding="4" cellspacing="0">
        <tr>
            <td valign="top" width="20%">
                <a id="linkDomains" runat="server" href="~/Domains.aspx">Available Domains</a><br />
                <a id="linkAddDomain" runat="server" href="~/AddDomain.aspx">Add Domains</a><br />
                <a id="A1" runat="server" href="~/EmailSettings.aspx">Email Configuration</a>
            </td>
            <td valign="top" width="80%">
                <h3>Schedules</h3>
                Domain: <asp:Label ID="domainInfoLabel" runat="server"></asp:Label>
                (<asp:Label ID="domainDescriptionLabel" runat="server"></asp:Label>)<br />
                <asp:Label ID="msgLabel" runat="server" Font-Bold="True" ForeColor="Green"></asp:Label>
                <table border="0" cellpadding="3" cellspacing="0">
                    <tr>
                        <td>Description :</td>
                        <td><asp:TextBox ID="descriptionTextBox" runat="server" MaxLength="75"></asp:TextBox></td>
                    </tr>
                    <tr>
                        <td>Start date :</td>
                        <td>
                            <asp:TextBox ID="txtCalendar" runat="server" OnPreRender="txtCalendar_PreRender"></asp:TextBox>
                            <asp:Image ID="ImgCalender" runat="server" ImageUrl="~/adimages/calendar.gif" AlternateText="Calendar" />
                            <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtCalendar" PopupButtonID="ImgCalender">
                            </ajaxToolkit:CalendarExtender>
                        </td>
                    </tr>
                    <tr>
                        <td>Start time (hours : minutes) :</td>
                        <td>
                            <asp:TextBox ID="startHoursTextBox" runat="server" MaxLength="2" Width="30px" Text="12"></asp:TextBox> :
                            <asp:TextBox ID="startMinutesTextBox" runat="server" MaxLength="2" Width="30px" Text="0"></asp:TextBox>
                        </td>
                    </tr>
                    <tr>
                        <td>Repeat every :</td>
                        <td>
                            <asp:DropDownList ID="DropDownList1" runat="server" onchange="copyInterval()"></asp:DropDownList>
                            <asp:RadioButton ID="rdbtnHour" runat="server" GroupName="interval" Text="Hours" onclick="fillInterval(23)" />
                            <asp:RadioButton ID="rdbtnDays" runat="server" GroupName="interval" Text="Days" onclick="fillInterval(31)" />
                            <input type="hidden" id="hdnInterval" runat="server" />
                            <input type="hidden" id="hdnDate" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td colspan="2">
                            <asp:ImageButton ID="addScheduleButton" runat="server" ImageUrl="~/adimages/add_schedule.gif" AlternateText="Add" OnClick="addScheduleButton_Click" />
                            <asp:ImageButton ID="saveButton" runat="server" ImageUrl="~/adimages/save.gif" AlternateText="Save" OnClick="saveButton_Click" />
                        </td>
                    </tr>
                </table>
                <asp:ListBox ID="schedulesListBox" runat="server" AutoPostBack="true" Rows="6" Width="400px" OnSelectedIndexChanged="schedulesListBox_SelectedIndexChanged"></asp:ListBox><br />
                <asp:ImageButton ID="deleteScheduleButton" runat="server" ImageUrl="~/adimages/delete_schedule.gif" AlternateText="Delete" OnClick="deleteScheduleButton_Click" />
                <asp:ImageButton ID="doneButton" runat="server" ImageUrl="~/adimages/done.gif" AlternateText="Done" OnClick="doneButton_Click" />
            </td>
        </tr>
    </table>
</asp:Content>
