<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="auto_rest_design.aspx.cs" Inherits="Dialyse.Web.REST.Leben1" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <asp:TextBox ID="TextBox_GebDat" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <asp:DropDownList ID="DropDownList_Geschlecht" runat="server" />
        <asp:Label ID="Label3" runat="server" />
        <asp:TextBox ID="TextBox_Beruf" runat="server" />
        <asp:Label ID="Label4" runat="server" />
        <asp:CheckBox ID="CheckBox1" runat="server" />
        <asp:Label ID="Label12" runat="server" />
        <asp:DropDownList ID="DropDownList_Tarif" runat="server" />
        <asp:Label ID="Label5" runat="server" />
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <asp:TextBox ID="TextBox4" runat="server" />
        <asp:Label ID="Label6" runat="server" />
        <asp:TextBox ID="TextBox5" runat="server" />
        <asp:Label ID="Label7" runat="server" />
        <asp:CheckBox ID="CheckBox2" runat="server" />
        <asp:Label ID="Label8" runat="server" />
        <asp:DropDownList ID="DropDownList3" runat="server" />
        <asp:Label ID="Label9" runat="server" />
        <asp:DropDownList ID="DropDownList4" runat="server" />
        <asp:Label ID="Label10" runat="server" />
        <asp:DropDownList ID="DropDownList5" runat="server" />
        <asp:Label ID="Label11" runat="server" />
        <asp:CheckBox ID="CheckBox3" runat="server" />
        <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" OnClick="ButtonP_Click" />
        <asp:Label ID="Label18" runat="server" />
        <asp:DropDownList ID="DropDownListAlterTarif" runat="server" />
        <asp:Label ID="Label13" runat="server" />
        <asp:CheckBox ID="CheckBox_ledig" runat="server" />
        <asp:Label ID="Label16" runat="server" />
        <asp:DropDownList ID="DropDown_Kinder" runat="server" />
        <asp:Label ID="Label17" runat="server" />
        <asp:TextBox ID="TextBox_Brutto" runat="server" />
        <asp:Label ID="Label14" runat="server" />
        <asp:TextBox ID="TextBox_Beitrag_Alter" runat="server" />
        <asp:Label ID="Label15" runat="server" />
        <asp:TextBox ID="TextBox_Rente_Alter" runat="server" />
        <asp:Button ID="Button3" runat="server" OnClick="ButtonA_Click" />
        <asp:Button ID="Button4" runat="server" OnClick="ButtonAPrint_Click" />
        <div><%= Result %></div>
    </form>
</body>
</html>
