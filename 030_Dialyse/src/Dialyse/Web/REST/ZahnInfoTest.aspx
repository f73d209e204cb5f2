<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ZahnInfoTest.aspx.cs" Inherits="Dialyse.Web.REST.ZahnInfoTest" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server" />
        <asp:Label ID="Label5" runat="server" />
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
        <asp:Label ID="Label3" runat="server" />
        <asp:TextBox ID="TextBox_TA_Satz" runat="server" />
        <asp:Label ID="Label4" runat="server" />
        <asp:TextBox ID="TextBox_TA_Beitrag" runat="server" />
        <asp:Button ID="Button2" runat="server" OnClick="Button1_Click_TA" />
        <asp:Button ID="Button3" runat="server" OnClick="print_Click_TA" />
        <div><%= Result %></div>
    </form>
</body>
</html>
