-- Accounting parameters (ClsParametrosCon) and the user's open session (ClsUsuario, MdlVariables.Insertar_Log).
CREATE TABLE conParametros (
    periodo int NOT NULL DEFAULT 0,
    foliacion int NOT NULL DEFAULT 0,
    ctacentralizacion nvarchar(20) NOT NULL DEFAULT ''
);
GO
CREATE TABLE finSesiones (
    login_id nvarchar(50) NOT NULL PRIMARY KEY,
    host nvarchar(100) NOT NULL,
    conectado bit NOT NULL DEFAULT 0,
    fecha datetime NULL
);
GO
