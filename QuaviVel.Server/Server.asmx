<%@ WebService Language="C#" Class="QuaviVel.Server.Server" %>
