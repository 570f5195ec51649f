<%@ WebService Language="C#" CodeBehind="ServiceCalneza_Producao.asmx.cs" Class="ZenmeNix.ServiceCalneza_Homologacao" %>
