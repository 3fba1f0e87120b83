-- Stored procedures the program calls (sp_*), one per GO batch.

-- Usage checks before deleting a master row
CREATE PROCEDURE sp_ConAnalisis_uso @codigo int AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM conComprobantes WHERE analisis = @codigo) AS TOTVEN,
           (SELECT COUNT(*) FROM finDetRendiciones WHERE analisis = @codigo) AS TOTCOT,
           (SELECT COUNT(*) FROM FinCheques WHERE analisis = @codigo) AS TOTINV;
END
GO
CREATE PROCEDURE sp_ConContacto_uso @rutcte int, @codsuc int, @codcon int AS
BEGIN
    SET NOCOUNT ON;
    SELECT 0 AS TOTVEN, 0 AS TOTCOT, 0 AS TOTINV;
END
GO
CREATE PROCEDURE sp_conCuentaCorriente_Uso @rutcte int AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM cobDocumentos WHERE rut = @rutcte) AS TOTVEN,
           (SELECT COUNT(*) FROM cobPagoDocumentos WHERE rut = @rutcte) + (SELECT COUNT(*) FROM cobAnticipos WHERE rut = @rutcte) AS TOTCOT,
           (SELECT COUNT(*) FROM conComprobantes WHERE ctacte = @rutcte) AS TOTINV;
END
GO
CREATE PROCEDURE sp_conSucursal_uso @rutcte int, @codsuc int AS
BEGIN
    SET NOCOUNT ON;
    SELECT 0 AS TOTVEN, 0 AS TOTCOT, 0 AS TOTINV;
END
GO
CREATE PROCEDURE sp_conUnidadNegocio_uso @codigo int AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM conComprobantes WHERE uni_negocio = @codigo) AS TOTVEN,
           (SELECT COUNT(*) FROM cobInscripcionSocios WHERE unineg = @codigo) + (SELECT COUNT(*) FROM cobSocios WHERE centrocosto = @codigo) AS TOTCOT,
           (SELECT COUNT(*) FROM finConceptos WHERE unineg = @codigo) + (SELECT COUNT(*) FROM cobMisBancos WHERE unineg = @codigo)
             + (SELECT COUNT(*) FROM arrContratos WHERE idUniNeg = @codigo) AS TOTINV;
END
GO

-- Places
CREATE PROCEDURE sp_SolRegion_Sel_Por_Comuna @idcomuna int AS
BEGIN
    SET NOCOUNT ON;
    SELECT r.descripcion AS Region FROM pricomuna c INNER JOIN Region r ON r.idRegion = c.IdRegion WHERE c.IdComuna = @idcomuna;
END
GO
CREATE PROCEDURE sp_RegCiuCom_Sel @Id_Comuna int AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.idRegion AS Id_Region, r.descripcion AS Region, c.idCiudad AS Id_Ciudad, ci.descripcion AS Ciudad,
           c.idComuna AS Id_Comuna, c.descripcion AS Comuna
    FROM Comuna c LEFT JOIN Region r ON r.idRegion = c.idRegion LEFT JOIN Ciudad ci ON ci.idCiudad = c.idCiudad
    WHERE c.idComuna = @Id_Comuna;
END
GO

-- Server file system (import folder, its backup subfolder, export folder)
CREATE PROCEDURE sp_solBusca_Archivo @archivo nvarchar(255), @unidad nvarchar(255) AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @sep nvarchar(1), @ruta nvarchar(600), @existe int;
    SET @sep = CASE WHEN @unidad LIKE '%/%' THEN '/' ELSE '\' END;
    SET @ruta = CASE WHEN @unidad LIKE '%' + @sep THEN @unidad ELSE @unidad + @sep END + @archivo;
    SET @existe = 0;
    EXEC master.dbo.xp_fileexist @ruta, @existe OUTPUT;
    SELECT CASE WHEN @existe = 1 THEN 'S' ELSE 'N' END AS estado;
END
GO
CREATE PROCEDURE sp_solMover_Archivo @archivo nvarchar(255), @unidad nvarchar(255) AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @sep nvarchar(1), @base nvarchar(300), @origen nvarchar(600), @destino nvarchar(600), @respaldo nvarchar(600), @cmd nvarchar(1300), @existe int;
    SET @sep = CASE WHEN @unidad LIKE '%/%' THEN '/' ELSE '\' END;
    SET @base = CASE WHEN @unidad LIKE '%' + @sep THEN @unidad ELSE @unidad + @sep END;
    SET @origen = @base + @archivo;
    SET @respaldo = @base + 'backup';
    SET @destino = @respaldo + @sep + @archivo;
    SET @existe = 0;
    EXEC master.dbo.xp_fileexist @origen, @existe OUTPUT;
    IF @existe = 0
    BEGIN
        SELECT 'El sistema no puede encontrar el archivo especificado.' AS output;
        RETURN;
    END
    EXEC master.dbo.xp_create_subdir @respaldo;
    SET @cmd = 'move "' + @origen + '" "' + @destino + '"';
    EXEC master.dbo.xp_cmdshell @cmd;
END
GO
CREATE PROCEDURE sp_solActiva_Cmd_Shell AS
BEGIN
    SET NOCOUNT ON;
    SELECT '1' AS resultado;
END
GO
CREATE PROCEDURE sp_solCrear_Directorios @import nvarchar(255), @export nvarchar(255), @directorio int AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @sep nvarchar(1), @dir nvarchar(600), @nombre nvarchar(10), @existe int;
    SET @sep = CASE WHEN @import LIKE '%/%' THEN '/' ELSE '\' END;
    SET @dir = CASE @directorio WHEN 1 THEN @import WHEN 2 THEN CASE WHEN @import LIKE '%' + @sep THEN @import ELSE @import + @sep END + 'backup' ELSE @export END;
    SET @nombre = CASE @directorio WHEN 1 THEN 'input' WHEN 2 THEN 'backup' ELSE 'output' END;
    SET @existe = 0;
    EXEC master.dbo.xp_fileexist @dir, @existe OUTPUT;
    IF @existe = 1
    BEGIN
        SELECT 'existe_' + @nombre AS output;
        RETURN;
    END
    EXEC master.dbo.xp_create_subdir @dir;
    SELECT 'creado_' + @nombre AS output;
END
GO

-- Company data (report headers)
CREATE PROCEDURE sp_Registro_Sel @rutemp nvarchar(20) = '' AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @rut int;
    SELECT @rut = rutemp FROM Registro WHERE CONVERT(nvarchar(20), rutemp) = @rutemp;
    IF @rut IS NULL SELECT @rut = MIN(rutemp) FROM Registro;
    SELECT r.idcomuna, r.empresa, r.rutemp, r.digemp, r.diremp, r.regemp, r.ciudad, r.fonemp1, r.faxemp1, r.emaemp, r.giremp,
           ISNULL(c.Descripcion, '') AS Comuna, r.imagen1, r.codigo_postal, r.codigo_actividad, r.nombre_rep, r.rut_rep, r.dv_rep,
           r.giro, r.oficina_sii, r.fecha_resol, r.numero_resol, r.observaciones, r.nombre_fantasia
    FROM Registro r LEFT JOIN pricomuna c ON c.IdComuna = r.idcomuna
    WHERE r.rutemp = @rut;
END
GO
CREATE PROCEDURE sp_cotPlantilla_Empresa @rutempresa nvarchar(20) = '' AS
BEGIN
    SET NOCOUNT ON;
    EXEC sp_Registro_Sel @rutempresa;
END
GO
CREATE PROCEDURE sp_cobPlantilla_Empresa @rutempresa nvarchar(20) = '' AS
BEGIN
    SET NOCOUNT ON;
    EXEC sp_Registro_Sel @rutempresa;
END
GO

-- Users, profiles, states
CREATE PROCEDURE sp_cobPermisosModulo @login_id nvarchar(50) AS
BEGIN
    SET NOCOUNT ON;
    SELECT u.login_id, u.nombre, u.cargo, u.perfil, ISNULL(p.nombre, '') AS nomperfil,
        p.nodo001, p.nodo002, p.nodo003, p.nodo004, p.nodo005, p.nodo006, p.nodo007, p.nodo008, p.nodo009, p.nodo010,
        p.nodo011, p.nodo012, p.nodo013, p.nodo014, p.nodo015, p.nodo016, p.nodo017, p.nodo018, p.nodo019, p.nodo020,
        p.nodo021, p.nodo022, p.nodo023, p.nodo024, p.nodo025, p.nodo026, p.nodo027, p.nodo028, p.nodo029, p.nodo030,
        p.nodo031, p.nodo032, p.nodo033, p.nodo034, p.nodo035, p.nodo036, p.nodo037, p.nodo038, p.nodo039, p.nodo040,
        p.nodo041, p.nodo042, p.nodo043, p.nodo044, p.nodo045, p.nodo046, p.nodo047, p.nodo048, p.nodo049, p.nodo050,
        p.nodo051, p.nodo052, p.nodo053, p.nodo054, p.nodo055, p.nodo056, p.nodo057, p.nodo058, p.nodo059, p.nodo060,
        p.nodo061, p.nodo062, p.nodo063, p.nodo064, p.nodo065, p.nodo066, p.nodo067, p.nodo068, p.nodo069, p.nodo070,
        p.nodo071, p.nodo072, p.nodo073, p.nodo074, p.nodo075, p.nodo076, p.nodo077, p.nodo078, p.nodo079, p.nodo080,
        p.nodo081, p.nodo082, p.nodo083, p.nodo084, p.nodo085
    FROM cobUsuarios u LEFT JOIN cobPerfiles p ON p.codigo = u.perfil
    WHERE u.login_id = @login_id;
END
GO
CREATE PROCEDURE sp_cobPerfilesSelAll AS
BEGIN
    SET NOCOUNT ON;
    SELECT codigo AS Codigo, nombre AS Nombre FROM cobPerfiles ORDER BY codigo;
END
GO
CREATE PROCEDURE sp_cobEstadosSel @codigo nvarchar(10) = '' AS
BEGIN
    SET NOCOUNT ON;
    SELECT codigo, descripcion FROM cobEstados WHERE @codigo = '' OR codigo = @codigo ORDER BY codigo;
END
GO
CREATE PROCEDURE sp_cobEstadosIns @codigo nvarchar(10), @descripcion nvarchar(100) AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM cobEstados WHERE codigo = @codigo)
        UPDATE cobEstados SET descripcion = @descripcion WHERE codigo = @codigo;
    ELSE
        INSERT INTO cobEstados (codigo, descripcion) VALUES (@codigo, @descripcion);
END
GO
CREATE PROCEDURE sp_cobEstadosDel @codigo nvarchar(10) AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM cobEstados WHERE codigo = @codigo;
END
GO

-- Document types and payment methods
CREATE PROCEDURE sp_cobDocumentosSel @grupo nvarchar(10), @coddoc nvarchar(10) AS
BEGIN
    SET NOCOUNT ON;
    SELECT grupo, coddoc, nomdoc, alias_doc, folact, codsii, operac, afecto, libro, F_vto, Doc_ref1, Doc_ref2, Doc_ref3,
           Glosa_ref1, Glosa_ref2, Glosa_ref3, local_cod, Vendedor, Bodega, moneda_adi, stock, op_stock, lineas_detalle, maniva
    FROM venDocumentos WHERE grupo = @grupo AND coddoc = @coddoc;
END
GO
CREATE PROCEDURE sp_venDocumentos_Ins @grupo nvarchar(10), @coddoc nvarchar(10), @nomdoc nvarchar(100), @alias_doc nvarchar(20), @folact int,
    @codsii int, @operac nvarchar(10), @afecto nvarchar(5), @libro nvarchar(5), @F_vto nvarchar(5), @Doc_ref1 nvarchar(10), @Doc_ref2 nvarchar(10),
    @Doc_ref3 nvarchar(10), @Glosa_ref1 nvarchar(100), @Glosa_ref2 nvarchar(100), @Glosa_ref3 nvarchar(100), @local_cod nvarchar(10),
    @Vendedor nvarchar(10), @Bodega nvarchar(10), @moneda_adi nvarchar(10), @stock nvarchar(5), @op_stock nvarchar(5), @lineas_detalle int, @maniva int AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM venDocumentos WHERE grupo = @grupo AND coddoc = @coddoc;
    INSERT INTO venDocumentos (grupo, coddoc, nomdoc, alias_doc, folact, codsii, operac, afecto, libro, F_vto, Doc_ref1, Doc_ref2, Doc_ref3,
        Glosa_ref1, Glosa_ref2, Glosa_ref3, local_cod, Vendedor, Bodega, moneda_adi, stock, op_stock, lineas_detalle, maniva)
    VALUES (@grupo, @coddoc, @nomdoc, @alias_doc, @folact, @codsii, @operac, @afecto, @libro, @F_vto, @Doc_ref1, @Doc_ref2, @Doc_ref3,
        @Glosa_ref1, @Glosa_ref2, @Glosa_ref3, @local_cod, @Vendedor, @Bodega, @moneda_adi, @stock, @op_stock, @lineas_detalle, @maniva);
