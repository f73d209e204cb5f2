<%@ WebService Language="C#" CodeBehind="Zahninfo.asmx.cs" Class="Dialyse.Web.REST.Zahninfo" %>
