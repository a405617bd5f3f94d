<%@ Page Language="C#" CodeFile="update.aspx.cs" Inherits="admin_logistics_update" %>
<html>
<head>
<style>.BotDas { border-bottom: 1px dashed #ccc; }</style>
<script>
function setbg1(o) { o.style.background = ""; }
function setbg2(o) { o.style.background = "#eef"; }
function onlyNumAndD(o) { o.value = o.value.replace(/[^\d.]/g, ""); }
</script>
</head>
<body>
<form runat="server">
<asp:DropDownList ID="DropComName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropComName_SelectedIndexChanged"/>
<table><asp:Literal ID="LitMoneyList" runat="server"/></table>
<asp:Literal ID="LitShengName" runat="server" Visible="false"/>
<asp:HiddenField ID="hidMoney" runat="server"/>
<asp:Button ID="BtnArchive" runat="server" Text="保存" OnClick="BtnArchive_Click"/>
<asp:Button ID="BtnLeave" runat="server" Text="返回" OnClick="BtnLeave_Click"/>
</form>
</body>
</html>
