CREATE TABLE MaeArchivo (IdArchivo INTEGER PRIMARY KEY, Descripcion TEXT);
CREATE TABLE FondoDocumental (IdFondodoc INTEGER PRIMARY KEY, Descripcion TEXT);
CREATE TABLE Seccion (IdSeccion INTEGER PRIMARY KEY, Descripcion TEXT);
CREATE TABLE Serie (IdSerie INTEGER PRIMARY KEY, Descripcion TEXT);
CREATE TABLE SubSerie (IdSubSerie INTEGER PRIMARY KEY, IdSerie INTEGER, Descripcion TEXT);
CREATE TABLE InventarioCabecera (IdUnidad INTEGER PRIMARY KEY, NumeroUC INTEGER, IdArchivo INTEGER, IdFondoDoc INTEGER, IdSeccion INTEGER, Ubicacion TEXT, PrecintoActual TEXT, NumeroPaquetes INTEGER);
CREATE TABLE InventarioDetalle (IdContenido INTEGER PRIMARY KEY, IdUnidad INTEGER, CodigoBarras TEXT, IdSerie INTEGER, IdSubSerie INTEGER, PiezaDocumental TEXT, NroRegistro INTEGER,
  Descripcion TEXT, FechaInicial TEXT, FechaFinal TEXT, NumeroFolios INTEGER, Soporte TEXT, Observacion TEXT, Estado INTEGER);
CREATE TABLE MovimientoCabecera (IdMov INTEGER PRIMARY KEY, IdUnidad INTEGER, FechaRegistro DATETIME, NumeroUC TEXT, PrecintoActual TEXT, PrecintoAnterior TEXT,
  IdUsuarioCrea INTEGER, IdUsuarioModifica INTEGER, FechaModifica DATETIME, Estado INTEGER);
CREATE TABLE MovimientoDetalle (IdMovDetalle INTEGER PRIMARY KEY, IdMov INTEGER, FechaRegistro DATETIME, TipoMovimiento INTEGER, IdContenido INTEGER);
CREATE TABLE Usuario (IdUsuario INTEGER PRIMARY KEY, NombreUsuario TEXT UNIQUE, Clave TEXT);
CREATE TABLE Acceso (IdUsuario INTEGER, Pagina TEXT);

INSERT INTO MaeArchivo VALUES (1, 'Archivo Central'), (2, 'Archivo Intermedio');
INSERT INTO FondoDocumental VALUES (1, 'Municipalidad'), (2, 'Notaria');
INSERT INTO Seccion VALUES (1, 'Secretaria General'), (2, 'Tesoreria');
INSERT INTO Serie VALUES (1, 'Actas'), (2, 'Contratos');
INSERT INTO SubSerie VALUES (1, 1, 'Actas de Sesion'), (2, 1, 'Actas de Comite'), (3, 2, 'Contratos de Obra'), (4, 2, 'Contratos de Servicio');
INSERT INTO InventarioCabecera VALUES
  (1, 1001, 1, 1, 1, 'Estante A-1', 'P-0001', 2),
  (2, 1002, 1, 1, 2, 'Estante A-2', 'P-0002', 1),
  (3, 1003, 2, 2, 1, 'Estante B-1', 'P-0003', 3),
  (4, 1004, 2, 2, 2, 'Estante B-2', 'P-0004', 1),
  (5, 1005, 2, 2, 2, 'Estante B-3', 'P-0005', 1);
INSERT INTO InventarioDetalle VALUES
  (1, 1, 'CB0001', 1, 1, 'Libro de actas 1990', 101, 'Concejo', '1990', '1990', 200, 'Papel', '', 1),
  (2, 1, 'CB0002', 1, 1, 'Libro de actas 1991', 102, 'Concejo', '1991', '1991', 180, 'Papel', '', 1),
  (3, 1, 'CB0003', 1, 2, 'Actas de comite 1991', 103, 'Obras', '1991', '1991', 60, 'Papel', '', 2),
  (4, 1, 'CB0004', 2, 3, 'Contrato de obra 15', 104, 'Pistas', '1992', '1992', 45, 'Papel', '', 1),
  (5, 2, 'CB0005', 2, 4, 'Contrato de servicio 7', 201, 'Limpieza', '1993', '1993', 30, 'Papel', '', 1),
  (6, 2, 'CB0006', 2, 4, 'Contrato de servicio 8', 202, 'Vigilancia', '1993', '1993', 25, 'Papel', '', 1),
  (7, 2, 'CB0007', 2, 3, 'Contrato de obra 16', 203, 'Parque', '1993', '1993', 80, 'Papel', '', 2),
  (8, 3, 'CB0008', 1, 1, 'Libro de actas 1992', 301, 'Concejo', '1992', '1992', 150, 'Papel', '', 1),
  (9, 3, 'CB0009', 1, 2, 'Actas de comite 1992', 302, 'Salud', '1992', '1992', 40, 'Papel', '', 1),
  (10, 4, 'CB0010', 2, 3, 'Contrato de obra 17', 401, 'Mercado', '1994', '1994', 90, 'Papel', '', 1);
INSERT INTO Usuario VALUES (1, 'admin', 'admin123'), (2, 'consulta', 'consulta123');
INSERT INTO Acceso VALUES (1, 'ListadoInventario.aspx'), (1, 'RegistrarMovimientos.aspx'), (1, 'NuevoMovimiento.aspx'), (2, 'ListadoInventario.aspx');
