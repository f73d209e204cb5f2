<%@ WebService Language="C#" CodeBehind="beruf.asmx.cs" Class="Dialyse.Web.REST.beruf" %>
