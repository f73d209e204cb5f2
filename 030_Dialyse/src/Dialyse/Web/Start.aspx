<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Global.asax.cs" Inherits="Dialyse.Web.Start" %>
<!DOCTYPE html>
<html>
<head><title>CalneDex</title></head>
<body>
    <form id="form1" runat="server">
        <div id="silverlightControlHost" runat="server">
            <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
                <param id="XapSourceParam" runat="server" name="source" value="ClientBin/Dialyse.xap" />
            </object>
        </div>
        <div id="zebraAccError" runat="server"></div>
    </form>
</body>
</html>
