<%@ WebService Language="C#" CodeBehind="lg.asmx.cs" Class="Dialyse.Web.REST.Logging.LogService" %>
