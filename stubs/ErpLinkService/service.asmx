<%-- Stand-in for the ERP Link web service: the class is ErpLinkService.Service in Service.cs. --%>
<%@ WebService Language="C#" Class="ErpLinkService.Service, ErpLinkService" %>
