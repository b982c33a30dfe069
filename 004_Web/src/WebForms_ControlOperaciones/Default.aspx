<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/SiteMaster.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Control de operaciones</h2>
    <p>Session: <%: Session["Usuario"] %></p>
</asp:Content>
