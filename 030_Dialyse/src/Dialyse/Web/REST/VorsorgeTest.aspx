<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VorsorgeTest.aspx.cs" Inherits="Dialyse.Web.REST.VorsorgeTest" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label2" runat="server" />
        <asp:DropDownList ID="DropDown_Kinder" runat="server" />
        <asp:Label ID="Label3" runat="server" />
        <asp:DropDownList ID="DropDown_Bundesland" runat="server" />
        <asp:Label ID="Label7" runat="server" />
        <asp:DropDownList ID="DropDownList_Geschlecht" runat="server" />
        <asp:Label ID="Label1" runat="server" />
        <asp:TextBox ID="TextBox_GebDat" runat="server" />
        <asp:Label ID="Label4" runat="server" />
        <asp:CheckBox ID="CheckBox_KirchenSteuer" runat="server" />
        <asp:Label ID="Label5" runat="server" />
        <asp:DropDownList ID="DropDownList_Steuer" runat="server" />
        <asp:Label ID="Label8" runat="server" />
        <asp:TextBox ID="TextBox_Brutto" runat="server" />
        <asp:Label ID="Label6" runat="server" />
        <asp:TextBox ID="TextBox_Netto" runat="server" />
        <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
        <asp:Label ID="Label10" runat="server" />
        <asp:TextBox ID="TextBox_Beruf" runat="server" />
        <asp:Label ID="Label9" runat="server" />
        <asp:CheckBox ID="CheckBox_ledig" runat="server" />
        <asp:Label ID="Label11" runat="server" />
        <asp:TextBox ID="TextBox_Beitrag_Alter" runat="server" />
        <asp:Label ID="Label12" runat="server" />
        <asp:TextBox ID="TextBox_Rente_Alter" runat="server" />
        <asp:Button ID="Button_ALTER" runat="server" OnClick="Button_ALTER_Click" />
        <div><%= Result %></div>
    </form>
</body>
</html>
