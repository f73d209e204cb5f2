<%@ WebService Language="C#" CodeBehind="GeoWebService.cs" Class="Dialyse.Web.REST.GeoWebService" %>