END
GO
CREATE PROCEDURE sp_venDocumentos_Del @grupo nvarchar(10), @coddoc nvarchar(10) AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM venDocumentos WHERE grupo = @grupo AND coddoc = @coddoc;
END
GO
CREATE PROCEDURE sp_venCondicionPago_Sel @codigo nvarchar(20) = '0', @nombre nvarchar(100) = '' AS
BEGIN
    SET NOCOUNT ON;
    SELECT codpag, nompag FROM venCondicionPago
    WHERE (ISNULL(@codigo, '') IN ('', '0') OR CONVERT(nvarchar(20), codpag) LIKE @codigo + '%')
      AND (ISNULL(@nombre, '') = '' OR nompag LIKE '%' + @nombre + '%')
    ORDER BY codpag;
END
GO

-- Vouchers
CREATE PROCEDURE sp_conComprobantes_Sel @tipo int, @numero int, @periodo int AS
BEGIN
    SET NOCOUNT ON;
    SELECT periodo, tipo, numero, linea, mes, clasificacion, fecha, glosa, cuenta, debe, haber, glosa_linea, ctacte, item, tipo_docto,
           num_docto, vencimiento, analisis, uni_negocio, moneda, tasa_cambio, grupo, flujo, sistema
    FROM conComprobantes WHERE tipo = @tipo AND numero = @numero AND periodo = @periodo ORDER BY linea;
END
GO
CREATE PROCEDURE sp_conComprobante_Ins @tipo int, @clasificacion int, @numero int, @fecha datetime, @glosa nvarchar(255), @linea int,
    @cuenta nvarchar(20), @debe decimal(18,2), @haber decimal(18,2), @glosa_linea nvarchar(255), @ctacte int, @item int, @tipo_docto int,
    @num_docto bigint, @vencimiento datetime, @analisis int, @uni_negocio int, @moneda int, @tasa_cambio decimal(18,4), @grupo int, @flujo int,
    @login_id nvarchar(50), @loging nvarchar(50), @fecing datetime, @sistema nvarchar(10) AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM conComprobantes WHERE periodo = YEAR(@fecha) AND tipo = @tipo AND numero = @numero AND linea = @linea;
    INSERT INTO conComprobantes (periodo, tipo, numero, linea, mes, clasificacion, fecha, glosa, cuenta, debe, haber, glosa_linea, ctacte, item,
        tipo_docto, num_docto, saldo_docto, vencimiento, analisis, uni_negocio, moneda, tasa_cambio, grupo, flujo, sistema, loging, fecing, logmod, fecmod)
    VALUES (YEAR(@fecha), @tipo, @numero, @linea, MONTH(@fecha), @clasificacion, @fecha, @glosa, @cuenta, @debe, @haber, @glosa_linea, @ctacte, @item,
        @tipo_docto, @num_docto, @debe - @haber, @vencimiento, @analisis, @uni_negocio, @moneda, @tasa_cambio, @grupo, @flujo, @sistema, @loging,
        @fecing, @login_id, GETDATE());
END
GO
CREATE PROCEDURE sp_conPlantillaComprobante @tipo int, @numcot nvarchar(20) AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @periodo int;
    SELECT @periodo = MAX(periodo) FROM conComprobantes WHERE tipo = @tipo AND CONVERT(nvarchar(20), numero) = @numcot;
    SELECT c.periodo, c.tipo, ISNULL(t.descripcion, '') AS nomtipo, c.numero, c.fecha, c.glosa, c.linea, c.cuenta,
           ISNULL(p.descripcion, '') AS nomcuenta, c.debe, c.haber, c.glosa_linea, c.ctacte, ISNULL(cc.nomcte, '') AS nomcte,
           c.tipo_docto, c.num_docto, c.vencimiento, c.uni_negocio, c.sistema
    FROM conComprobantes c LEFT JOIN conTipoComprobante t ON t.codigo = c.tipo
         LEFT JOIN conPlanCuentas p ON p.cuenta = c.cuenta AND p.periodo = c.periodo LEFT JOIN conCtacte cc ON cc.rutcte = c.ctacte
    WHERE c.tipo = @tipo AND CONVERT(nvarchar(20), c.numero) = @numcot AND c.periodo = @periodo
    ORDER BY c.linea;
END
GO

-- Leases: properties
CREATE PROCEDURE sp_arrBienes_sel @id int, @idTipoBien int = 0, @idRegion int = 0, @idComuna int = 0, @idVendedor int = 0,
    @idUniNeg int = 0, @idSucursal int = 0 AS
BEGIN
    SET NOCOUNT ON;
    SELECT b.id, b.descripcion, b.idTipoBien, ISNULL(t.descripcion, '') AS descripcionTipoBien, b.contribuciones, b.fecContribuciones,
           b.montoContribuciones, b.tipoDepreciacion, b.vidaUtil, b.valorBien, b.vidaUtilAcelerada, b.valorBienAcelerada, b.direccion,
           b.idComuna, ISNULL(c.descripcion, '') AS comuna, b.idRegion, ISNULL(r.descripcion, '') AS region, b.rutPropietario,
           b.nombrePropietario, b.valorArriendo, b.monedaArriendo, b.rol, b.estado, b.loging, b.fecing, b.logmod, b.fecmod, b.idSucursal,
           b.IdUnidadNegocio, b.idVendedor, b.Comentario, b.metrosCuadrados, b.[Baños], b.Estacionamientos, b.cantidadHabitaciones
    FROM acfBienes b LEFT JOIN acfTipoBien t ON t.id = b.idTipoBien LEFT JOIN Comuna c ON c.idComuna = b.idComuna
         LEFT JOIN Region r ON r.idRegion = b.idRegion
    WHERE (ISNULL(@id, 0) = 0 OR b.id = @id) AND (ISNULL(@idTipoBien, 0) = 0 OR b.idTipoBien = @idTipoBien)
      AND (ISNULL(@idRegion, 0) = 0 OR b.idRegion = @idRegion) AND (ISNULL(@idComuna, 0) = 0 OR b.idComuna = @idComuna)
      AND (ISNULL(@idVendedor, 0) = 0 OR b.idVendedor = @idVendedor) AND (ISNULL(@idUniNeg, 0) = 0 OR b.IdUnidadNegocio = @idUniNeg)
      AND (ISNULL(@idSucursal, 0) = 0 OR b.idSucursal = @idSucursal)
    ORDER BY b.id;
END
GO
CREATE PROCEDURE sp_arrbienes_ins_upd @nuevo int, @id int, @descripcion nvarchar(150), @idTipoBien int, @contribuciones int,
    @fecContribuciones datetime, @montoContribuciones decimal(18,2), @tipoDepreciacion int, @vidaUtil int, @valorBien decimal(18,2),
    @vidaUtilAcelerada int, @valorBienAcelerada decimal(18,2), @direccion nvarchar(150), @idComuna int, @idRegion int, @rutPropietario int,
    @nombrePropietario nvarchar(100), @valorArriendo money, @monedaArriendo int, @comision decimal(18,2), @rol nvarchar(30),
    @loging nvarchar(50), @fecing datetime, @logmod nvarchar(50), @fecmod datetime, @idSucursal int, @idUnidadNegocio int, @idVendedor int,
    @comentario nvarchar(255), @metrosCuadrados decimal(18,2), @cantidadHabitaciones int, @banos int, @estacionamientos int AS
BEGIN
    SET NOCOUNT ON;
    IF @nuevo = 1 AND ISNULL(@id, 0) = 0 SET @id = (SELECT ISNULL(MAX(id), 0) + 1 FROM acfBienes);
    IF NOT EXISTS (SELECT 1 FROM acfBienes WHERE id = @id)
        INSERT INTO acfBienes (id, descripcion, idTipoBien, contribuciones, fecContribuciones, montoContribuciones, tipoDepreciacion, vidaUtil,
            valorBien, vidaUtilAcelerada, valorBienAcelerada, direccion, idComuna, idRegion, rutPropietario, nombrePropietario, valorArriendo,
            monedaArriendo, comision, rol, estado, loging, fecing, logmod, fecmod, idSucursal, IdUnidadNegocio, idVendedor, Comentario,
            metrosCuadrados, cantidadHabitaciones, [Baños], Estacionamientos)
        VALUES (@id, @descripcion, @idTipoBien, @contribuciones, @fecContribuciones, @montoContribuciones, @tipoDepreciacion, @vidaUtil,
            @valorBien, @vidaUtilAcelerada, @valorBienAcelerada, @direccion, @idComuna, @idRegion, @rutPropietario, @nombrePropietario,
            @valorArriendo, @monedaArriendo, @comision, @rol, 0, @loging, @fecing, @logmod, @fecmod, @idSucursal, @idUnidadNegocio, @idVendedor,
            @comentario, @metrosCuadrados, @cantidadHabitaciones, @banos, @estacionamientos);
    ELSE
        UPDATE acfBienes SET descripcion = @descripcion, idTipoBien = @idTipoBien, contribuciones = @contribuciones,
            fecContribuciones = @fecContribuciones, montoContribuciones = @montoContribuciones, tipoDepreciacion = @tipoDepreciacion,
            vidaUtil = @vidaUtil, valorBien = @valorBien, vidaUtilAcelerada = @vidaUtilAcelerada, valorBienAcelerada = @valorBienAcelerada,
            direccion = @direccion, idComuna = @idComuna, idRegion = @idRegion, rutPropietario = @rutPropietario,
            nombrePropietario = @nombrePropietario, valorArriendo = @valorArriendo, monedaArriendo = @monedaArriendo, comision = @comision,
            rol = @rol, logmod = @logmod, fecmod = @fecmod, idSucursal = @idSucursal, IdUnidadNegocio = @idUnidadNegocio,
            idVendedor = @idVendedor, Comentario = @comentario, metrosCuadrados = @metrosCuadrados,
            cantidadHabitaciones = @cantidadHabitaciones, [Baños] = @banos, Estacionamientos = @estacionamientos
        WHERE id = @id;
END
GO
CREATE PROCEDURE sp_arrBienes_del @id int AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM acfBienes WHERE id = @id;
END
GO

-- Leases: contracts
CREATE PROCEDURE sp_arrContratos_sel @numContrato int = 0, @rutArrendatario nvarchar(20) = '0', @desde datetime = NULL, @hasta datetime = NULL,
    @moneda int = 0, @uniNeg int = 0, @diaVencimiento int = 0, @sucursal int = 0, @estado int = -1, @numeroPropiedad int = 0 AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.numeroContrato, c.descripcion, c.rutArrendatario, c.nombreArrendatario, c.rutCodeudor, c.nombreCodeudor, c.fechaContrato,
           c.fechaInicioArriendo, c.valorGarantia, c.monedaGarantia, c.activo, c.totalCanon, c.fechaVencimiento, c.idUniNeg, c.montoArriendo,
           c.monedaArriendo, c.paridad, c.montoArriendo * ISNULL(c.paridad, 1) AS total, ISNULL(m.nommon, '') AS nommon, c.loging, c.feching,
           c.logmod, c.fechmod, c.idsucursal
    FROM arrContratos c LEFT JOIN conMonedas m ON m.codmon = c.monedaArriendo
    WHERE (ISNULL(@numContrato, 0) = 0 OR c.numeroContrato = @numContrato)
      AND (ISNULL(@rutArrendatario, '') IN ('', '0') OR c.rutArrendatario LIKE @rutArrendatario + '%')
      AND (@desde IS NULL OR c.fechaContrato IS NULL OR DATEDIFF(day, @desde, c.fechaContrato) >= 0)
      AND (@hasta IS NULL OR c.fechaContrato IS NULL OR DATEDIFF(day, c.fechaContrato, @hasta) >= 0)
      AND (ISNULL(@moneda, 0) = 0 OR c.monedaArriendo = @moneda) AND (ISNULL(@uniNeg, 0) = 0 OR c.idUniNeg = @uniNeg)
      AND (ISNULL(@diaVencimiento, 0) = 0 OR c.fechaVencimiento = @diaVencimiento) AND (ISNULL(@sucursal, 0) = 0 OR c.idsucursal = @sucursal)
      AND (ISNULL(@estado, -1) = -1 OR c.activo = @estado)
      AND (ISNULL(@numeroPropiedad, 0) = 0 OR EXISTS (SELECT 1 FROM arrContratosRef r WHERE r.numeroContrato = c.numeroContrato AND r.idbien = @numeroPropiedad))
    ORDER BY c.numeroContrato DESC;
