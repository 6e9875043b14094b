<%@ WebService Language="C#" Class="ErpLinkService.Service, ErpLinkService" %>
