<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="Inventario_Login" %>
<html>
<head runat="server"><title>Inventario</title></head>
<body>
<form id="form1" runat="server">
Usuario <asp:TextBox ID="txt_usuario" runat="server"/>
Clave <asp:TextBox ID="txt_clave" runat="server" TextMode="Password"/>
<asp:Button ID="btn_ingresar" runat="server" Text="Ingresar" OnClick="btn_ingresar_Click"/>
</form>
</body>
</html>