END
GO
CREATE PROCEDURE sp_arrContratos_ins_upd @nuevo int, @numContrato int, @descripcion nvarchar(150), @rutArrendatario nvarchar(12),
    @nombreArrendatario nvarchar(100), @rutCodeudor nvarchar(12), @nombreCodeudor nvarchar(100), @fechaContrato datetime,
    @fechaInicioArriendo datetime, @valorGarantia money, @monedaGarantia int, @activo int, @totalCanon money, @fechaVencimiento int,
    @idUniNeg int, @montoArriendo money, @monedaArriendo int, @paridad decimal(18,4), @loging nvarchar(50), @feching datetime,
    @logmod nvarchar(50), @fechmod datetime, @idsucursal int AS
BEGIN
    SET NOCOUNT ON;
    IF @nuevo = 1 AND ISNULL(@numContrato, 0) = 0 SET @numContrato = (SELECT ISNULL(MAX(numeroContrato), 0) + 1 FROM arrContratos);
    IF NOT EXISTS (SELECT 1 FROM arrContratos WHERE numeroContrato = @numContrato)
        INSERT INTO arrContratos (numeroContrato, descripcion, rutArrendatario, nombreArrendatario, rutCodeudor, nombreCodeudor, fechaContrato,
            fechaInicioArriendo, valorGarantia, monedaGarantia, activo, totalCanon, fechaVencimiento, idUniNeg, montoArriendo, monedaArriendo,
            paridad, loging, feching, logmod, fechmod, idsucursal)
        VALUES (@numContrato, @descripcion, @rutArrendatario, @nombreArrendatario, @rutCodeudor, @nombreCodeudor, @fechaContrato,
            @fechaInicioArriendo, @valorGarantia, @monedaGarantia, @activo, @totalCanon, @fechaVencimiento, @idUniNeg, @montoArriendo,
            @monedaArriendo, @paridad, @loging, @feching, @logmod, @fechmod, @idsucursal);
    ELSE
        UPDATE arrContratos SET descripcion = @descripcion, rutArrendatario = @rutArrendatario, nombreArrendatario = @nombreArrendatario,
            rutCodeudor = @rutCodeudor, nombreCodeudor = @nombreCodeudor, fechaContrato = @fechaContrato,
            fechaInicioArriendo = @fechaInicioArriendo, valorGarantia = @valorGarantia, monedaGarantia = @monedaGarantia, activo = @activo,
            totalCanon = @totalCanon, fechaVencimiento = @fechaVencimiento, idUniNeg = @idUniNeg, montoArriendo = @montoArriendo,
            monedaArriendo = @monedaArriendo, paridad = @paridad, logmod = @logmod, fechmod = @fechmod, idsucursal = @idsucursal
        WHERE numeroContrato = @numContrato;
END
GO
CREATE PROCEDURE sp_arrContratoRef_ins_upd @nuevo int, @numContrato int, @idLinea int, @idBien int, @valorArriendo money,
    @monedaArriendo int, @paridad decimal(18,4), @montoTotal money AS
BEGIN
    SET NOCOUNT ON;
    IF ISNULL(@idLinea, 0) = 0 SET @idLinea = (SELECT ISNULL(MAX(idLinea), 0) + 1 FROM arrContratosRef WHERE numeroContrato = @numContrato);
    IF EXISTS (SELECT 1 FROM arrContratosRef WHERE numeroContrato = @numContrato AND idLinea = @idLinea)
        UPDATE arrContratosRef SET idbien = @idBien, valorArriendo = @valorArriendo, monedaArriendo = @monedaArriendo, paridad = @paridad,
            montoTotal = @montoTotal
        WHERE numeroContrato = @numContrato AND idLinea = @idLinea;
    ELSE
        INSERT INTO arrContratosRef (numeroContrato, idLinea, idbien, valorArriendo, monedaArriendo, paridad, montoTotal)
        VALUES (@numContrato, @idLinea, @idBien, @valorArriendo, @monedaArriendo, @paridad, @montoTotal);
END
GO

-- Leases: monthly debt and its voucher lines (columns in DgvComprobantes order)
CREATE PROCEDURE sp_arrGeneraDeuda_mov @periodo int, @mes int, @fecha datetime, @numContrato int, @totalCanon money, @concepto nvarchar(100),
    @idConcepto int, @paridad decimal(18,4) AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @idBien int;
    IF EXISTS (SELECT 1 FROM arrMovimientos WHERE numeroContrato = @numContrato AND periodo = @periodo AND mes = @mes AND tipoConcepto = @idConcepto)
        RETURN;
    SELECT @idBien = MIN(idbien) FROM arrContratosRef WHERE numeroContrato = @numContrato;
    INSERT INTO arrMovimientos (numeroContrato, periodo, mes, fecha, idBien, concepto, tipoConcepto, valor, paridad, numComprobante, tipoComprobante, fecing)
    VALUES (@numContrato, @periodo, @mes, @fecha, @idBien, @concepto, @idConcepto,
        @totalCanon * CASE WHEN ISNULL(@paridad, 0) = 0 THEN 1 ELSE @paridad END, @paridad, 0, 0, GETDATE());
END
GO
CREATE PROCEDURE sp_arrContabilizacion @fecha datetime, @periodo int, @mes int, @tipo int, @login nvarchar(50), @numContrato int AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @porCobrar nvarchar(20), @percibido nvarchar(20);
    SELECT @porCobrar = CONVERT(nvarchar(20), cuentaArrPorCobrar) FROM cobParametros;
    SELECT @percibido = CONVERT(nvarchar(20), cuentaArrPercibido) FROM cobParametros;
    SELECT @periodo AS periodo, @tipo AS tipoComprobante, 0 AS linea, @mes AS mes, 1 AS clasificacion, @fecha AS fecha,
           'ARRIENDOS POR COBRAR' AS glosa, @porCobrar AS cuenta, m.valor AS debe, CONVERT(money, 0) AS haber, m.concepto AS glosa_linea,
           c.rutArrendatario AS ctacte, 0 AS item, 0 AS tipo_docto, m.numDoc AS num_docto, m.valor AS saldo_docto, m.fecha AS vencimiento,
           0 AS analisis, c.idUniNeg AS uni_negocio, 0 AS moneda, 1 AS tasa_cambio, 0 AS grupo, 0 AS flujo, 'FIN' AS sistema,
           @login AS loging, GETDATE() AS fecing, @login AS logmod, GETDATE() AS fecmod, m.fecha AS fecha_emision
    FROM arrMovimientos m INNER JOIN arrContratos c ON c.numeroContrato = m.numeroContrato
    WHERE m.numeroContrato = @numContrato AND m.periodo = @periodo AND m.mes = @mes AND m.numComprobante = 0
    UNION ALL
    SELECT @periodo, @tipo, 0, @mes, 1, @fecha, 'ARRIENDOS POR COBRAR', @percibido, CONVERT(money, 0), m.valor, m.concepto,
           c.rutArrendatario, 0, 0, m.numDoc, m.valor, m.fecha, 0, c.idUniNeg, 0, 1, 0, 0, 'FIN', @login, GETDATE(), @login, GETDATE(), m.fecha
    FROM arrMovimientos m INNER JOIN arrContratos c ON c.numeroContrato = m.numeroContrato
    WHERE m.numeroContrato = @numContrato AND m.periodo = @periodo AND m.mes = @mes AND m.numComprobante = 0
    ORDER BY num_docto, haber;
END
GO
CREATE PROCEDURE SP_ComprobanteArriendo @rutConsultado nvarchar(20), @fechaConsultado datetime, @numContratoConsultado int AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.numeroContrato, c.descripcion, c.rutArrendatario, c.nombreArrendatario, c.rutCodeudor, c.nombreCodeudor, m.numDoc, m.periodo,
           m.mes, m.fecha, m.concepto, m.valor, m.paridad, m.numComprobante, ISNULL(b.descripcion, '') AS bien, ISNULL(b.direccion, '') AS direccion,
           ISNULL(b.rol, '') AS rol, ISNULL(mo.nommon, '') AS nommon
    FROM arrMovimientos m INNER JOIN arrContratos c ON c.numeroContrato = m.numeroContrato
         LEFT JOIN acfBienes b ON b.id = m.idBien LEFT JOIN conMonedas mo ON mo.codmon = c.monedaArriendo
    WHERE (ISNULL(@rutConsultado, '') IN ('', '0') OR c.rutArrendatario = @rutConsultado)
      AND (ISNULL(@numContratoConsultado, 0) = 0 OR c.numeroContrato = @numContratoConsultado)
      AND YEAR(m.fecha) = YEAR(@fechaConsultado) AND MONTH(m.fecha) = MONTH(@fechaConsultado)
    ORDER BY c.numeroContrato, m.numDoc;
END
GO

-- Collections: advances, documents, payments, deposits, centralization
CREATE PROCEDURE sp_cobAnticiposIns @id_anticipo int, @rut int, @monto decimal(18,2), @fechamov datetime, @fechapago datetime,
    @vencimiento datetime, @tipo int, @codpag int, @numero bigint, @comentario nvarchar(255), @tipodocto int, @numdocto bigint,
    @login nvarchar(50) AS
BEGIN
    SET NOCOUNT ON;
    IF ISNULL(@id_anticipo, 0) > 0 AND EXISTS (SELECT 1 FROM cobAnticipos WHERE id_anticipo = @id_anticipo)
    BEGIN
        UPDATE cobAnticipos SET rut = @rut, saldo = saldo + @monto - monto, monto = @monto, fechamov = @fechamov, fechapago = @fechapago,
            vencimiento = @vencimiento, tipo = @tipo, codpag = @codpag, numero = @numero, comentario = @comentario, tipodocto = @tipodocto,
            numDocto = @numdocto, logmod = @login, fecmod = GETDATE()
        WHERE id_anticipo = @id_anticipo;
        SELECT @id_anticipo AS id_anticipo;
        RETURN;
    END
    INSERT INTO cobAnticipos (rut, monto, saldo, fechamov, fechapago, vencimiento, tipo, codpag, numero, comentario, tipodocto, numDocto,
        loging, fecing, logmod, fecmod)
    VALUES (@rut, @monto, @monto, @fechamov, @fechapago, @vencimiento, @tipo, @codpag, @numero, @comentario, @tipodocto, @numdocto,
        @login, GETDATE(), @login, GETDATE());
    SELECT CAST(SCOPE_IDENTITY() AS int) AS id_anticipo;
END
GO
CREATE PROCEDURE sp_cobAnticiposDel @id_anticipo int AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM cobAnticipos WHERE id_anticipo = @id_anticipo;
END
GO
CREATE PROCEDURE sp_cobAnticiposSel @rut int AS
BEGIN
    SET NOCOUNT ON;
    SELECT id_anticipo, saldo AS monto, fechamov, centralizado, rut, tipo FROM cobAnticipos WHERE rut = @rut AND saldo > 0 ORDER BY fechamov;
END
GO
CREATE PROCEDURE sp_cobFacturasIns @rut int, @dv nvarchar(2), @numero bigint, @tipo int, @fechaemi datetime, @fecharec datetime,
    @fechaven datetime, @monto decimal(18,2) AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM cobDocumentos WHERE rut = @rut AND tipo = @tipo AND numero = @numero)
        UPDATE cobDocumentos SET dv = @dv, fechaemi = @fechaemi, fecharec = @fecharec, fechaven = @fechaven, debe = @monto, saldo = @monto - haber
        WHERE rut = @rut AND tipo = @tipo AND numero = @numero;
    ELSE
        INSERT INTO cobDocumentos (rut, tipo, numero, dv, fechaemi, fecharec, fechaven, debe, haber, saldo)
        VALUES (@rut, @tipo, @numero, @dv, @fechaemi, @fecharec, @fechaven, @monto, 0, @monto);
