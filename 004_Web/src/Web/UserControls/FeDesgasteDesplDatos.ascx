<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FeDesgasteDesplDatos.ascx.cs" Inherits="Web.UserControls.ucDatosInformeResumenMI" %>
<asp:HiddenField ID="hiddenAño" runat="server" />
<asp:HiddenField ID="hiddenNumeroSemana" runat="server" />
<h2><asp:Label ID="lblTitulo" runat="server" Text="Resumen medida industrial" /></h2>
<ej:Grid ID="gridResumenMI" runat="server">
    <Columns>
        <ej:Column Field="Name" />
        <ej:Column Field="Week1" />
        <ej:Column Field="Week2" />
        <ej:Column Field="Week3" />
        <ej:Column Field="Week4" />
        <ej:Column Field="Week5" />
        <ej:Column Field="Week6" />
        <ej:Column Field="Week7" />
        <ej:Column Field="Week8" />
        <ej:Column Field="Week9" />
        <ej:Column Field="Week10" />
    </Columns>
</ej:Grid>
<ej:Chart ID="chartInforme" runat="server" />
