<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" CodeFile="NuevoMovimiento.aspx.cs" Inherits="Inventario_NuevoMovimiento" %>
<%@ MasterType VirtualPath="~/MasterPage.master" %>
<asp:Content ContentPlaceHolderID="cph_contenido" runat="server">
Numero UC <asp:Label ID="lbl_NumeroUC" runat="server"/>
Ubicacion <asp:Label ID="lbl_Ubicacion" runat="server"/>
Precinto <asp:Label ID="lbl_Precinto" runat="server"/>
Nuevo precinto <asp:TextBox ID="txt_newprecinto" runat="server"/>
<asp:RadioButtonList ID="rb_tipomov" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rb_tipomov_SelectedIndexChanged">
<asp:ListItem Value="1" Text="Ingreso"/>
<asp:ListItem Value="2" Text="Salida" Selected="true"/>
</asp:RadioButtonList>
<asp:GridView ID="gvw_Datos" runat="server" AutoGenerateColumns="false" OnRowCreated="gvw_Datos_RowCreated">
<Columns>
<asp:BoundField DataField="IdContenido"/>
<asp:BoundField DataField="IdUnidad"/>
<asp:BoundField DataField="CodigoBarras" HeaderText="Codigo de barras"/>
<asp:BoundField DataField="Serie" HeaderText="Serie"/>
<asp:BoundField DataField="SubSerie" HeaderText="Subserie"/>
<asp:BoundField DataField="PiezaDocumental" HeaderText="Pieza documental"/>
<asp:BoundField DataField="NroRegistro" HeaderText="Nro registro"/>
<asp:BoundField DataField="Descripcion" HeaderText="Descripcion"/>
<asp:BoundField DataField="FechaInicial" HeaderText="Fecha inicial"/>
<asp:BoundField DataField="FechaFinal" HeaderText="Fecha final"/>
<asp:BoundField DataField="NumeroFolios" HeaderText="Folios"/>
<asp:BoundField DataField="Soporte" HeaderText="Soporte"/>
<asp:BoundField DataField="Observacion" HeaderText="Observacion"/>
<asp:BoundField DataField="Estado" HeaderText="Estado"/>
<asp:TemplateField><ItemTemplate> <asp:CheckBox ID="chk_contenido" runat="server"/></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="btn_grabar" runat="server" Text="Grabar" Visible="false" OnClick="Button4_Click"/>
<asp:Button ID="Button5" runat="server" Text="Regresar" OnClick="Button5_Click"/>
</asp:Content>
