<%@ WebService Language="C#" Class="Welveria.Web.websvr.websvr" %>
