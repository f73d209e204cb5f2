<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bav_test.aspx.cs" Inherits="Dialyse.Web.REST.bAVTest" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label8" runat="server" />
        <asp:TextBox ID="TextBox_Brutto" runat="server" />
        <asp:Label ID="Label1" runat="server" />
        <asp:TextBox ID="TextBox_GebDat" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <asp:TextBox ID="TextBoxKind" runat="server" />
        <asp:Label ID="Label5" runat="server" />
        <asp:DropDownList ID="DropDownList_Steuer" runat="server" />
        <asp:Label ID="Label3" runat="server" />
        <asp:DropDownList ID="DropDown_Bundesland" runat="server" />
        <asp:Label ID="Label4" runat="server" />
        <asp:CheckBox ID="CheckBox_KirchenSteuer" runat="server" />
        <asp:Label ID="Label6" runat="server" />
        <asp:TextBox ID="TextBox_Rentenalter" runat="server" />
        <asp:Label ID="Label11" runat="server" />
        <asp:TextBox ID="TextBox_Nettoaufwand" runat="server" />
        <asp:Label ID="Label7" runat="server" />
        <asp:TextBox ID="TextBox_Umwandlung" runat="server" />
        <asp:Label ID="Label9" runat="server" />
        <asp:TextBox ID="TextBox_Zuschuss" runat="server" />
        <asp:Label ID="Label10" runat="server" />
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
        <div><%= Result %></div>
    </form>
</body>
</html>
