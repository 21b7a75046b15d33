<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" CodeFile="ListadoInventario.aspx.cs" Inherits="Inventario_ListadoInventario" %>
<%@ MasterType VirtualPath="~/MasterPage.master" %>
<asp:Content ContentPlaceHolderID="cph_contenido" runat="server">
Numero UC <asp:TextBox ID="txt_numerouc" runat="server"/>
Codigo de barras <asp:TextBox ID="txt_codigobarras" runat="server"/>
Fondo documental <asp:DropDownList ID="ddl_fondodoc" runat="server"/>
Seccion <asp:DropDownList ID="ddl_seccion" runat="server"/>
Serie <asp:DropDownList ID="ddl_serie" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_serie_SelectedIndexChanged"/>
Subserie <asp:DropDownList ID="ddl_subserie" runat="server"/>
<asp:Button ID="Button1" runat="server" Text="Buscar" OnClick="Button1_Click"/>
<asp:Button ID="Button2" runat="server" Text="Nuevo" OnClick="Button2_Click"/>
<asp:GridView ID="gvw_Datos" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="3" OnPageIndexChanging="gvw_Datos_PageIndexChanging"
    OnRowEditing="gvw_Datos_RowEditing" OnRowDeleting="gvw_Datos_RowDeleting" OnRowCreated="gvw_Datos_RowCreated">
<Columns>
<asp:BoundField DataField="IdUnidad"/>
<asp:BoundField DataField="NumeroUC" HeaderText="Numero UC"/>
<asp:BoundField DataField="Ubicacion" HeaderText="Ubicacion"/>
<asp:BoundField DataField="PrecintoActual" HeaderText="Precinto"/>
<asp:BoundField DataField="NumeroPaquetes" HeaderText="Paquetes"/>
<asp:CommandField ShowEditButton="true" EditText="Editar" ShowDeleteButton="true" DeleteText="Eliminar"/>
</Columns>
</asp:GridView>
<asp:HiddenField ID="hdnId" runat="server"/>
<asp:Button ID="btnEliminar" runat="server" OnClick="btnEliminar_Click"/>
</asp:Content>
