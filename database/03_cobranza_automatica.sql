-- Automatic collection rules (FrmCobranzaAuto / ClsCobranzaAutomatica).
-- Header: one row per rule. tipo 1 = specific day, 2 = weekly, 3 = monthly; estado 0 all / 1 overdue / 2 due.
CREATE TABLE cobCobranzaAutomatica (
    id int NOT NULL PRIMARY KEY,
    tipo int NOT NULL,
    regla int NOT NULL,
    estado int NOT NULL,
    habilitada int NOT NULL,
    loging nvarchar(50) NULL,
    fecing datetime NULL,
    logmod nvarchar(50) NULL,
    fecmod datetime NULL
);
GO
-- Schedule: the date (tipo 1), weekdays 1-7 (tipo 2) or days of month 1-30 (tipo 3).
CREATE TABLE cobCobranzaAutomaticaDias (
    id int NOT NULL,
    dia int NULL,
    fecha datetime NULL
);
GO
