<%@ WebService Language="C#" Class="InteractionWedService" %>
