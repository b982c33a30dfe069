<%@ Page Title="Log in" Language="C#" MasterPageFile="~/SiteMaster.master" %>
<%-- Stand-in for the site's sign-in, which is not rebuilt here: it checks the user against the credentials
     kept in Web.config, puts the user's name in the session and signs in through forms authentication. --%>
<script runat="server">
    protected void LogIn(object sender, EventArgs e)
    {
        if (FormsAuthentication.Authenticate(UserName.Text, Password.Text))
        {
            Session["Usuario"] = UserName.Text;
            FormsAuthentication.RedirectFromLoginPage(UserName.Text, false);
        }
        else
            FailureText.Text = "Invalid user name or password.";
    }
</script>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:TextBox ID="UserName" runat="server" />
    <asp:TextBox ID="Password" TextMode="Password" runat="server" />
    <asp:Button ID="LogInButton" runat="server" Text="Log in" OnClick="LogIn" />
    <asp:Literal ID="FailureText" runat="server" />
</asp:Content>