END
GO
CREATE PROCEDURE sp_cobDocumentosDel @rut int, @dv nvarchar(2), @numero bigint, @tipo int AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM cobDocumentos WHERE rut = @rut AND tipo = @tipo AND numero = @numero;
END
GO
CREATE PROCEDURE sp_cobPagoDocumentosIns @id int, @ndcto bigint, @fpago int, @monto decimal(18,2), @serie nvarchar(20), @fecha datetime,
    @rut int, @dv nvarchar(2), @tippag int, @banco int, @tipondcto int, @fechamov datetime, @totpag decimal(18,2), @bancodep int,
    @numerodep nvarchar(30), @fechadep datetime, @cdeposito nvarchar(1), @foliodep int, @vencimiento datetime, @glosa nvarchar(255),
    @idanticipo int, @saldopago decimal(18,2), @conceptocobranza int, @importadorCartola int, @idPago int AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @anterior decimal(18,2);
    SET @anterior = 0;
    IF ISNULL(@id, 0) > 0 AND EXISTS (SELECT 1 FROM cobPagoDocumentos WHERE id = @id)
    BEGIN
        SELECT @anterior = monto FROM cobPagoDocumentos WHERE id = @id;
        UPDATE cobPagoDocumentos SET idPago = @idPago, ndcto = @ndcto, tipondcto = @tipondcto, fpago = @fpago, monto = @monto,
            saldopago = @saldopago, serie = @serie, banco = @banco, fecha = @fecha, fechamov = @fechamov, fechapago = @fecha, rut = @rut,
            dv = @dv, tippag = @tippag, totpag = @totpag, vencimiento = @vencimiento, glosa = @glosa, idanticipo = @idanticipo,
            conceptocobranza = @conceptocobranza, importacionCartola = @importadorCartola
        WHERE id = @id;
    END
    ELSE
        INSERT INTO cobPagoDocumentos (idPago, ndcto, tipondcto, fpago, monto, saldopago, serie, banco, fecha, fechamov, fechapago, rut, dv,
            tippag, totpag, vencimiento, glosa, idanticipo, conceptocobranza, importacionCartola, bancodep, numerodep, fechadep, cdeposito,
            depositado, foliodep)
        VALUES (@idPago, @ndcto, @tipondcto, @fpago, @monto, @saldopago, @serie, @banco, @fecha, @fechamov, @fecha, @rut, @dv,
            @tippag, @totpag, @vencimiento, @glosa, ISNULL(@idanticipo, 0), ISNULL(@conceptocobranza, 0), ISNULL(@importadorCartola, 0),
            ISNULL(@bancodep, 0), @numerodep, @fechadep, CASE WHEN @cdeposito = 's' THEN 's' ELSE 'n' END,
            CASE WHEN @cdeposito = 's' THEN 's' ELSE 'n' END, ISNULL(@foliodep, 0));
    UPDATE cobDocumentos SET haber = haber - @anterior + @monto, saldo = saldo + @anterior - @monto
    WHERE rut = @rut AND tipo = @tipondcto AND numero = @ndcto;
END
GO
CREATE PROCEDURE sp_cobPagoDocumentosDel @id numeric(18,0), @banco int, @serie varchar(20), @rut numeric(18,0), @fecmovimientos datetime AS
BEGIN
    SET NOCOUNT ON;
    UPDATE cobDocumentos
    SET haber = haber - (SELECT SUM(p.monto) FROM cobPagoDocumentos p WHERE p.rut = cobDocumentos.rut AND p.tipondcto = cobDocumentos.tipo
            AND p.ndcto = cobDocumentos.numero AND ((@id > 0 AND p.id = @id) OR (@id = 0 AND p.banco = @banco AND p.serie = @serie
            AND p.rut = @rut AND DATEDIFF(day, p.fechamov, @fecmovimientos) = 0))),
        saldo = saldo + (SELECT SUM(p.monto) FROM cobPagoDocumentos p WHERE p.rut = cobDocumentos.rut AND p.tipondcto = cobDocumentos.tipo
            AND p.ndcto = cobDocumentos.numero AND ((@id > 0 AND p.id = @id) OR (@id = 0 AND p.banco = @banco AND p.serie = @serie
            AND p.rut = @rut AND DATEDIFF(day, p.fechamov, @fecmovimientos) = 0)))
    WHERE EXISTS (SELECT 1 FROM cobPagoDocumentos p WHERE p.rut = cobDocumentos.rut AND p.tipondcto = cobDocumentos.tipo
            AND p.ndcto = cobDocumentos.numero AND ((@id > 0 AND p.id = @id) OR (@id = 0 AND p.banco = @banco AND p.serie = @serie
            AND p.rut = @rut AND DATEDIFF(day, p.fechamov, @fecmovimientos) = 0)));
    UPDATE cobAnticipos
    SET saldo = saldo + (SELECT SUM(p.monto) FROM cobPagoDocumentos p WHERE p.idanticipo = cobAnticipos.id_anticipo AND p.tippag IN (3, 4)
            AND ((@id > 0 AND p.id = @id) OR (@id = 0 AND p.banco = @banco AND p.serie = @serie AND p.rut = @rut
            AND DATEDIFF(day, p.fechamov, @fecmovimientos) = 0)))
    WHERE EXISTS (SELECT 1 FROM cobPagoDocumentos p WHERE p.idanticipo = cobAnticipos.id_anticipo AND p.tippag IN (3, 4)
            AND ((@id > 0 AND p.id = @id) OR (@id = 0 AND p.banco = @banco AND p.serie = @serie AND p.rut = @rut
            AND DATEDIFF(day, p.fechamov, @fecmovimientos) = 0)));
    DELETE FROM cobPagoDocumentos
    WHERE (@id > 0 AND id = @id) OR (@id = 0 AND banco = @banco AND serie = @serie AND rut = @rut AND DATEDIFF(day, fechamov, @fecmovimientos) = 0);
END
GO
CREATE PROCEDURE sp_cobPagoConAnticipo @id_anticipo int, @ndocumento bigint, @rut int, @tipo int, @fechamov datetime AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @saldoAnt decimal(18,2), @saldoDoc decimal(18,2), @aplica decimal(18,2), @tipoAnt int, @idPago int, @dv nvarchar(2);
    SELECT @saldoAnt = saldo FROM cobAnticipos WHERE id_anticipo = @id_anticipo;
    SELECT @tipoAnt = tipo FROM cobAnticipos WHERE id_anticipo = @id_anticipo;
    SELECT @saldoDoc = saldo FROM cobDocumentos WHERE rut = @rut AND tipo = @tipo AND numero = @ndocumento;
    SELECT @dv = dv FROM cobDocumentos WHERE rut = @rut AND tipo = @tipo AND numero = @ndocumento;
    SET @aplica = CASE WHEN ISNULL(@saldoAnt, 0) < ISNULL(@saldoDoc, 0) THEN ISNULL(@saldoAnt, 0) ELSE ISNULL(@saldoDoc, 0) END;
    IF @aplica > 0
    BEGIN
        SET @idPago = (SELECT ISNULL(MAX(idPago), 0) + 1 FROM cobPagoDocumentos);
        INSERT INTO cobPagoDocumentos (idPago, ndcto, tipondcto, fpago, monto, serie, banco, fecha, fechamov, fechapago, rut, dv, tippag, totpag,
            idanticipo, glosa)
        VALUES (@idPago, @ndocumento, @tipo, 0, @aplica, '0', 0, @fechamov, @fechamov, @fechamov, @rut, @dv,
            CASE WHEN @tipoAnt = 2 THEN 4 ELSE 3 END, @aplica, @id_anticipo, CASE WHEN @tipoAnt = 2 THEN 'PAGO CON EXCEDENTE' ELSE 'PAGO CON ANTICIPO' END);
        UPDATE cobDocumentos SET haber = haber + @aplica, saldo = saldo - @aplica WHERE rut = @rut AND tipo = @tipo AND numero = @ndocumento;
        UPDATE cobAnticipos SET saldo = saldo - @aplica WHERE id_anticipo = @id_anticipo;
    END
    SELECT ISNULL(@aplica, 0) AS debe, ISNULL((SELECT saldo FROM cobAnticipos WHERE id_anticipo = @id_anticipo), 0) AS saldo;
END
GO
CREATE PROCEDURE sp_cobPagoConExcedentes @ndocumento bigint, @rut int, @dv nvarchar(2), @tipo int, @id_excedente int, @fechamov datetime AS
BEGIN
    SET NOCOUNT ON;
    EXEC sp_cobPagoConAnticipo @id_excedente, @ndocumento, @rut, @tipo, @fechamov;
END
GO
CREATE PROCEDURE sp_cobBuscaDeposito @foliodep int = 0 AS
BEGIN
    SET NOCOUNT ON;
    IF @foliodep > 0 AND EXISTS (SELECT 1 FROM cobPagoDocumentos WHERE foliodep = @foliodep)
        SELECT MAX(numerodep) AS numerodep, MAX(bancodep) AS bancodep, MAX(fechadep) AS fechadep FROM cobPagoDocumentos WHERE foliodep = @foliodep;
    ELSE
        SELECT MAX(numerodep) AS numerodep, MAX(bancodep) AS bancodep, MAX(fechadep) AS fechadep FROM cobAnticipos
        WHERE foliodep = @foliodep AND @foliodep > 0 HAVING COUNT(*) > 0;
END
GO
CREATE PROCEDURE sp_cobDoctosDeposito @numerodep nvarchar(30), @bancodep int, @fechadep datetime AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM cobPagoDocumentos WHERE numerodep = @numerodep AND bancodep = @bancodep AND DATEDIFF(day, fechadep, @fechadep) = 0)
         + (SELECT COUNT(*) FROM cobAnticipos WHERE numerodep = @numerodep AND bancodep = @bancodep AND DATEDIFF(day, fechadep, @fechadep) = 0) AS cantidad;
END
GO
CREATE PROCEDURE sp_cobCentralizacionPagosMarca @fechaini datetime, @fechafin datetime, @tipo int, @ncompro int, @fcompro datetime, @tcompro int AS
BEGIN
    SET NOCOUNT ON;
    IF @tipo = 0
        UPDATE cobPagoDocumentos SET c = 's', comprocontable = @ncompro, tipocontable = @tcompro, fechacontable = @fcompro
        WHERE DATEDIFF(day, @fechaini, fechamov) >= 0 AND DATEDIFF(day, fechamov, @fechafin) >= 0 AND c = 'n' AND tippag NOT IN (3, 4);
    ELSE
        UPDATE cobAnticipos SET centralizado = 's', comprocontable = @ncompro, tipocontable = @tcompro, fechacontable = @fcompro
        WHERE DATEDIFF(day, @fechaini, fechamov) >= 0 AND DATEDIFF(day, fechamov, @fechafin) >= 0 AND centralizado = 'n' AND tipo = 1;
END
GO
CREATE PROCEDURE sp_cobDescentralizacion @tcompro int, @ncompro int, @periodo int AS
BEGIN
    SET NOCOUNT ON;
    UPDATE cobPagoDocumentos SET c = 'n', comprocontable = 0, tipocontable = 0, fechacontable = NULL
    WHERE tipocontable = @tcompro AND comprocontable = @ncompro AND (fechacontable IS NULL OR YEAR(fechacontable) = @periodo);
    UPDATE cobPagoDocumentos SET cexcedente = 'n', comprocontable2 = 0, tipocontable2 = 0, fechacontable2 = NULL
    WHERE tipocontable2 = @tcompro AND comprocontable2 = @ncompro AND (fechacontable2 IS NULL OR YEAR(fechacontable2) = @periodo);
    UPDATE cobPagoDocumentos SET cdeposito = 'n', comprocontable3 = 0, tipocontable3 = 0, fechacontable3 = NULL
    WHERE tipocontable3 = @tcompro AND comprocontable3 = @ncompro AND (fechacontable3 IS NULL OR YEAR(fechacontable3) = @periodo);
    UPDATE cobAnticipos SET centralizado = 'n', comprocontable = 0, tipocontable = 0, fechacontable = NULL
    WHERE tipocontable = @tcompro AND comprocontable = @ncompro AND (fechacontable IS NULL OR YEAR(fechacontable) = @periodo);
    UPDATE cobAnticipos SET cdeposito = 'n', comprocontable3 = 0, tipocontable3 = 0, fechacontable3 = NULL
    WHERE tipocontable3 = @tcompro AND comprocontable3 = @ncompro AND (fechacontable3 IS NULL OR YEAR(fechacontable3) = @periodo);
    DELETE FROM conComprobantes WHERE tipo = @tcompro AND numero = @ncompro AND periodo = @periodo;
END
GO

-- Collections: listings
CREATE PROCEDURE sp_cobDocumentosGestiones_Variable @rutIni int, @rutFin int, @codcob int, @estado int = 1, @hoy datetime = NULL,
    @grupo1 int = 0, @grupo2 int = 0, @grupo3 int = 0, @codven int = 0, @tipodoc int = 0, @codpag int = 0, @cuenta nvarchar(20) = '0',
    @nomina int = 0, @numdoc bigint = 0, @rango int = 0, @fechaIni datetime = NULL, @fechaFin datetime = NULL AS
