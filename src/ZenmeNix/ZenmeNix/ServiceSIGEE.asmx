<%@ WebService Language="C#" CodeBehind="ServiceSIGEE.asmx.cs" Class="ZenmeNix.ServiceSIGEE_Producao" %>
