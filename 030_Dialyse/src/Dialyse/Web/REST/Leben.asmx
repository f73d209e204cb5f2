<%@ WebService Language="C#" CodeBehind="Leben.asmx.cs" Class="Dialyse.Web.REST.Leben" %>
