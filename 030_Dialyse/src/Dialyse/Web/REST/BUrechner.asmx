<%@ WebService Language="C#" CodeBehind="BUrechner.asmx.cs" Class="Dialyse.Web.REST.BUrechner" %>
