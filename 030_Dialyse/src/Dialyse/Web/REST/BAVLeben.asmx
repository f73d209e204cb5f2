<%@ WebService Language="C#" CodeBehind="BAVLeben.cs" Class="Dialyse.Web.REST.bAVLeben" %>