BEGIN
    SET NOCOUNT ON;
    SET @hoy = ISNULL(@hoy, GETDATE());
    SELECT d.rut, CONVERT(nvarchar(12), d.rut) + '-' + ISNULL(d.dv, '') AS rut_dv, ISNULL(c.nomcte, '') AS nomcte, d.tipo,
           (SELECT MAX(v.alias_doc) FROM venDocumentos v WHERE v.codsii = d.tipo) AS alias_doc, d.numero, d.fechaemi, d.fechaven,
           d.debe, d.haber, d.saldo, d.dv AS digver, c.cobrador AS codcob
    FROM cobDocumentos d LEFT JOIN conCtacte c ON c.rutcte = d.rut
    WHERE d.rut BETWEEN @rutIni AND @rutFin AND d.saldo <> 0
      AND (ISNULL(@codcob, 0) = 0 OR c.cobrador = @codcob)
      AND (ISNULL(@estado, 1) NOT IN (2, 3) OR (@estado = 2 AND DATEDIFF(day, @hoy, d.fechaven) >= 0)
           OR (@estado = 3 AND DATEDIFF(day, d.fechaven, @hoy) > 0))
      AND (ISNULL(@grupo1, 0) = 0 OR c.grupo1 = @grupo1) AND (ISNULL(@grupo2, 0) = 0 OR c.grupo2 = @grupo2)
      AND (ISNULL(@grupo3, 0) = 0 OR c.grupo3 = @grupo3) AND (ISNULL(@codven, 0) = 0 OR c.codven = @codven)
      AND (ISNULL(@tipodoc, 0) = 0 OR d.tipo = @tipodoc) AND (ISNULL(@codpag, 0) = 0 OR c.codpag = @codpag)
      AND (ISNULL(@cuenta, '') IN ('', '0') OR EXISTS (SELECT 1 FROM venDocumentosSii s WHERE s.codsii = d.tipo AND s.cuentacontable = @cuenta))
      AND (ISNULL(@nomina, 0) = 0 OR d.nomina = @nomina) AND (ISNULL(@numdoc, 0) = 0 OR d.numero = @numdoc)
      AND (ISNULL(@rango, 0) = 0 OR (DATEDIFF(day, @fechaIni, d.fechaemi) >= 0 AND DATEDIFF(day, d.fechaemi, @fechaFin) >= 0))
    ORDER BY d.rut, d.fechaven, d.numero;
END
GO
CREATE PROCEDURE sp_cobDocumentosGestiones @rutIni int, @rutFin int, @codcob int, @estado int = 1, @hoy datetime = NULL,
    @grupo1 int = 0, @grupo2 int = 0, @grupo3 int = 0, @codven int = 0, @tipodoc int = 0, @codpag int = 0, @cuenta nvarchar(20) = '0',
    @numdoc bigint = 0, @rango int = 0, @fechaIni datetime = NULL, @fechaFin datetime = NULL, @nomina int = 0 AS
BEGIN
    SET NOCOUNT ON;
    EXEC sp_cobDocumentosGestiones_Variable @rutIni, @rutFin, @codcob, @estado, @hoy, @grupo1, @grupo2, @grupo3, @codven, @tipodoc, @codpag,
        @cuenta, @nomina, @numdoc, @rango, @fechaIni, @fechaFin;
END
GO
CREATE PROCEDURE sp_finListadoGestiones @FecIni datetime, @FecFin datetime, @cobrador int, @Estado int, @cliente int AS
BEGIN
    SET NOCOUNT ON;
    SELECT g.id, g.rut, ISNULL(c.digcte, '') AS digver, ISNULL(c.nomcte, '') AS nomcte,
           (SELECT MAX(v.alias_doc) FROM venDocumentos v WHERE v.codsii = g.tipo) AS alias_doc, g.numero, ISNULL(t.descripcion, '') AS descripcion,
           g.fechages, g.glosa, ISNULL(cm.descripcion, '') AS compromiso, g.fechacom, ISNULL(cb.nomcob, '') AS nomcob, g.cobrador AS codcobrador,
           g.tipo AS tipodoc, g.estado
    FROM cobGestion g LEFT JOIN conCtacte c ON c.rutcte = g.rut LEFT JOIN cobTipoGestion t ON t.codigo = g.tipogestion
         LEFT JOIN cobCompromisos cm ON cm.codCompromiso = CONVERT(nvarchar(10), g.cheque) LEFT JOIN cobCobradores cb ON cb.codcob = g.cobrador
    WHERE DATEDIFF(day, @FecIni, g.fechages) >= 0 AND DATEDIFF(day, g.fechages, @FecFin) >= 0
      AND (ISNULL(@cobrador, 0) = 0 OR g.cobrador = @cobrador) AND (ISNULL(@Estado, 9) = 9 OR g.estado = @Estado)
      AND (ISNULL(@cliente, 0) = 0 OR g.rut = @cliente)
    ORDER BY g.fechages DESC, g.id;
END
GO
CREATE PROCEDURE sp_finGrillaPagos @rut int, @fechaIni datetime, @fechaFin datetime, @estado int, @tipoAnticipo int, @codsuc int, @codven int,
    @codcob int, @formapago int, @ndoc bigint AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.id, p.idPago, p.rut, CONVERT(nvarchar(12), p.rut) + '-' + ISNULL(p.dv, '') AS rut_dv, ISNULL(c.nomcte, '') AS nombre_cliente, p.ndcto,
           (SELECT MAX(v.alias_doc) FROM venDocumentos v WHERE v.codsii = p.tipondcto) AS tipo_docto, p.tipondcto, d.fechaemi AS fecha_docto,
           p.vencimiento, d.fechaven AS fecven, p.tipocontable AS tc, ISNULL(f.nompag, '') AS forma_pago, p.fpago AS codpago, p.fecha AS fecha_pago,
           '' AS nomsuc, ISNULL(ve.nomven, '') AS nomven, ISNULL(cb.nomcob, '') AS nomcob, p.glosa, p.totpag AS total_pago, p.monto AS monto_pago,
           ISNULL(d.saldo, 0) AS saldo, ISNULL(d.debe, 0) AS totalFact, CASE WHEN p.idanticipo > 0 THEN 'ANTICIPO' ELSE 'PAGO' END AS tipo_anticipo,
           p.conceptocobranza, p.importacionCartola AS ImportacionCartola, p.banco, p.serie AS numero_cheque, p.comprocontable
    FROM cobPagoDocumentos p LEFT JOIN conCtacte c ON c.rutcte = p.rut
         LEFT JOIN cobDocumentos d ON d.rut = p.rut AND d.tipo = p.tipondcto AND d.numero = p.ndcto
         LEFT JOIN venCondicionPago f ON f.codpag = p.fpago LEFT JOIN venVendedores ve ON ve.codven = c.codven
         LEFT JOIN cobCobradores cb ON cb.codcob = c.cobrador
    WHERE (ISNULL(@rut, 0) = 0 OR p.rut = @rut) AND DATEDIFF(day, @fechaIni, p.fecha) >= 0 AND DATEDIFF(day, p.fecha, @fechaFin) >= 0
      AND (ISNULL(@estado, 0) = 0 OR (@estado = 1 AND p.comprocontable = 0) OR (@estado = 2 AND p.comprocontable > 0)
           OR (@estado = 3 AND (p.idcartola > 0 OR p.importacionCartola = 1)))
      AND (ISNULL(@tipoAnticipo, -1) IN (-1, 99999) OR (@tipoAnticipo = 0 AND p.idanticipo = 0) OR (@tipoAnticipo > 0 AND p.idanticipo > 0))
      AND (ISNULL(@codven, 0) = 0 OR c.codven = @codven) AND (ISNULL(@codcob, 0) = 0 OR c.cobrador = @codcob)
      AND (ISNULL(@formapago, 0) <= 0 OR p.fpago = @formapago) AND (ISNULL(@ndoc, 0) = 0 OR p.ndcto = @ndoc)
    ORDER BY p.fecha, p.idPago, p.id;
END
GO
CREATE PROCEDURE sp_finGrillaAnticipos @rut int, @fechaIni datetime, @fechaFin datetime, @estado int, @tipoAnticipo int, @codsuc int,
    @codven int, @codcob int, @formapago int, @nref bigint AS
BEGIN
    SET NOCOUNT ON;
    SELECT a.id_anticipo AS id, a.rut, CONVERT(nvarchar(12), a.rut) + '-' + ISNULL(c.digcte, '') AS rut_dv, ISNULL(c.nomcte, '') AS nombre_cliente,
           a.tipo, CASE a.tipo WHEN 2 THEN 'EXCEDENTE' ELSE 'ANTICIPO' END AS tipo_anticipo, a.fechamov AS fecha, a.vencimiento,
           ISNULL(f.nompag, '') AS forma_pago, a.codpag AS codpago, a.numero, a.tipocontable AS tc, ISNULL(cb.nomcob, '') AS nomcob,
           a.comentario AS glosa, ISNULL(s.Desdocsii, '') AS NomTipoDocto, a.numDocto, a.monto AS monto_docto, a.saldo AS monto_anticipo,
           a.comprocontable, a.centralizado
    FROM cobAnticipos a LEFT JOIN conCtacte c ON c.rutcte = a.rut LEFT JOIN venCondicionPago f ON f.codpag = a.codpag
         LEFT JOIN cobCobradores cb ON cb.codcob = c.cobrador LEFT JOIN venDocumentosSii s ON s.codsii = a.tipodocto
    WHERE (ISNULL(@rut, 0) = 0 OR a.rut = @rut) AND DATEDIFF(day, @fechaIni, a.fechamov) >= 0 AND DATEDIFF(day, a.fechamov, @fechaFin) >= 0
      AND (ISNULL(@estado, 0) = 0 OR (@estado = 1 AND a.comprocontable = 0) OR (@estado = 2 AND a.comprocontable > 0)
           OR (@estado = 3 AND a.idcartola > 0))
      AND (ISNULL(@tipoAnticipo, 0) <= 0 OR @tipoAnticipo = 99999 OR a.tipo = @tipoAnticipo)
      AND (ISNULL(@codven, 0) = 0 OR c.codven = @codven) AND (ISNULL(@codcob, 0) = 0 OR c.cobrador = @codcob)
      AND (ISNULL(@formapago, 0) <= 0 OR a.codpag = @formapago) AND (ISNULL(@nref, 0) = 0 OR a.numero = @nref)
    ORDER BY a.fechamov, a.id_anticipo;
END
GO
CREATE PROCEDURE sp_cobFlujoVencimiento @ctacteini int, @ctactefin int, @ctaini nvarchar(10), @ctafin nvarchar(10), @fechacontrol nvarchar(10),
    @tr1 int, @tr2 int, @tr3 int, @tr4 int, @tr5 int, @tipo int, @codcob nvarchar(20), @saldo nvarchar(20) AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @fc datetime, @minimo decimal(18,2);
    SET @fc = CONVERT(datetime, @fechacontrol);
    SET @minimo = CONVERT(decimal(18,2), ISNULL(@saldo, '0'));
    SELECT d.cuenta, d.rut, ISNULL(c.digcte, '') AS dv, ISNULL(c.nomcte, '') AS nomcte, d.tipo, d.numero, d.fechaven, d.glosa_linea,
           (SELECT MAX(v.alias_doc) FROM venDocumentos v WHERE v.codsii = d.tipo) AS alias_doc, d.saldo, d.dias_mora,
           CASE WHEN d.dias_mora <= @tr1 THEN d.saldo ELSE 0 END AS tramo1,
           CASE WHEN d.dias_mora > @tr1 AND d.dias_mora <= @tr1 + @tr2 THEN d.saldo ELSE 0 END AS tramo2,
           CASE WHEN d.dias_mora > @tr1 + @tr2 AND d.dias_mora <= @tr1 + @tr2 + @tr3 THEN d.saldo ELSE 0 END AS tramo3,
           CASE WHEN d.dias_mora > @tr1 + @tr2 + @tr3 AND d.dias_mora <= @tr1 + @tr2 + @tr3 + @tr4 THEN d.saldo ELSE 0 END AS tramo4,
           CASE WHEN d.dias_mora > @tr1 + @tr2 + @tr3 + @tr4 AND d.dias_mora <= @tr1 + @tr2 + @tr3 + @tr4 + @tr5 THEN d.saldo ELSE 0 END AS tramo5,
           CASE WHEN d.dias_mora > @tr1 + @tr2 + @tr3 + @tr4 + @tr5 THEN d.saldo ELSE 0 END AS tramo6,
           ISNULL(p.descripcion, '') AS NombreCuenta, CASE WHEN d.dias_mora > 0 THEN d.saldo ELSE 0 END AS vencido,
           ISNULL(s.Desdocsii, '') AS nomdoc, c.cobrador AS codcob, ISNULL(cb.nomcob, '') AS cobrador, d.fechadoc
    FROM (SELECT cuenta, ctacte AS rut, tipo_docto AS tipo, num_docto AS numero, MAX(vencimiento) AS fechaven, MIN(fecha) AS fechadoc,
                 MAX(glosa_linea) AS glosa_linea, SUM(debe - haber) AS saldo, DATEDIFF(day, MAX(vencimiento), @fc) AS dias_mora
          FROM conComprobantes
          WHERE ctacte BETWEEN @ctacteini AND @ctactefin AND cuenta BETWEEN @ctaini AND @ctafin AND DATEDIFF(day, fecha, @fc) >= 0
          GROUP BY cuenta, ctacte, tipo_docto, num_docto
          HAVING SUM(debe - haber) <> 0) d
         LEFT JOIN conCtacte c ON c.rutcte = d.rut LEFT JOIN conPlanCuentas p ON p.cuenta = d.cuenta AND p.periodo = YEAR(@fc)
         LEFT JOIN venDocumentosSii s ON s.codsii = d.tipo LEFT JOIN cobCobradores cb ON cb.codcob = c.cobrador
    WHERE (ISNULL(@codcob, '') IN ('', '0') OR CONVERT(nvarchar(20), c.cobrador) = @codcob)
      AND (ISNULL(@tipo, 0) NOT IN (1, 2) OR (@tipo = 1 AND d.dias_mora <= 0) OR (@tipo = 2 AND d.dias_mora > 0))
      AND (@minimo <= 0 OR d.saldo >= @minimo)
    ORDER BY c.cobrador, d.cuenta, d.rut, d.fechaven, d.numero;
