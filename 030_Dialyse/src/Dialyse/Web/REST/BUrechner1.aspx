<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BUrechner1.aspx.cs" Inherits="Dialyse.Web.REST.BUrechner1" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server" />
        <asp:Label ID="Label3" runat="server" />
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:Label ID="Label4" runat="server" />
        <asp:CheckBox ID="CheckBox1" runat="server" />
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
        <div><%= Result %></div>
    </form>
</body>
</html>
