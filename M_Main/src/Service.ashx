<%@ WebHandler Language="C#" Class="M_Main.Service" %>