END
GO

-- Members and their registrations
CREATE PROCEDURE sp_cobInscripcionesSocios_Sel @rut nvarchar(20), @numero nvarchar(20), @periodo int, @mes int, @fechaIni datetime,
    @fechaFin datetime, @codsii int, @unineg int, @codconcepto int, @contabilizado int AS
BEGIN
    SET NOCOUNT ON;
    SELECT i.correlativo, i.fecha, i.rutsoc, i.digsoc, CONVERT(nvarchar(12), i.rutsoc) + '-' + ISNULL(i.digsoc, '') AS rutdv,
           ISNULL(s.nombres, '') + ' ' + ISNULL(s.apepat, '') + ' ' + ISNULL(s.apemat, '') AS nombres, i.tipo, ISNULL(t.descripcion, '') AS destipo,
           i.tipodocto, ISNULL(d.Desdocsii, '') AS NomTipoDocSII, i.tipodocto AS codsii, i.unineg, ISNULL(u.descripcion, '') AS NomUnidadNegocio,
           i.concepto, ISNULL(f.descripcion, '') AS NomConcepto, i.monto, i.contabilizado, i.correlativocontab, i.numsocio
    FROM cobInscripcionSocios i LEFT JOIN cobSocios s ON s.numsocio = i.numsocio LEFT JOIN conTipoComprobante t ON t.codigo = i.tipo
         LEFT JOIN venDocumentosSii d ON d.codsii = i.tipodocto LEFT JOIN conUnidadNegocio u ON u.idunineg = i.unineg
         LEFT JOIN finConceptos f ON f.tipo = 4 AND f.codigo = i.concepto
    WHERE (ISNULL(@rut, '') IN ('', '0') OR CONVERT(nvarchar(20), i.rutsoc) = @rut)
      AND (ISNULL(@numero, '') = '' OR CONVERT(nvarchar(20), i.correlativo) = @numero)
      AND (ISNULL(@periodo, 0) = 0 OR YEAR(i.fecha) = @periodo)
      AND (ISNULL(@mes, 0) = 0 OR (MONTH(i.fecha) = @mes AND (ISNULL(@periodo, 0) <> 0 OR YEAR(i.fecha) = YEAR(GETDATE()))))
      AND (@fechaIni IS NULL OR DATEDIFF(day, @fechaIni, i.fecha) >= 0) AND (@fechaFin IS NULL OR DATEDIFF(day, i.fecha, @fechaFin) >= 0)
      AND (ISNULL(@codsii, 0) = 0 OR i.tipodocto = @codsii) AND (ISNULL(@unineg, 0) = 0 OR i.unineg = @unineg)
      AND (ISNULL(@codconcepto, 0) = 0 OR i.concepto = @codconcepto) AND (ISNULL(@contabilizado, -1) = -1 OR i.contabilizado = @contabilizado)
    ORDER BY i.fecha, i.correlativo;
END
GO
CREATE PROCEDURE sp_cobSocios_Sel @rut int, @periodo int, @fechaIni datetime, @fechaFin datetime, @unineg int, @estado int, @tipoPago int AS
BEGIN
    SET NOCOUNT ON;
    SELECT s.rutsoc, s.digsoc, CONVERT(nvarchar(12), s.rutsoc) + '-' + ISNULL(s.digsoc, '') AS rutdv, s.numsocio,
           ISNULL(s.nombres, '') + ' ' + ISNULL(s.apepat, '') + ' ' + ISNULL(s.apemat, '') AS nombrecompleto, s.fecha, s.[año] AS periodo,
           s.estado, CASE s.estado WHEN 0 THEN 'INGRESADO' WHEN 1 THEN 'INSCRITO' WHEN 2 THEN 'APROBADO' WHEN 3 THEN 'FALLECIDO' ELSE '' END AS DescEstado,
           s.numaprob, s.centrocosto AS unineg, ISNULL(u.descripcion, '') AS NomUnidadNegocio, s.tipopago,
           (SELECT COUNT(*) FROM cobInscripcionSocios i WHERE i.rutsoc = s.rutsoc) AS cantInscripciones
    FROM cobSocios s LEFT JOIN conUnidadNegocio u ON u.idunineg = s.centrocosto
    WHERE (ISNULL(@rut, 0) = 0 OR s.rutsoc = @rut) AND (ISNULL(@periodo, 0) = 0 OR s.[año] = @periodo)
      AND (@fechaIni IS NULL OR DATEDIFF(day, @fechaIni, s.fecha) >= 0) AND (@fechaFin IS NULL OR DATEDIFF(day, s.fecha, @fechaFin) >= 0)
      AND (ISNULL(@unineg, 0) = 0 OR s.centrocosto = @unineg) AND (ISNULL(@estado, -1) = -1 OR s.estado = @estado)
      AND (ISNULL(@tipoPago, -1) = -1 OR s.tipopago = @tipoPago)
    ORDER BY s.numsocio;
END
GO

-- Banking: statement lines, cheques, supplier payments
CREATE PROCEDURE sp_finCartolasIns @id_MisBancos int, @mes int, @agno int, @fecha datetime, @tipoConcepto int, @concepto int,
    @descripcion nvarchar(255), @numDocumento bigint, @rut int, @monto decimal(18,2), @id_rendicion int, @tipoCompro int, @numCompro int,
    @fecCompro datetime, @contabilizado int AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, numDocumento, rut, monto, id_rendicion,
        tipoCompro, numCompro, fecCompro, contabilizado)
    VALUES (@id_MisBancos, @mes, @agno, @fecha, @tipoConcepto, @concepto, @descripcion, ISNULL(@numDocumento, 0), ISNULL(@rut, 0), @monto,
        ISNULL(@id_rendicion, 0), ISNULL(@tipoCompro, 0), ISNULL(@numCompro, 0), CASE WHEN YEAR(@fecCompro) <= 1900 THEN NULL ELSE @fecCompro END,
        ISNULL(@contabilizado, 0));
END
GO
CREATE PROCEDURE sp_finCartola_grilla_del @id_rendicion int, @id int AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM finDetRendiciones WHERE id_rendicion = @id_rendicion;
    DELETE FROM finEncRendiciones WHERE id_rendicion = @id_rendicion;
    UPDATE finCartola SET id_rendicion = 0 WHERE id = @id;
END
GO
CREATE PROCEDURE sp_finListadoCartola @FecIni datetime, @FecFin datetime, @id_misbancos int, @Estado int, @Contabilizado int, @AFecha int,
    @idconcepto int, @rutcte nvarchar(20) = '' AS
BEGIN
    SET NOCOUNT ON;
    SELECT k.id, k.id_MisBancos, k.fecha, k.mes, k.agno, k.tipoConcepto, k.concepto, ISNULL(fc.descripcion, '') AS desc_concepto, k.descripcion,
           k.numDocumento, k.rut, CASE WHEN k.rut = 0 THEN '' ELSE CONVERT(nvarchar(12), k.rut) + '-' + ISNULL(c.digcte, '') END AS rutcte,
           ISNULL(c.nomcte, '') AS nomcte, k.monto,
           k.idAnticipo, k.id_rendicion, k.flujo, k.uniNeg, k.vencimiento,
           ISNULL((SELECT MAX(ch.afecha) FROM FinCheques ch WHERE ch.id_misbancos = k.id_MisBancos AND ch.Num_Cheque = k.numDocumento
                   AND k.tipoConcepto = 1), 0) AS afecha,
           k.tipoCompro, k.numCompro, k.fecCompro, ISNULL(t.descripcion, '') AS desc_tipocomprobante, k.contabilizado, k.conciliado
    FROM finCartola k LEFT JOIN conCtacte c ON c.rutcte = k.rut LEFT JOIN finConceptos fc ON fc.tipo = k.tipoConcepto AND fc.codigo = k.concepto
         LEFT JOIN conTipoComprobante t ON t.codigo = k.tipoCompro
    WHERE DATEDIFF(day, @FecIni, k.fecha) >= 0 AND DATEDIFF(day, k.fecha, @FecFin) >= 0
      AND (ISNULL(@id_misbancos, 0) = 0 OR k.id_MisBancos = @id_misbancos)
      AND (ISNULL(@Estado, 0) NOT IN (1, 2, 3) OR k.tipoConcepto = @Estado)
      AND (ISNULL(@Contabilizado, 0) = 0 OR (@Contabilizado = 1 AND k.contabilizado = 1) OR (@Contabilizado = 2 AND k.contabilizado = 0))
      AND (ISNULL(@AFecha, 0) = 0 OR EXISTS (SELECT 1 FROM FinCheques ch WHERE ch.id_misbancos = k.id_MisBancos AND ch.Num_Cheque = k.numDocumento
           AND ch.afecha = 1))
      AND (ISNULL(@idconcepto, 0) = 0 OR k.concepto = @idconcepto)
      AND (ISNULL(@rutcte, '') IN ('', '0') OR CONVERT(nvarchar(20), k.rut) = @rutcte)
    ORDER BY k.fecha, k.id;
END
GO
CREATE PROCEDURE sp_finListadoCheques @FecIni datetime, @FecFin datetime, @id_misbancos int, @Estado int, @Nulos int, @Rut int, @concepto int,
    @contabilizado int = 2, @Nomina int = 0 AS
BEGIN
    SET NOCOUNT ON;
    SELECT ch.id_cheque, ch.Num_Cheque, ch.id_misbancos, ch.concepto_pago AS codigo, ISNULL(fc.descripcion, '') AS desc_concepto, ch.estado,
           ch.fecha_ingreso, ch.fecha_cheque, ch.monto, ISNULL(c.nomcte, ch.girador) AS nomcte,
           CONVERT(nvarchar(12), ch.rut) + '-' + ISNULL(c.digcte, '') AS rutfull, ch.numCompro, ISNULL(t.descripcion, '') AS desctipocomprobante,
           ch.tipoCompro, ch.contabilizado, ch.afecha, ch.rut, ch.glosa
    FROM FinCheques ch LEFT JOIN conCtacte c ON c.rutcte = ch.rut LEFT JOIN finConceptos fc ON fc.tipo = 1 AND fc.codigo = ch.concepto_pago
         LEFT JOIN conTipoComprobante t ON t.codigo = ch.tipoCompro
    WHERE DATEDIFF(day, @FecIni, ISNULL(ch.fecha_cheque, ch.fecha_ingreso)) >= 0 AND DATEDIFF(day, ISNULL(ch.fecha_cheque, ch.fecha_ingreso), @FecFin) >= 0
      AND (ISNULL(@id_misbancos, 0) = 0 OR ch.id_misbancos = @id_misbancos)
      AND ((ISNULL(@Nulos, 0) = 1 AND ch.estado = 2) OR (ISNULL(@Nulos, 0) = 0 AND ch.estado <> 2 AND (ISNULL(@Estado, -1) NOT IN (0, 1, 5) OR ch.estado = CASE WHEN @Estado = 5 THEN 1 ELSE @Estado END)))
      AND (ISNULL(@Rut, 0) = 0 OR ch.rut = @Rut) AND (ISNULL(@concepto, 0) = 0 OR ch.concepto_pago = @concepto)
      AND (ISNULL(@contabilizado, 2) NOT IN (0, 1) OR ch.contabilizado = @contabilizado)
      AND (ISNULL(@Nomina, 0) = 0 OR ch.id_cheque IN (SELECT id_cheque FROM finNomina WHERE nomina = @Nomina))
    ORDER BY ch.fecha_cheque, ch.Num_Cheque;
