<%@ WebService Language="C#" CodeBehind="VorsorgeLeben.asmx.cs" Class="Dialyse.Web.REST.VorsorgeLeben" %>
