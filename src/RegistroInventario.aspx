<%@ Page Language="C#" CodeFile="RegistroInventario.aspx.cs" Inherits="Inventario_RegistroInventario" %>
<html>
<head runat="server"><title>Unidad de Conservacion</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lbl_idunidad" runat="server"/>
Numero UC <asp:TextBox ID="txt_numerouc" runat="server"/>
Archivo <asp:DropDownList ID="ddl_archivo" runat="server"/>
Ubicacion <asp:TextBox ID="txt_ubicacion" runat="server"/>
Precinto <asp:TextBox ID="txt_nroprecinto" runat="server"/>
Fondo documental <asp:DropDownList ID="ddl_fondodoc" runat="server"/>
Seccion <asp:DropDownList ID="ddl_seccion" runat="server"/>
Numero de paquetes <asp:TextBox ID="txt_nropaquetes" runat="server"/>
<asp:Button ID="Button1" runat="server" Text="Recargar" OnClick="Button1_Click"/>
<asp:Button ID="Button2" runat="server" Text="Nuevo" OnClick="Button2_Click"/>
<asp:Button ID="Button4" runat="server" Text="Regresar" OnClick="Button4_Click"/>
<asp:LinkButton ID="lbt_cerrar" runat="server" Text="Cerrar" OnClick="lbt_cerrar_Click"/>
<asp:GridView ID="gvw_Datos" runat="server" AllowPaging="true" PageSize="3" OnPageIndexChanging="gvw_Datos_PageIndexChanging"/>
</form>
</body>
</html>
