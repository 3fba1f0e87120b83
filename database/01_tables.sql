-- Tables the program's SQL names (company catalog; cross-database names such as PRIXUS.dbo.Region resolve here).

-- Customers, branches, addresses, places
CREATE TABLE conCtacte (
    rutcte int NOT NULL PRIMARY KEY, codcte nvarchar(20) NULL, tipo int NULL, nomcte nvarchar(100) NULL, digcte nvarchar(2) NULL,
    dircte nvarchar(150) NULL, gircte nvarchar(100) NULL, comcte int NULL, ciucte int NULL, regcte int NULL,
    foncte1 nvarchar(30) NULL, foncte2 nvarchar(30) NULL, faxcte1 nvarchar(30) NULL, emacte nvarchar(100) NULL,
    codpag int NULL, plapag int NULL, plapagProv int NULL, coment nvarchar(255) NULL, status int NULL, fecsta datetime NULL,
    motivo nvarchar(100) NULL, maxcred bigint NULL, uticred bigint NULL, discred bigint NULL,
    ingcte nvarchar(30) NULL, codlis int NULL, codven int NULL, codcen int NULL, cobrador int NULL, medpag int NULL,
    ciudad nvarchar(50) NULL, ctacontable nvarchar(20) NULL, grupo1 smallint NULL, grupo2 smallint NULL, grupo3 smallint NULL,
    cuentaclientes nvarchar(20) NULL, pagocliente nvarchar(20) NULL, hcpago nvarchar(20) NULL, hrcheque nvarchar(20) NULL,
    tipocliente nvarchar(10) NULL, bancopago int NULL, cuentapago nvarchar(30) NULL, tipocuenta nvarchar(20) NULL,
    importador int NOT NULL DEFAULT 0, loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO
CREATE TABLE ConSucursales (
    rutcte int NOT NULL, codsuc int NOT NULL, nomsuc nvarchar(100) NULL, dirdes nvarchar(150) NULL, dirsuc nvarchar(150) NULL,
    comsuc int NULL, ciusuc int NULL, regsuc int NULL, fonsuc nvarchar(30) NULL, faxsuc nvarchar(30) NULL, ciudad nvarchar(50) NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL,
    PRIMARY KEY (rutcte, codsuc)
);
GO
CREATE TABLE condirecciones (
    coddes int IDENTITY(1,1) NOT NULL PRIMARY KEY, rutcte int NOT NULL, dirdes nvarchar(150) NULL,
    comdes nvarchar(100) NULL, ciudes nvarchar(100) NULL, regdes nvarchar(100) NULL
);
GO
CREATE TABLE ConContactos (
    rutcte int NOT NULL, codsuc int NOT NULL, codcon int NOT NULL, nomcon nvarchar(100) NULL, cargo nvarchar(50) NULL,
    fono nvarchar(30) NULL, email nvarchar(100) NULL, PRIMARY KEY (rutcte, codsuc, codcon)
);
GO
CREATE TABLE Region (idRegion int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL);
GO
CREATE TABLE Ciudad (idCiudad int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL, idRegion int NULL);
GO
CREATE TABLE Comuna (idComuna int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL, idRegion int NULL, idCiudad int NULL);
GO
CREATE TABLE pricomuna (IdComuna int NOT NULL PRIMARY KEY, Descripcion nvarchar(100) NULL, IdRegion int NULL);
GO

-- Company, users, profiles, mail and server parameters
CREATE TABLE Registro (
    rutemp int NOT NULL PRIMARY KEY, digemp nvarchar(2) NULL, empresa nvarchar(150) NULL, nombre_fantasia nvarchar(150) NULL,
    idcomuna int NULL, diremp nvarchar(150) NULL, regemp int NULL, ciudad nvarchar(50) NULL, fonemp1 nvarchar(30) NULL,
    faxemp1 nvarchar(30) NULL, emaemp nvarchar(100) NULL, giremp nvarchar(150) NULL, imagen1 varbinary(max) NULL,
    codigo_postal nvarchar(20) NULL, codigo_actividad int NULL, nombre_rep nvarchar(100) NULL, rut_rep int NULL, dv_rep nvarchar(2) NULL,
    giro nvarchar(150) NULL, oficina_sii nvarchar(50) NULL, fecha_resol datetime NULL, numero_resol int NULL, observaciones nvarchar(255) NULL
);
GO
CREATE TABLE cobUsuarios (login_id nvarchar(50) NOT NULL PRIMARY KEY, nombre nvarchar(100) NULL, cargo nvarchar(50) NULL, perfil int NOT NULL DEFAULT 0);
GO
CREATE TABLE cobPerfiles (
    codigo int NOT NULL PRIMARY KEY, nombre nvarchar(50) NULL,
    nodo001 bit NOT NULL DEFAULT 0, nodo002 bit NOT NULL DEFAULT 0, nodo003 bit NOT NULL DEFAULT 0, nodo004 bit NOT NULL DEFAULT 0, nodo005 bit NOT NULL DEFAULT 0,
    nodo006 bit NOT NULL DEFAULT 0, nodo007 bit NOT NULL DEFAULT 0, nodo008 bit NOT NULL DEFAULT 0, nodo009 bit NOT NULL DEFAULT 0, nodo010 bit NOT NULL DEFAULT 0,
    nodo011 bit NOT NULL DEFAULT 0, nodo012 bit NOT NULL DEFAULT 0, nodo013 bit NOT NULL DEFAULT 0, nodo014 bit NOT NULL DEFAULT 0, nodo015 bit NOT NULL DEFAULT 0,
    nodo016 bit NOT NULL DEFAULT 0, nodo017 bit NOT NULL DEFAULT 0, nodo018 bit NOT NULL DEFAULT 0, nodo019 bit NOT NULL DEFAULT 0, nodo020 bit NOT NULL DEFAULT 0,
    nodo021 bit NOT NULL DEFAULT 0, nodo022 bit NOT NULL DEFAULT 0, nodo023 bit NOT NULL DEFAULT 0, nodo024 bit NOT NULL DEFAULT 0, nodo025 bit NOT NULL DEFAULT 0,
    nodo026 bit NOT NULL DEFAULT 0, nodo027 bit NOT NULL DEFAULT 0, nodo028 bit NOT NULL DEFAULT 0, nodo029 bit NOT NULL DEFAULT 0, nodo030 bit NOT NULL DEFAULT 0,
    nodo031 bit NOT NULL DEFAULT 0, nodo032 bit NOT NULL DEFAULT 0, nodo033 bit NOT NULL DEFAULT 0, nodo034 bit NOT NULL DEFAULT 0, nodo035 bit NOT NULL DEFAULT 0,
    nodo036 bit NOT NULL DEFAULT 0, nodo037 bit NOT NULL DEFAULT 0, nodo038 bit NOT NULL DEFAULT 0, nodo039 bit NOT NULL DEFAULT 0, nodo040 bit NOT NULL DEFAULT 0,
    nodo041 bit NOT NULL DEFAULT 0, nodo042 bit NOT NULL DEFAULT 0, nodo043 bit NOT NULL DEFAULT 0, nodo044 bit NOT NULL DEFAULT 0, nodo045 bit NOT NULL DEFAULT 0,
    nodo046 bit NOT NULL DEFAULT 0, nodo047 bit NOT NULL DEFAULT 0, nodo048 bit NOT NULL DEFAULT 0, nodo049 bit NOT NULL DEFAULT 0, nodo050 bit NOT NULL DEFAULT 0,
    nodo051 bit NOT NULL DEFAULT 0, nodo052 bit NOT NULL DEFAULT 0, nodo053 bit NOT NULL DEFAULT 0, nodo054 bit NOT NULL DEFAULT 0, nodo055 bit NOT NULL DEFAULT 0,
    nodo056 bit NOT NULL DEFAULT 0, nodo057 bit NOT NULL DEFAULT 0, nodo058 bit NOT NULL DEFAULT 0, nodo059 bit NOT NULL DEFAULT 0, nodo060 bit NOT NULL DEFAULT 0,
    nodo061 bit NOT NULL DEFAULT 0, nodo062 bit NOT NULL DEFAULT 0, nodo063 bit NOT NULL DEFAULT 0, nodo064 bit NOT NULL DEFAULT 0, nodo065 bit NOT NULL DEFAULT 0,
    nodo066 bit NOT NULL DEFAULT 0, nodo067 bit NOT NULL DEFAULT 0, nodo068 bit NOT NULL DEFAULT 0, nodo069 bit NOT NULL DEFAULT 0, nodo070 bit NOT NULL DEFAULT 0,
    nodo071 bit NOT NULL DEFAULT 0, nodo072 bit NOT NULL DEFAULT 0, nodo073 bit NOT NULL DEFAULT 0, nodo074 bit NOT NULL DEFAULT 0, nodo075 bit NOT NULL DEFAULT 0,
    nodo076 bit NOT NULL DEFAULT 0, nodo077 bit NOT NULL DEFAULT 0, nodo078 bit NOT NULL DEFAULT 0, nodo079 bit NOT NULL DEFAULT 0, nodo080 bit NOT NULL DEFAULT 0,
    nodo081 bit NOT NULL DEFAULT 0, nodo082 bit NOT NULL DEFAULT 0, nodo083 bit NOT NULL DEFAULT 0, nodo084 bit NOT NULL DEFAULT 0, nodo085 bit NOT NULL DEFAULT 0
);
GO
CREATE TABLE cobEstados (codigo nvarchar(10) NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL);
GO
CREATE TABLE Parametros (
    version nvarchar(20) NULL, Smtp_servidor nvarchar(100) NULL, Smtp_puerto int NULL, Smtp_usuario nvarchar(100) NULL, Smtp_clave varbinary(max) NULL
);
GO
CREATE TABLE priConfiguracionCorreos (
    sistema nvarchar(30) NOT NULL, SubModulo nvarchar(50) NULL, tipoReceptor int NULL, EmailReceptor nvarchar(100) NULL, NombreReceptor nvarchar(100) NULL
);
GO
CREATE TABLE PriParametrosEmailTrans (
    plantilla int NOT NULL, nombreParam nvarchar(50) NULL, valorParam nvarchar(500) NULL, modificable int NULL, imagen int NULL,
    keySendinBlue nvarchar(200) NULL
);
GO
CREATE TABLE PriPlantillaEmailTransac (plantilla int NOT NULL PRIMARY KEY, subject nvarchar(200) NULL);
GO
CREATE TABLE ProUrlEmail (tipoDoc int NOT NULL, numDoc bigint NOT NULL, urlWebApi nvarchar(500) NULL, resultadoEmail nvarchar(500) NULL);
GO
CREATE TABLE cobParametros (
    [año] int NOT NULL DEFAULT 0, fechaincorp datetime NULL, codconciliacion int NOT NULL DEFAULT 0, ctaexcedentes int NOT NULL DEFAULT 0,
    ctaanticipo int NOT NULL DEFAULT 0, ctacliente int NOT NULL DEFAULT 0, ctaEfectivo int NOT NULL DEFAULT 0,
    cuentaArrPercibido int NOT NULL DEFAULT 0, cuentaArrPorCobrar int NOT NULL DEFAULT 0, corredeposito int NOT NULL DEFAULT 0,
    comprasnocon int NOT NULL DEFAULT 0, ventasnocon int NOT NULL DEFAULT 0, tipoCorreNomina int NOT NULL DEFAULT 0,
    siempreafecha int NOT NULL DEFAULT 0, maxdocscheque int NOT NULL DEFAULT 0, tipoContabilizacion int NOT NULL DEFAULT 0,
    cheque int NOT NULL DEFAULT 0, anticipo int NOT NULL DEFAULT 0, conceptoAnticipo int NOT NULL DEFAULT 0, cenxdetalle int NOT NULL DEFAULT 0,
    grupocobranza int NOT NULL DEFAULT 0, pagonotacredito int NOT NULL DEFAULT 0, checkconceptos int NOT NULL DEFAULT 0,
    aprobaciones int NOT NULL DEFAULT 0, permitirDecimales bit NOT NULL DEFAULT 0, refDocOriginal int NOT NULL DEFAULT 0,
    contaAuto int NOT NULL DEFAULT 0, periodo int NOT NULL DEFAULT 0, mes int NOT NULL DEFAULT 0, tipodoc_rrhh int NOT NULL DEFAULT 0,
    impMovBancos_unineg int NOT NULL DEFAULT 0, impMovBancos_analisis int NOT NULL DEFAULT 0, emailTransActivo int NOT NULL DEFAULT 0
);
GO
CREATE TABLE FinPeriodos (
    [año] int NOT NULL PRIMARY KEY, mes01 bit NOT NULL DEFAULT 0, mes02 bit NOT NULL DEFAULT 0, mes03 bit NOT NULL DEFAULT 0,
    mes04 bit NOT NULL DEFAULT 0, mes05 bit NOT NULL DEFAULT 0, mes06 bit NOT NULL DEFAULT 0, mes07 bit NOT NULL DEFAULT 0,
    mes08 bit NOT NULL DEFAULT 0, mes09 bit NOT NULL DEFAULT 0, mes10 bit NOT NULL DEFAULT 0, mes11 bit NOT NULL DEFAULT 0,
    mes12 bit NOT NULL DEFAULT 0, loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO

-- Master tables
CREATE TABLE conUnidadNegocio (
    idunineg int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL, comentario nvarchar(255) NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO
CREATE TABLE cobCompromisos (
    codCompromiso nvarchar(10) NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO
CREATE TABLE cobTipoGestion (
    codigo int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO
CREATE TABLE cobGrupo1 (grupo1 smallint NOT NULL PRIMARY KEY, nomgru1 nvarchar(100) NULL);
GO
CREATE TABLE cobGrupo2 (grupo1 smallint NOT NULL, grupo2 smallint NOT NULL, nomgru2 nvarchar(100) NULL, PRIMARY KEY (grupo1, grupo2));
GO
CREATE TABLE cobGrupo3 (
    grupo1 smallint NOT NULL, grupo2 smallint NOT NULL, grupo3 smallint NOT NULL, nomgru3 nvarchar(100) NULL, PRIMARY KEY (grupo1, grupo2, grupo3)
);
GO
CREATE TABLE cobCobradores (codcob int NOT NULL PRIMARY KEY, nomcob nvarchar(100) NULL);
GO
CREATE TABLE venVendedores (codven int NOT NULL PRIMARY KEY, nomven nvarchar(100) NULL);
GO
CREATE TABLE priSucursales (codsuc int NOT NULL PRIMARY KEY, nomsuc nvarchar(100) NULL);
GO
CREATE TABLE conMonedas (codmon int NOT NULL PRIMARY KEY, nommon nvarchar(50) NULL);
GO
CREATE TABLE ConItem (codigo int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL, cuenta nvarchar(20) NULL, activo int NOT NULL DEFAULT 1);
GO
CREATE TABLE ConTipoAnalisis (tipoAnalisis int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL);
GO
CREATE TABLE ConAnalisis (
    tipoAnalisis int NOT NULL, codigoAnalisis nvarchar(20) NOT NULL, descripcion nvarchar(100) NULL, ctacontable nvarchar(20) NULL,
    PRIMARY KEY (tipoAnalisis, codigoAnalisis)
);
GO
CREATE TABLE conBancos (idBanco int NOT NULL PRIMARY KEY, nombre nvarchar(100) NULL, codsbif nvarchar(10) NULL, ctaContable nvarchar(20) NULL, detalle int NULL);
GO
CREATE TABLE cobMisBancos (
    id_MisBancos int IDENTITY(1,1) NOT NULL PRIMARY KEY, codban int NOT NULL, ctacorriente nvarchar(30) NOT NULL, nomban nvarchar(100) NULL,
    codSBIF nvarchar(10) NULL, ndepositos int NOT NULL DEFAULT 0, ctacontable nvarchar(20) NULL, nomejecutivo nvarchar(100) NULL,
    fonoejecutivo nvarchar(30) NULL, saldoInicial decimal(18,2) NOT NULL DEFAULT 0, mes int NULL, agno int NULL, cuentaafecha nvarchar(20) NULL,
    unineg int NULL, itemgasto int NULL, tipodocto int NULL, [default] bit NOT NULL DEFAULT 0
);
GO
CREATE TABLE venCondicionPago (
    codpag int NOT NULL PRIMARY KEY, nompag nvarchar(100) NULL, candia int NULL, tippag int NULL, coment nvarchar(255) NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL, cuentacontable int NULL,
    depositable int NULL, dctoaFecha int NULL, ctacomisionbancaria int NULL, ctagastosfactoring int NULL, conceptoCartola int NULL,
    PagoKhipu int NOT NULL DEFAULT 0
);
GO
CREATE TABLE venDocumentos (
    grupo nvarchar(10) NOT NULL, coddoc nvarchar(10) NOT NULL, nomdoc nvarchar(100) NULL, alias_doc nvarchar(20) NULL, folact int NULL,
    codsii int NULL, operac nvarchar(10) NULL, afecto nvarchar(5) NULL, libro nvarchar(5) NULL, F_vto nvarchar(5) NULL,
    Doc_ref1 nvarchar(10) NULL, Doc_ref2 nvarchar(10) NULL, Doc_ref3 nvarchar(10) NULL,
    Glosa_ref1 nvarchar(100) NULL, Glosa_ref2 nvarchar(100) NULL, Glosa_ref3 nvarchar(100) NULL,
    local_cod nvarchar(10) NULL, Vendedor nvarchar(10) NULL, Bodega nvarchar(10) NULL, moneda_adi nvarchar(10) NULL,
    stock nvarchar(5) NULL, op_stock nvarchar(5) NULL, lineas_detalle int NULL, maniva int NULL, PRIMARY KEY (grupo, coddoc)
);
GO
CREATE TABLE venDocumentosSii (
    codsii int NOT NULL PRIMARY KEY, Desdocsii nvarchar(100) NULL, sii nvarchar(10) NULL, marcacyv int NOT NULL DEFAULT 0,
    marcarem int NOT NULL DEFAULT 0, marcapvt int NOT NULL DEFAULT 0, marcacontrato int NOT NULL DEFAULT 0,
    marcaventas int NOT NULL DEFAULT 0, marcasocio int NOT NULL DEFAULT 0, cuentacontable nvarchar(20) NULL
);
GO
CREATE TABLE VenFormatos (nombre_archivo nvarchar(100) NOT NULL PRIMARY KEY, archivo varbinary(max) NULL);
GO
CREATE TABLE finConceptos (
    tipo int NOT NULL, codigo int NOT NULL, descripcion nvarchar(100) NULL, cuentaContable nvarchar(20) NULL, docsii int NULL,
    unineg int NULL, item int NULL, analisis int NULL, moneda int NULL, flujo int NULL, formaPago int NULL, PRIMARY KEY (tipo, codigo)
);
GO
CREATE TABLE remTrabajadores (
    ficha nvarchar(20) NOT NULL, rut int NOT NULL, periodo int NOT NULL, mes int NOT NULL, activo int NOT NULL DEFAULT 1, nombre nvarchar(100) NULL
);
GO

-- Accounting
CREATE TABLE conPlanCuentas (
    periodo int NOT NULL, cuenta nvarchar(20) NOT NULL, descripcion nvarchar(100) NULL, marcaCtacte int NOT NULL DEFAULT 0,
    marcaDocumento int NOT NULL DEFAULT 0, marcaItem int NOT NULL DEFAULT 0, marcaMoneda int NOT NULL DEFAULT 0,
    marcaNegocio int NOT NULL DEFAULT 0, marcaAnalisis int NOT NULL DEFAULT 0, marcaFlujo int NOT NULL DEFAULT 0,
    tipoAnalisis int NOT NULL DEFAULT 0, Ifrs nvarchar(20) NULL, ClasForm1847 nvarchar(20) NULL, CodForm22 nvarchar(20) NULL,
    Naturaleza int NULL, Clase int NULL, Subclase int NULL, Imputacion int NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL, PRIMARY KEY (periodo, cuenta)
);
GO
CREATE TABLE conPlanIFRS (
    periodo int NOT NULL, cuenta nvarchar(20) NOT NULL, descripcion nvarchar(100) NULL, marcaCtacte int NOT NULL DEFAULT 0,
    marcaDocumento int NOT NULL DEFAULT 0, marcaItem int NOT NULL DEFAULT 0, marcaMoneda int NOT NULL DEFAULT 0,
    marcaNegocio int NOT NULL DEFAULT 0, marcaAnalisis int NOT NULL DEFAULT 0, marcaFlujo int NOT NULL DEFAULT 0,
    tipoAnalisis int NOT NULL DEFAULT 0, Ifrs nvarchar(20) NULL, ClasForm1847 nvarchar(20) NULL, CodForm22 nvarchar(20) NULL,
    Naturaleza int NULL, Clase int NULL, Subclase int NULL, Imputacion int NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL, PRIMARY KEY (periodo, cuenta)
);
GO
CREATE TABLE conPlanFlujoEfectivo (cuenta nvarchar(20) NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL);
GO
CREATE TABLE conTipoComprobante (codigo int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL);
GO
CREATE TABLE conComprobantes (
    periodo int NOT NULL, tipo int NOT NULL, numero int NOT NULL, linea int NOT NULL, mes int NULL, clasificacion int NULL,
    fecha datetime NULL, glosa nvarchar(255) NULL, cuenta nvarchar(20) NULL, debe decimal(18,2) NOT NULL DEFAULT 0,
    haber decimal(18,2) NOT NULL DEFAULT 0, glosa_linea nvarchar(255) NULL, ctacte int NULL, item int NULL, tipo_docto int NULL,
    num_docto bigint NULL, saldo_docto decimal(18,2) NULL, vencimiento datetime NULL, analisis int NULL, uni_negocio int NULL,
    moneda int NULL, tasa_cambio decimal(18,4) NULL, grupo int NULL, flujo int NULL, sistema nvarchar(10) NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL,
    PRIMARY KEY (periodo, tipo, numero, linea)
);
GO

-- Collections: documents, payments, advances, follow-ups, members
CREATE TABLE cobDocumentos (
    rut int NOT NULL, tipo int NOT NULL, numero bigint NOT NULL, dv nvarchar(2) NULL, seleccion int NOT NULL DEFAULT 0,
    fechaemi datetime NULL, fecharec datetime NULL, fechaven datetime NULL, debe decimal(18,2) NOT NULL DEFAULT 0,
    haber decimal(18,2) NOT NULL DEFAULT 0, saldo decimal(18,2) NOT NULL DEFAULT 0, excedente decimal(18,2) NOT NULL DEFAULT 0,
    tip_comp int NULL, compro int NULL, fechacomp datetime NULL, tc nvarchar(10) NULL, nomina int NOT NULL DEFAULT 0,
    fechanom datetime NULL, costo decimal(18,2) NULL, usuario nvarchar(50) NULL, usuario_sel nvarchar(50) NULL,
    PRIMARY KEY (rut, tipo, numero)
);
GO
CREATE TABLE cobPagoDocumentos (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY, idPago int NOT NULL DEFAULT 0, ndcto bigint NULL, tipondcto int NULL, fpago int NULL,
    monto decimal(18,2) NOT NULL DEFAULT 0, saldopago decimal(18,2) NOT NULL DEFAULT 0, serie nvarchar(20) NULL, banco int NULL,
    fecha datetime NULL, fechamov datetime NULL, fechapago datetime NULL, rut int NULL, dv nvarchar(2) NULL, tippag int NULL,
    totpag decimal(18,2) NULL, vencimiento datetime NULL, glosa nvarchar(255) NULL, idanticipo int NOT NULL DEFAULT 0,
    conceptocobranza int NOT NULL DEFAULT 0, importacionCartola int NOT NULL DEFAULT 0, idcartola int NOT NULL DEFAULT 0,
    c char(1) NOT NULL DEFAULT 'n', cexcedente char(1) NOT NULL DEFAULT 'n', cdeposito char(1) NOT NULL DEFAULT 'n',
    depositado char(1) NOT NULL DEFAULT 'n', foliodep int NOT NULL DEFAULT 0, numerodep nvarchar(30) NULL, fechadep datetime NULL,
    bancodep int NOT NULL DEFAULT 0, conceptoDeposito int NOT NULL DEFAULT 0, flujo int NOT NULL DEFAULT 0,
    comprocontable int NOT NULL DEFAULT 0, tipocontable int NOT NULL DEFAULT 0, fechacontable datetime NULL,
    comprocontable2 int NOT NULL DEFAULT 0, tipocontable2 int NOT NULL DEFAULT 0, fechacontable2 datetime NULL,
    comprocontable3 int NOT NULL DEFAULT 0, tipocontable3 int NOT NULL DEFAULT 0, fechacontable3 datetime NULL
);
GO
CREATE TABLE cobAnticipos (
    id_anticipo int IDENTITY(1,1) NOT NULL PRIMARY KEY, rut int NULL, monto decimal(18,2) NOT NULL DEFAULT 0,
    saldo decimal(18,2) NOT NULL DEFAULT 0, fechamov datetime NULL, fechapago datetime NULL, vencimiento datetime NULL,
    tipo int NOT NULL DEFAULT 1, codpag int NULL, numero bigint NULL, numDocto bigint NULL, tipodocto int NULL, comentario nvarchar(255) NULL,
    centralizado char(1) NOT NULL DEFAULT 'n', idcartola int NOT NULL DEFAULT 0, foliodep int NOT NULL DEFAULT 0, numerodep nvarchar(30) NULL,
    fechadep datetime NULL, bancodep int NOT NULL DEFAULT 0, depositado char(1) NOT NULL DEFAULT 'n', cdeposito char(1) NOT NULL DEFAULT 'n',
    conceptoDeposito int NOT NULL DEFAULT 0, flujo int NOT NULL DEFAULT 0, comprocontable int NOT NULL DEFAULT 0,
    tipocontable int NOT NULL DEFAULT 0, fechacontable datetime NULL, comprocontable3 int NOT NULL DEFAULT 0,
    tipocontable3 int NOT NULL DEFAULT 0, fechacontable3 datetime NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO
CREATE TABLE cobGestion (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY, rut int NULL, tipo int NULL, numero bigint NULL, glosa nvarchar(255) NULL,
    fechages datetime NULL, fechacom datetime NULL, cheque bigint NULL, tipogestion int NULL, cobrador int NULL, estado int NOT NULL DEFAULT 0
);
GO
CREATE TABLE cobSocios (
    idsocio int IDENTITY(1,1) NOT NULL, numsocio int NOT NULL PRIMARY KEY, fecha datetime NULL, rutsoc int NULL, digsoc nvarchar(2) NULL,
    [año] int NULL, apepat nvarchar(50) NULL, apemat nvarchar(50) NULL, nombres nvarchar(100) NULL, centrocosto int NULL,
    numlicencia int NULL, registro nvarchar(30) NULL, sede nvarchar(50) NULL, ejecutivo nvarchar(50) NULL, tipopago int NULL,
    statuss nvarchar(10) NULL, inscripcion nvarchar(30) NULL, plann nvarchar(30) NULL, nacimiento date NULL, sexo int NULL,
    tituloprof1 nvarchar(100) NULL, institucion1 nvarchar(100) NULL, año1 int NULL, tituloprof2 nvarchar(100) NULL,
    institucion2 nvarchar(100) NULL, año2 int NULL, especialidad1 nvarchar(100) NULL, actividad1 nvarchar(100) NULL,
    especialidad2 nvarchar(100) NULL, actividad2 nvarchar(100) NULL, email1 nvarchar(100) NULL, email2 nvarchar(100) NULL,
    celular bigint NULL, direcparticular nvarchar(150) NULL, comunapart int NULL, ciudadpart nvarchar(50) NULL, telefonopart bigint NULL,
    direccomercial nvarchar(150) NULL, comunacom int NULL, ciudadcom nvarchar(50) NULL, telefonocom bigint NULL,
    casilla nvarchar(30) NULL, correo nvarchar(30) NULL, envboletin nvarchar(5) NULL, fecentregasello date NULL, inscrito int NULL,
    estado int NOT NULL DEFAULT 0, fecfallecido date NULL, numaprob nvarchar(30) NULL, foto varbinary(max) NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO
CREATE TABLE cobInscripcionSocios (
    correlativo int NOT NULL PRIMARY KEY, numsocio int NULL, fecha datetime NULL, rutsoc int NULL, digsoc nvarchar(2) NULL,
    tipodocto int NULL, unineg int NULL, concepto int NULL, monto decimal(18,2) NOT NULL DEFAULT 0, contabilizado int NOT NULL DEFAULT 0,
    tipo int NOT NULL DEFAULT 0, correlativocontab int NOT NULL DEFAULT 0,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO

-- Banking: statements, cheques, reports of expenses, payments, payrolls, factoring
CREATE TABLE finCartola (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY, id_MisBancos int NOT NULL, mes int NULL, agno int NULL, fecha datetime NULL,
    tipoConcepto int NULL, concepto int NULL, descripcion nvarchar(255) NULL, numDocumento bigint NOT NULL DEFAULT 0,
    rut int NOT NULL DEFAULT 0, monto decimal(18,2) NOT NULL DEFAULT 0, id_rendicion int NOT NULL DEFAULT 0,
    tipoCompro int NOT NULL DEFAULT 0, numCompro int NOT NULL DEFAULT 0, fecCompro datetime NULL, contabilizado int NOT NULL DEFAULT 0,
    flujo int NOT NULL DEFAULT 0, transactionReference nvarchar(100) NULL, conciliado bit NOT NULL DEFAULT 0,
    idAnticipo int NOT NULL DEFAULT 0, import int NOT NULL DEFAULT 0, uniNeg int NOT NULL DEFAULT 0, vencimiento datetime NULL
);
GO
CREATE TABLE FinCheques (
    id_cheque int IDENTITY(1,1) NOT NULL PRIMARY KEY, Num_Cheque bigint NOT NULL DEFAULT 0, id_misbancos int NOT NULL, rut int NULL,
    concepto_pago int NULL, fecha_ingreso datetime NULL, fecha_cheque datetime NULL, estado int NOT NULL DEFAULT 0,
    monto decimal(18,2) NOT NULL DEFAULT 0, tipoCompro int NOT NULL DEFAULT 0, numCompro int NOT NULL DEFAULT 0, fecCompro datetime NULL,
    contabilizado int NOT NULL DEFAULT 0, girador nvarchar(100) NULL, afecha int NOT NULL DEFAULT 0, uniNeg int NULL, item int NULL,
    analisis int NULL, moneda int NULL, paridad decimal(18,4) NULL, glosa nvarchar(255) NULL, flujo int NULL, comentarios nvarchar(255) NULL
);
GO
CREATE TABLE finCancelaciones (
    id_cheque int NOT NULL, cta_cte int NULL, Num_Documento bigint NULL, Tipo_Documento int NULL, Fecha_Vencimiento datetime NULL,
    monto decimal(18,2) NOT NULL DEFAULT 0
);
GO
CREATE TABLE finEncRendiciones (
    id_rendicion int IDENTITY(1,1) NOT NULL PRIMARY KEY, tipo_ingreso int NOT NULL, numero bigint NOT NULL, mes int NULL, periodo int NULL,
    loging nvarchar(50) NULL, logmod nvarchar(50) NULL
);
GO
CREATE TABLE finDetRendiciones (
    id_rendicion int NOT NULL, linea int NOT NULL, cuenta nvarchar(20) NULL, monto decimal(18,2) NOT NULL DEFAULT 0,
    glosa_linea nvarchar(255) NULL, ctacte int NULL, item int NULL, tipo_docto int NULL, num_docto bigint NULL, vencimiento datetime NULL,
    analisis int NULL, uni_negocio int NULL, moneda int NULL, tasa_cambio decimal(18,4) NULL, flujo int NULL, idPago int NOT NULL DEFAULT 0,
    loging nvarchar(50) NULL, logmod nvarchar(50) NULL
);
GO
CREATE TABLE finPago (
    IDPAGO int NOT NULL, TIPO int NOT NULL, CONCEPTO int NULL, IDBANCO int NULL, RUT int NULL, GLOSA nvarchar(255) NULL, FECHA datetime NULL,
    UNINEG int NULL, ITEM int NULL, ANALISIS int NULL, MONEDA int NULL, PARIDAD decimal(18,4) NULL, TOTPAGO decimal(18,2) NULL,
    COMENTARIO nvarchar(255) NULL, tipo_compro int NOT NULL DEFAULT 0, num_compro int NOT NULL DEFAULT 0, fec_compro datetime NULL,
    idFinCartola int NOT NULL DEFAULT 0, contabilizado int NOT NULL DEFAULT 0, PRIMARY KEY (IDPAGO, TIPO)
);
GO
CREATE TABLE FinPagoDetalle (
    IDPAGO int NOT NULL, TIPODOCTO int NULL, NUMDOCTO bigint NULL, MONTODOCTO decimal(18,2) NULL, MONTOPAGO decimal(18,2) NULL,
    IMPORTADO int NOT NULL DEFAULT 0
);
GO
CREATE TABLE finNomina (
    id_misbancos int NOT NULL, nomina int NOT NULL, fecha_nomina datetime NULL, concepto nvarchar(50) NULL, tipo_documento int NULL,
    num_documento bigint NULL, fecha datetime NULL, rut int NULL, monto decimal(18,2) NOT NULL DEFAULT 0, id_cheque int NOT NULL DEFAULT 0,
    idCartola int NOT NULL DEFAULT 0, fecha_vencimiento datetime NULL, rrhh int NOT NULL DEFAULT 0, uninegocio int NULL,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO
CREATE TABLE Nominas (
    rut int NOT NULL, tipo int NOT NULL, numero bigint NOT NULL, dv nvarchar(2) NULL, fecharec datetime NULL, fechaven datetime NULL,
    debe decimal(18,2) NULL, haber decimal(18,2) NULL, saldo decimal(18,2) NULL, nomina int NULL, fechanom datetime NULL,
    usuario_sel nvarchar(50) NULL, usuario_imp nvarchar(50) NULL, usuario_con nvarchar(50) NULL, fechacomp datetime NULL,
    cuentacontable nvarchar(20) NULL, cuentabanco int NULL, mediopago nvarchar(20) NULL
);
GO
CREATE TABLE Documentos (
    rut int NOT NULL, tipo int NOT NULL, numero bigint NOT NULL, dv nvarchar(2) NULL, fecharec datetime NULL, fechaven datetime NULL,
    debe decimal(18,2) NULL, haber decimal(18,2) NULL, saldo decimal(18,2) NULL, nomina int NULL, fechanom datetime NULL,
    usuario_sel nvarchar(50) NULL, usuario_imp nvarchar(50) NULL, usuario_con nvarchar(50) NULL, fechacomp datetime NULL,
    cuentacontable nvarchar(20) NULL, cuentabanco int NULL, mediopago nvarchar(20) NULL
);
GO
CREATE TABLE cyvEncabezado (nomina int NOT NULL);
GO
CREATE TABLE finFactoring (
    idfactoring int IDENTITY(1,1) NOT NULL PRIMARY KEY, codpago int NULL, numero bigint NULL, fechaemision datetime NULL, rutcte int NULL,
    cuenta nvarchar(20) NULL, monto decimal(18,2) NOT NULL DEFAULT 0, glosa nvarchar(255) NULL, uninegocio int NULL, item int NULL,
    rut int NULL, tipodocto int NULL, numdocto bigint NULL, fvencimiento datetime NULL, analisis int NULL, moneda int NULL,
    tasa decimal(18,4) NULL, flujo int NULL, saldo decimal(18,2) NOT NULL DEFAULT 0,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL
);
GO

-- Leases: properties, contracts, debt movements
CREATE TABLE acfTipoBien (id int NOT NULL PRIMARY KEY, descripcion nvarchar(100) NULL);
GO
CREATE TABLE acfBienes (
    id int NOT NULL PRIMARY KEY, descripcion nvarchar(150) NULL, idTipoBien int NULL, contribuciones int NOT NULL DEFAULT 0,
    fecContribuciones datetime NULL, montoContribuciones decimal(18,2) NULL, tipoDepreciacion int NULL, vidaUtil int NULL,
    valorBien decimal(18,2) NULL, vidaUtilAcelerada int NULL, valorBienAcelerada decimal(18,2) NULL, direccion nvarchar(150) NULL,
    idComuna int NULL, idRegion int NULL, rutPropietario int NULL, nombrePropietario nvarchar(100) NULL, valorArriendo money NULL,
    monedaArriendo int NULL, comision decimal(18,2) NULL, rol nvarchar(30) NULL, estado int NOT NULL DEFAULT 0,
    loging nvarchar(50) NULL, fecing datetime NULL, logmod nvarchar(50) NULL, fecmod datetime NULL, idSucursal int NULL,
    IdUnidadNegocio int NULL, idVendedor int NULL, Comentario nvarchar(255) NULL, metrosCuadrados decimal(18,2) NULL,
    cantidadHabitaciones int NULL, [Baños] int NULL, Estacionamientos int NULL
);
GO
CREATE TABLE arrContratos (
    numeroContrato int NOT NULL PRIMARY KEY, descripcion nvarchar(150) NULL, rutArrendatario nvarchar(12) NULL,
    nombreArrendatario nvarchar(100) NULL, rutCodeudor nvarchar(12) NULL, nombreCodeudor nvarchar(100) NULL, fechaContrato datetime NULL,
    fechaInicioArriendo datetime NULL, valorGarantia money NULL, monedaGarantia int NULL, activo int NOT NULL DEFAULT 1,
    totalCanon money NULL, fechaVencimiento int NULL, idUniNeg int NULL, montoArriendo money NULL, monedaArriendo int NULL,
    paridad decimal(18,4) NULL, loging nvarchar(50) NULL, feching datetime NULL, logmod nvarchar(50) NULL, fechmod datetime NULL,
    idsucursal int NULL
);
GO
CREATE TABLE arrContratosRef (
    numeroContrato int NOT NULL, idLinea int NOT NULL, idbien int NOT NULL, valorArriendo money NULL, monedaArriendo int NULL,
    paridad decimal(18,4) NULL, montoTotal money NULL, PRIMARY KEY (numeroContrato, idLinea)
);
GO
CREATE TABLE arrMovimientos (
    numDoc int IDENTITY(1,1) NOT NULL PRIMARY KEY, numeroContrato int NOT NULL, periodo int NOT NULL, mes int NOT NULL, fecha datetime NULL,
    idBien int NULL, concepto nvarchar(100) NULL, tipoConcepto int NULL, valor money NOT NULL DEFAULT 0, paridad decimal(18,4) NULL,
    numComprobante int NOT NULL DEFAULT 0, tipoComprobante int NOT NULL DEFAULT 0, loging nvarchar(50) NULL, fecing datetime NULL
);
GO

-- Constant rows the code needs: the single parameters row (updated without WHERE) and an empty company row.
INSERT INTO cobParametros ([año]) VALUES (0);
GO
INSERT INTO Registro (rutemp, digemp, empresa, nombre_fantasia) VALUES (0, '', '', '');
GO
