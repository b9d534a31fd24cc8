<%@ Page Language="C#" Inherits="Tests.FormPage" %>
<html><body><form id="f" runat="server"><p>form</p></form></body></html>