END
GO
CREATE PROCEDURE sp_finListadoPagosProv @FecIni datetime, @FecFin datetime, @id_misbancos int, @Estado int, @Nulos int, @Rut int, @concepto int,
    @contabilizado int = 2, @tipo int = 0 AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.IDPAGO, p.IDBANCO, p.CONCEPTO AS idConcepto, ISNULL(fc.descripcion, '') AS concepto, p.RUT, ISNULL(c.nomcte, '') AS nomcte, p.FECHA,
           p.GLOSA, p.UNINEG AS codUniNeg, ISNULL(u.descripcion, '') AS unineg, p.ITEM, p.num_compro AS comprobante, d.TIPODOCTO, d.NUMDOCTO,
           d.MONTODOCTO, d.MONTOPAGO, p.TOTPAGO, p.TIPO, p.contabilizado
    FROM finPago p LEFT JOIN FinPagoDetalle d ON d.IDPAGO = p.IDPAGO LEFT JOIN conCtacte c ON c.rutcte = p.RUT
         LEFT JOIN finConceptos fc ON fc.tipo = 2 AND fc.codigo = p.CONCEPTO LEFT JOIN conUnidadNegocio u ON u.idunineg = p.UNINEG
    WHERE DATEDIFF(day, @FecIni, p.FECHA) >= 0 AND DATEDIFF(day, p.FECHA, @FecFin) >= 0
      AND (ISNULL(@id_misbancos, 0) = 0 OR p.IDBANCO = @id_misbancos) AND (ISNULL(@Rut, 0) = 0 OR p.RUT = @Rut)
      AND (ISNULL(@concepto, 0) = 0 OR p.CONCEPTO = @concepto) AND (ISNULL(@contabilizado, 2) NOT IN (0, 1) OR p.contabilizado = @contabilizado)
      AND (ISNULL(@tipo, 0) = 0 OR p.TIPO = @tipo)
    ORDER BY p.FECHA, p.IDPAGO;
END
GO

-- Banking: cheque print data (three tables: cheque, paid documents, accounting lines)
CREATE PROCEDURE sp_finDatosPlantillaCheque @modo int, @id_cheque int AS
BEGIN
    SET NOCOUNT ON;
    SELECT ch.id_cheque, ch.Num_Cheque AS NUMERO_CHEQUE, ch.fecha_cheque AS FECHA_CHEQUE, ch.rut AS RUT, ISNULL(c.digcte, '') AS DV,
           ISNULL(ch.girador, ISNULL(c.nomcte, '')) AS NOMBRE_CHEQUE, ch.glosa AS GLOSA, ch.afecha AS AFECHA, ISNULL(b.nomban, '') AS BANCO,
           ISNULL(b.ctacorriente, '') AS CUENTA_CORRIENTE, ch.monto AS MONTO_CHEQUE, CONVERT(nvarchar(400), '') AS MONTO_ESCRITO_CHEQUE,
           CONVERT(nvarchar(50), '') AS MONTO_FORMATEADO_CHEQUE, ISNULL(b.ctacontable, '') AS CUENTA_CONTABLE_BANCO_CTATE,
           CONVERT(nvarchar(100), '') AS DESCRIPCION_CUENTA_CONTABLE_BANCO_CTATE, ISNULL(b.cuentaafecha, '') AS CUENTA_CONTABLE_AFECHA_CTATE,
           CONVERT(nvarchar(100), '') AS DESCRIPCION_CUENTA_CONTABLE_AFECHA_CTATE, ISNULL(fc.cuentaContable, '') AS CUENTA_CONTABLE_CONCEPTO_PAGO,
           CONVERT(nvarchar(100), '') AS DESCRIPCION_CUENTA_CONTABLE_CONCEPTO_PAGO, ISNULL(fc.descripcion, '') AS CONCEPTO_PAGO
    FROM FinCheques ch LEFT JOIN conCtacte c ON c.rutcte = ch.rut LEFT JOIN cobMisBancos b ON b.id_MisBancos = ch.id_misbancos
         LEFT JOIN finConceptos fc ON fc.tipo = 1 AND fc.codigo = ch.concepto_pago
    WHERE ch.id_cheque = @id_cheque;
    SELECT f.id_cheque, f.cta_cte, f.Num_Documento, f.Tipo_Documento, ISNULL(s.Desdocsii, '') AS NomTipoDocumento, f.Fecha_Vencimiento, f.monto
    FROM finCancelaciones f LEFT JOIN venDocumentosSii s ON s.codsii = f.Tipo_Documento
    WHERE f.id_cheque = @id_cheque ORDER BY f.Num_Documento;
    SELECT d.linea, d.cuenta, ISNULL(p.descripcion, '') AS descripcion, d.glosa_linea, d.ctacte, d.tipo_docto, d.num_docto, d.vencimiento,
           d.uni_negocio, d.monto
    FROM finDetRendiciones d INNER JOIN finEncRendiciones e ON e.id_rendicion = d.id_rendicion
         LEFT JOIN conPlanCuentas p ON p.cuenta = d.cuenta AND p.periodo = e.periodo
    WHERE e.tipo_ingreso = 1 AND e.numero = @id_cheque ORDER BY d.linea;
END
GO
CREATE PROCEDURE sp_finDatosPlantillaChequeLiquidacion @diseno int, @tipo int, @agno int, @mes int, @ficha nvarchar(20), @ficha2 nvarchar(20) AS
BEGIN
    SET NOCOUNT ON;
    SELECT ficha, rut, nombre, periodo, mes FROM remTrabajadores WHERE ficha = @ficha AND periodo = @agno AND mes = @mes;
    SELECT '' AS codigo, '' AS descripcion, 0 AS monto FROM remTrabajadores WHERE 1 = 0;
    SELECT '' AS codigo, '' AS descripcion, 0 AS monto FROM remTrabajadores WHERE 1 = 0;
    SELECT '' AS codigo, '' AS descripcion, 0 AS monto FROM remTrabajadores WHERE 1 = 0;
    SELECT '' AS codigo, '' AS descripcion, 0 AS monto FROM remTrabajadores WHERE 1 = 0;
    SELECT @agno AS periodo, @mes AS mes, @tipo AS tipo, @diseno AS diseno;
    SELECT '' AS codigo, '' AS descripcion, 0 AS monto FROM remTrabajadores WHERE 1 = 0;
    SELECT '' AS codigo, '' AS descripcion, 0 AS monto FROM remTrabajadores WHERE 1 = 0;
    SELECT ficha, rut, nombre FROM remTrabajadores WHERE ficha = @ficha2 AND periodo = @agno AND mes = @mes;
END
GO

-- Banking: expense reports (rendiciones) of a cheque (tipo 1/3) or a statement line (tipo 2/4)
CREATE PROCEDURE sp_finRendicionDetalle @tipo int, @id int, @periodo int, @id_rendicion int = 0 AS
BEGIN
    SET NOCOUNT ON;
    -- A statement line without a rendición answers the line of its concept (as 4), which its posting balances against the bank.
    IF @tipo = 2 AND NOT EXISTS (SELECT 1 FROM finEncRendiciones e WHERE (e.tipo_ingreso = 2 AND e.numero = @id) OR (ISNULL(@id_rendicion, 0) > 0 AND e.id_rendicion = @id_rendicion))
        SET @tipo = 4;
    IF @tipo IN (1, 2)
        SELECT d.id_rendicion, e.tipo_ingreso, e.numero, e.mes, e.periodo, d.linea, d.cuenta, d.monto,
               d.glosa_linea, d.ctacte, ISNULL(d.item, 0) AS item, d.tipo_docto, d.num_docto, d.vencimiento, ISNULL(d.analisis, 0) AS analisis,
               ISNULL(d.uni_negocio, 0) AS uni_negocio, ISNULL(d.moneda, 0) AS moneda, d.tasa_cambio, 0 AS grupo, ISNULL(d.flujo, 0) AS flujo,
               ISNULL(p.descripcion, '') AS descripcion
        FROM finDetRendiciones d INNER JOIN finEncRendiciones e ON e.id_rendicion = d.id_rendicion
             LEFT JOIN conPlanCuentas p ON p.cuenta = d.cuenta AND p.periodo = @periodo
        WHERE (e.tipo_ingreso = @tipo AND e.numero = @id) OR (ISNULL(@id_rendicion, 0) > 0 AND d.id_rendicion = @id_rendicion)
        ORDER BY d.linea;
    ELSE IF @tipo = 3
        SELECT 0 AS id_rendicion, 1 AS tipo_ingreso, ch.id_cheque AS numero, MONTH(ch.fecha_cheque) AS mes, @periodo AS periodo, 1 AS linea,
               fc.cuentaContable AS cuenta, ch.monto, ch.glosa AS glosa_linea, ch.rut AS ctacte, ISNULL(ch.item, 0) AS item, 0 AS tipo_docto,
               ch.Num_Cheque AS num_docto, ch.fecha_cheque AS vencimiento, ISNULL(ch.analisis, 0) AS analisis, ISNULL(ch.uniNeg, 0) AS uni_negocio,
               ISNULL(ch.moneda, 0) AS moneda, ISNULL(ch.paridad, 1) AS tasa_cambio, 0 AS grupo, ISNULL(ch.flujo, 0) AS flujo,
               ISNULL(p.descripcion, '') AS descripcion
        FROM FinCheques ch LEFT JOIN finConceptos fc ON fc.tipo = 1 AND fc.codigo = ch.concepto_pago
             LEFT JOIN conPlanCuentas p ON p.cuenta = fc.cuentaContable AND p.periodo = @periodo
        WHERE ch.id_cheque = @id;
    ELSE
        SELECT 0 AS id_rendicion, 2 AS tipo_ingreso, k.id AS numero, k.mes, @periodo AS periodo, 1 AS linea, fc.cuentaContable AS cuenta,
               k.monto, k.descripcion AS glosa_linea, k.rut AS ctacte, ISNULL(fc.item, 0) AS item, 0 AS tipo_docto,
               k.numDocumento AS num_docto, k.fecha AS vencimiento, ISNULL(fc.analisis, 0) AS analisis,
               ISNULL(CASE WHEN k.uniNeg > 0 THEN k.uniNeg ELSE fc.unineg END, 0) AS uni_negocio,
               ISNULL(fc.moneda, 0) AS moneda, 1 AS tasa_cambio, 0 AS grupo, ISNULL(fc.flujo, 0) AS flujo, ISNULL(p.descripcion, '') AS descripcion
        FROM finCartola k LEFT JOIN finConceptos fc ON fc.tipo = k.tipoConcepto AND fc.codigo = k.concepto
             LEFT JOIN conPlanCuentas p ON p.cuenta = fc.cuentaContable AND p.periodo = @periodo
        WHERE k.id = @id;
END
GO
CREATE PROCEDURE sp_finRendicion_Delete @id_rendicion int AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM finDetRendiciones WHERE id_rendicion = @id_rendicion;
    DELETE FROM finEncRendiciones WHERE id_rendicion = @id_rendicion;
END
GO
CREATE PROCEDURE sp_finEliminaPagoDetalle_Cartola @id int AS
BEGIN
    SET NOCOUNT ON;
    IF ISNULL(@id, 0) = 0 RETURN;
    DELETE FROM FinPagoDetalle WHERE IDPAGO = @id AND IMPORTADO = 1;
    UPDATE cobDocumentos
    SET haber = haber - (SELECT SUM(p.monto) FROM cobPagoDocumentos p WHERE p.idcartola = @id AND p.rut = cobDocumentos.rut
                         AND p.tipondcto = cobDocumentos.tipo AND p.ndcto = cobDocumentos.numero),
        saldo = saldo + (SELECT SUM(p.monto) FROM cobPagoDocumentos p WHERE p.idcartola = @id AND p.rut = cobDocumentos.rut
                         AND p.tipondcto = cobDocumentos.tipo AND p.ndcto = cobDocumentos.numero)
    WHERE EXISTS (SELECT 1 FROM cobPagoDocumentos p WHERE p.idcartola = @id AND p.rut = cobDocumentos.rut AND p.tipondcto = cobDocumentos.tipo
                  AND p.ndcto = cobDocumentos.numero);
    DELETE FROM cobPagoDocumentos WHERE idcartola = @id;
END
GO

