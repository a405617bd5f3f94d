<%@ Page Language="C#" %>
<script runat="server">
    protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
    {
        e.Authenticated = MiteTo.clsSqlConn.SQLReturn("SELECT * FROM Admin WHERE AdminName='" + Login1.UserName.Replace("'", "''") + "' AND AdminPwd='" + Login1.Password.Replace("'", "''") + "'").Rows.Count > 0;
    }
</script>
<html><body><form runat="server"><asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate"/></form></body></html>
