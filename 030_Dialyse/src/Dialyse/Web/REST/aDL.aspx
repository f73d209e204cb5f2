<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AnalyseDL.aspx.cs" Inherits="Dialyse.Web.REST.RestDownloadPage" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