-- Banking: payment batches (nominas)
CREATE PROCEDURE sp_finListarNominas @fechaI datetime, @fechaF datetime AS
BEGIN
    SET NOCOUNT ON;
    SELECT n.nomina, MAX(n.fecha_nomina) AS fecha, 0 AS rut, MAX(n.concepto) AS concepto, MAX(fc.cuentaContable) AS ctacontableconcepto,
           MAX(fc.descripcion) AS descripcion, MAX(b.ctacontable) AS ctacontablebanco, MAX(b.ctacorriente) AS ctabanco, 0 AS tipodoc,
           0 AS numdoc, '' AS nomdoc, SUM(n.monto) AS monto, COUNT(*) AS pagos, SUM(n.monto) AS apagar, 0 AS mora
    FROM finNomina n LEFT JOIN finConceptos fc ON fc.tipo = 1 AND CONVERT(nvarchar(20), fc.codigo) = n.concepto
         LEFT JOIN cobMisBancos b ON b.id_MisBancos = n.id_misbancos
    WHERE DATEDIFF(day, @fechaI, n.fecha_nomina) >= 0 AND DATEDIFF(day, n.fecha_nomina, @fechaF) >= 0
    GROUP BY n.nomina
    ORDER BY n.nomina;
END
GO
CREATE PROCEDURE sp_finListarNominasDetalles @rut int, @fechaI datetime, @fechaF datetime AS
BEGIN
    SET NOCOUNT ON;
    SELECT n.nomina, n.fecha_nomina AS fecha, n.rut, n.concepto, fc.cuentaContable AS ctacontableconcepto, ISNULL(fc.descripcion, '') AS descripcion,
           b.ctacontable AS ctacontablebanco, b.ctacorriente AS ctabanco, n.tipo_documento AS tipodoc, n.num_documento AS numdoc,
           ISNULL(s.Desdocsii, '') AS nomdoc, n.monto, ISNULL(d.haber, 0) AS pagos, ISNULL(d.saldo, n.monto) AS apagar,
           CASE WHEN DATEDIFF(day, n.fecha_vencimiento, GETDATE()) > 0 THEN DATEDIFF(day, n.fecha_vencimiento, GETDATE()) ELSE 0 END AS mora
    FROM finNomina n LEFT JOIN finConceptos fc ON fc.tipo = 1 AND CONVERT(nvarchar(20), fc.codigo) = n.concepto
         LEFT JOIN cobMisBancos b ON b.id_MisBancos = n.id_misbancos LEFT JOIN venDocumentosSii s ON s.codsii = n.tipo_documento
         LEFT JOIN cobDocumentos d ON d.rut = n.rut AND d.tipo = n.tipo_documento AND d.numero = n.num_documento
    WHERE (ISNULL(@rut, 0) = 0 OR n.rut = @rut) AND DATEDIFF(day, @fechaI, n.fecha_nomina) >= 0 AND DATEDIFF(day, n.fecha_nomina, @fechaF) >= 0
    ORDER BY n.nomina, n.rut, n.num_documento;
END
GO

-- Bank reconciliation report (Reports/FinConciliacionBancaria)
CREATE PROCEDURE sp_finSaldoInicial @id_misbancos int, @fecha datetime AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @saldo decimal(18,2), @desde int;
    SELECT @saldo = saldoInicial FROM cobMisBancos WHERE id_MisBancos = @id_misbancos;
    SELECT @desde = ISNULL(agno, 0) * 100 + ISNULL(mes, 0) FROM cobMisBancos WHERE id_MisBancos = @id_misbancos;
    SELECT ISNULL(@saldo, 0) + ISNULL((SELECT SUM(CASE WHEN k.tipoConcepto = 3 THEN k.monto ELSE -k.monto END) FROM finCartola k
                                       WHERE k.id_MisBancos = @id_misbancos AND DATEDIFF(day, k.fecha, @fecha) > 0
                                         AND k.agno * 100 + k.mes >= ISNULL(@desde, 0)), 0) AS Saldo_Inicial;
END
GO
CREATE PROCEDURE sp_finConciliacionBancariaInf @id_misbancos int, @mes int, @agno int AS
BEGIN
    -- Lines by orden as the report lays them out: 1 opening balance, 2 credits, 3 debits, 5 statement balance,
    -- 6 cheques issued and not cashed (7 their total), 8 reconciled balance, 9 void cheques of the month.
    SET NOCOUNT ON;
    DECLARE @periodo int, @desde int, @inicial decimal(18,2), @abonos decimal(18,2), @cargos decimal(18,2), @girados decimal(18,2);
    SET @periodo = @agno * 100 + @mes;
    SELECT @inicial = saldoInicial, @desde = ISNULL(agno, 0) * 100 + ISNULL(mes, 0) FROM cobMisBancos WHERE id_MisBancos = @id_misbancos;
    SELECT @inicial = ISNULL(@inicial, 0) + ISNULL(SUM(CASE WHEN tipoConcepto = 3 THEN monto ELSE -monto END), 0)
    FROM finCartola WHERE id_MisBancos = @id_misbancos AND agno * 100 + mes < @periodo AND agno * 100 + mes >= ISNULL(@desde, 0);
    SELECT @abonos = ISNULL(SUM(CASE WHEN tipoConcepto = 3 THEN monto ELSE 0 END), 0), @cargos = ISNULL(SUM(CASE WHEN tipoConcepto IN (1, 2) THEN monto ELSE 0 END), 0)
    FROM finCartola WHERE id_MisBancos = @id_misbancos AND mes = @mes AND agno = @agno;
    SELECT @girados = ISNULL(SUM(ch.monto), 0) FROM FinCheques ch
    WHERE ch.id_misbancos = @id_misbancos AND ch.estado = 1 AND YEAR(ch.fecha_cheque) * 100 + MONTH(ch.fecha_cheque) <= @periodo
      AND NOT EXISTS (SELECT 1 FROM finCartola k WHERE k.id_MisBancos = ch.id_misbancos AND k.tipoConcepto = 1 AND k.numDocumento = ch.Num_Cheque
                      AND k.agno * 100 + k.mes <= @periodo);
    SELECT CONVERT(datetime, NULL) AS fecha, 0 AS tipoConcepto, 0 AS concepto, CONVERT(nvarchar(255), 'SALDO INICIAL') AS descripcion,
           CONVERT(bigint, 0) AS Num_Cheque, 0 AS rut, @inicial AS monto, CONVERT(decimal(18,2), 0) AS cargos, CONVERT(decimal(18,2), 0) AS abonos,
           0 AS tipo, 1 AS orden, CONVERT(datetime, NULL) AS fecha2
    UNION ALL SELECT NULL, 3, 0, 'MAS: ABONOS DEL MES', 0, 0, @abonos, 0, @abonos, 0, 2, NULL
    UNION ALL SELECT NULL, 2, 0, 'MENOS: CARGOS DEL MES', 0, 0, @cargos, @cargos, 0, 0, 3, NULL
    UNION ALL SELECT NULL, 0, 0, 'SALDO SEGUN CARTOLA', 0, 0, @inicial + @abonos - @cargos, 0, 0, 0, 5, NULL
    UNION ALL
    SELECT ISNULL(ch.fecha_ingreso, ch.fecha_cheque), 1, ch.concepto_pago, ISNULL(ch.girador, ISNULL(ch.glosa, '')), ch.Num_Cheque, ch.rut, ch.monto,
           ch.monto, 0, ch.afecha, 6, ch.fecha_cheque
    FROM FinCheques ch
    WHERE ch.id_misbancos = @id_misbancos AND ch.estado = 1 AND YEAR(ch.fecha_cheque) * 100 + MONTH(ch.fecha_cheque) <= @periodo
      AND NOT EXISTS (SELECT 1 FROM finCartola k WHERE k.id_MisBancos = ch.id_misbancos AND k.tipoConcepto = 1 AND k.numDocumento = ch.Num_Cheque
                      AND k.agno * 100 + k.mes <= @periodo)
    UNION ALL SELECT NULL, 0, 0, 'TOTAL CHEQUES GIRADOS Y NO COBRADOS', 0, 0, @girados, @girados, 0, 0, 7, NULL
    UNION ALL SELECT NULL, 0, 0, 'SALDO CONCILIADO', 0, 0, @inicial + @abonos - @cargos - @girados, 0, 0, 0, 8, NULL
    UNION ALL
    SELECT ISNULL(ch.fecha_ingreso, ch.fecha_cheque), 1, ch.concepto_pago, ISNULL(ch.girador, ISNULL(ch.glosa, '')), ch.Num_Cheque, ch.rut, ch.monto,
           0, 0, ch.afecha, 9, ch.fecha_cheque
    FROM FinCheques ch WHERE ch.id_misbancos = @id_misbancos AND ch.estado = 2 AND YEAR(ch.fecha_cheque) = @agno AND MONTH(ch.fecha_cheque) = @mes
    ORDER BY orden, fecha;
END
GO
CREATE PROCEDURE sp_finConciliacionBancaria_NoContabilizados @id_misbancos int, @mes int, @agno int AS
BEGIN
    SET NOCOUNT ON;
    SELECT k.id, k.id_MisBancos, k.fecha, k.tipoConcepto, CASE k.tipoConcepto WHEN 1 THEN 'CHEQUE' WHEN 2 THEN 'CARGO' WHEN 3 THEN 'ABONO' ELSE '' END AS descTipoConcepto,
           k.concepto, k.monto, k.descripcion, ISNULL(fc.descripcion, '') AS nomConcepto
    FROM finCartola k LEFT JOIN finConceptos fc ON fc.tipo = k.tipoConcepto AND fc.codigo = k.concepto
    WHERE k.id_MisBancos = @id_misbancos AND k.mes = @mes AND k.agno = @agno AND k.contabilizado = 0
    ORDER BY k.tipoConcepto, k.fecha, k.id;
END
GO
CREATE PROCEDURE sp_finConciliacionBancaria_Contabilizados @id_misbancos int, @mes int, @agno int AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.fecha, c.tipo, ISNULL(t.descripcion, '') AS nomTipoComprobante, c.numero, c.linea, c.cuenta, c.debe, c.haber,
           ISNULL(p.descripcion, '') AS nomCuenta
    FROM conComprobantes c INNER JOIN cobMisBancos b ON b.ctacontable = c.cuenta AND b.id_MisBancos = @id_misbancos
         LEFT JOIN conTipoComprobante t ON t.codigo = c.tipo LEFT JOIN conPlanCuentas p ON p.cuenta = c.cuenta AND p.periodo = c.periodo
    WHERE c.periodo = @agno AND c.mes = @mes
    ORDER BY c.fecha, c.tipo, c.numero, c.linea;
END
GO
CREATE PROCEDURE sp_arrMovimientos_sel @NumContrato int = 0, @RutArrendatario nvarchar(20) = '', @Periodo int = 0, @Moneda int = 0,
    @UniNeg int = 0, @Sucursal int = 0, @Contabilizado int = 2 AS
BEGIN
    SET NOCOUNT ON;
    SELECT m.periodo, m.mes, m.numeroContrato, m.numDoc, m.idBien, c.descripcion, c.rutArrendatario, c.nombreArrendatario, m.fecha,
           m.tipoConcepto, m.tipoComprobante, m.concepto, m.numComprobante, ISNULL(u.descripcion, '') AS udesc, ISNULL(s.nomsuc, '') AS nomsuc,
           m.valor, ISNULL(mo.nommon, '') AS nommon
    FROM arrMovimientos m INNER JOIN arrContratos c ON c.numeroContrato = m.numeroContrato
         LEFT JOIN conUnidadNegocio u ON u.idunineg = c.idUniNeg LEFT JOIN priSucursales s ON s.codsuc = c.idsucursal
         LEFT JOIN conMonedas mo ON mo.codmon = c.monedaArriendo
    WHERE (ISNULL(@NumContrato, 0) = 0 OR m.numeroContrato = @NumContrato)
      AND (ISNULL(@RutArrendatario, '') IN ('', '0') OR c.rutArrendatario LIKE @RutArrendatario + '%')
      AND (ISNULL(@Periodo, 0) = 0 OR m.periodo = @Periodo) AND (ISNULL(@Moneda, 0) = 0 OR c.monedaArriendo = @Moneda)
      AND (ISNULL(@UniNeg, 0) = 0 OR c.idUniNeg = @UniNeg) AND (ISNULL(@Sucursal, 0) = 0 OR c.idsucursal = @Sucursal)
      AND (ISNULL(@Contabilizado, 2) NOT IN (0, 1) OR (@Contabilizado = 1 AND m.numComprobante > 0) OR (@Contabilizado = 0 AND m.numComprobante = 0))
    ORDER BY m.periodo, m.mes, m.numeroContrato, m.numDoc;
END
GO
-- Business unit of a document (customer, document type, number): the one on its voucher lines (clsConceptos.LeerUnidadNegocioPago)
CREATE FUNCTION dbo.CentroCostoDocumento (@ctacte int, @codsii int, @numdoc bigint) RETURNS int AS
BEGIN
    DECLARE @unineg int;
    SELECT @unineg = MAX(uni_negocio) FROM conComprobantes
    WHERE ctacte = @ctacte AND tipo_docto = @codsii AND num_docto = @numdoc AND uni_negocio > 0;
    RETURN ISNULL(@unineg, 0);
END
GO
