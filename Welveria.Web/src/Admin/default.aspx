<%@ Page Language="C#" AutoEventWireup="true" Inherits="Welveria.Web.Admin._default" %>
<%@ Register TagPrefix="W" Namespace="Welveria.Control" Assembly="Welveria.Web" %>
<html><body><form id="form1" runat="server">
<W:Repeater ID="Rep_List" runat="server" EnableViewState="false" OnPreRender="Rep_List_PreRender">
<HeaderTemplate><asp:CheckBox ID="TopCheckBox" runat="server" /><br /></HeaderTemplate>
<ItemTemplate><asp:CheckBox ID="ItemCheckBox" runat="server" Text='<%# Eval("ID") %>' /> <%# Eval("Title") %><br /></ItemTemplate>
</W:Repeater>
<asp:Button ID="btn_DelAll" runat="server" Text="Delete" OnClick="btn_DelAll_Click" />
</form></body></html>
