<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="KUDBSVC.Global" %>
