<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Web._Default" %>
<%@ Register Src="~/UserControls/FeDesgasteDesplDatos.ascx" TagPrefix="uc" TagName="DatosInformeResumenMI" %>
<%@ Register Src="~/ViewSwitcher.ascx" TagPrefix="friendlyUrls" TagName="ViewSwitcher" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:DatosInformeResumenMI ID="ucData" runat="server" />
    <friendlyUrls:ViewSwitcher runat="server" />
</asp:Content>
