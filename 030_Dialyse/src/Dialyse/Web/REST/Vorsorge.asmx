<%@ WebService Language="C#" CodeBehind="Vorsorge.asmx.cs" Class="Dialyse.Web.REST.Vorsorge" %>
