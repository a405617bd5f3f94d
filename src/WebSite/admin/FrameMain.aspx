<%@ Page Language="C#" %>
<%= Request["Err"] == "2" ? "没有此操作的权限" : "" %>
