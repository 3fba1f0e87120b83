using System;
using System.Windows.Forms;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Report.Components;

namespace Reports
{
    public partial class Report : Stimulsoft.Report.StiReport
    {
        #region SqlCommands

        public void Getsp_Registro_Sel_SqlCommand(object sender, EventArgs e)
        {
            // The company identifier is embedded as a quoted string literal, so each single quote
            // is doubled to keep it inside the literal; a null value becomes an empty string
            // rather than failing in Replace.
            this.sp_Registro_Sel.SqlCommand = "execute sp_Registro_Sel '" + (this.ToString(RutEmpresa) ?? "").Replace("'", "''") + "'";
        }

        public void GetpriSucursales_SqlCommand(object sender, EventArgs e)
        {
            // Prepends a row with code 0 labelled TODAS so the branch list offers an "all
            // branches" choice; UNION also removes duplicate rows, and the combined rows come back
            // in no guaranteed order.
            this.priSucursales.SqlCommand = @"SELECT 0 AS codsuc, 'TODAS' as nomsuc
UNION
SELECT codsuc,nomsuc FROM priSucursales";
        }

        public void GetDatosMiBanco_SqlCommand(object sender, EventArgs e)
        {
            // Loads only the selected account, so its description can appear on the report; the id
            // is concatenated unquoted as a number.
            this.DatosMiBanco.SqlCommand = @"SELECT id_misbancos,nomban + ' - ' + ctacorriente as descripcion
	FROM [cobMisBancos] 
	WHERE id_misbancos= " + this.ToString(mibanco);
        }

        public void GetcobMisBancos_SqlCommand(object sender, EventArgs e)
        {
            // Full account list for the account selector, ordered by bank code; each description
            // joins the bank name and the current account number with " - ".
            this.cobMisBancos.SqlCommand = @"SELECT id_misbancos,nomban + ' - ' + ctacorriente as descripcion
FROM [cobMisBancos] order by codban";
        }

        public void GetCartola_SqlCommand(object sender, EventArgs e)
        {
            // Bank id, month and year are concatenated unquoted as numeric arguments in this
            // order; the stored procedure receives them positionally, so the order must match its
            // signature. The same order is used for the booked and not-yet-booked queries below.
            this.Cartola.SqlCommand = "execute sp_finConciliacionBancariaInf " + this.ToString(mibanco) + @", " + this.ToString(Mes) + @", " + this.ToString(Agno);
        }

        public void GetMeses_SqlCommand(object sender, EventArgs e)
        {
            // The twelve months are built as literal rows with codes 1 to 12, matching the month
            // number passed to the reconciliation procedures and to DateSerial.
            this.Meses.SqlCommand = @"SELECT 	1 as codmes, 'ENERO' as descmes
UNION
SELECT 	2 as codmes, 'FEBRERO' as descmes
	UNION
SELECT 	3 as codmes, 'MARZO' as descmes
	UNION
SELECT 	4 as codmes, 'ABRIL' as descmes
	UNION
SELECT 	5 as codmes, 'MAYO' as descmes
	UNION
SELECT 	6 as codmes, 'JUNIO' as descmes
	UNION
SELECT 	7 as codmes, 'JULIO' as descmes
	UNION
SELECT 	8 as codmes, 'AGOSTO' as descmes
	UNION
SELECT 	9 as codmes, 'SEPTIEMBRE' as descmes
	UNION
SELECT 	10 as codmes, 'OCTUBRE' as descmes
	UNION
SELECT 	11 as codmes, 'NOVIEMBRE' as descmes
	UNION
SELECT 	12 as codmes, 'DICIEMBRE' as descmes";
        }

        public void GetAnos_SqlCommand(object sender, EventArgs e)
        {
            // Lists every year present in finCartola plus the two years after the latest one, e.g.
            // data for 2021 and 2022 yields 2021, 2022, 2023, 2024, so a month can be chosen
            // before its statement lines exist. UNION ALL keeps duplicates, but the group by
            // already makes the stored years distinct and the two extra years are always above
            // them. On an empty table MAX returns NULL, so the list holds only NULL entries.
            this.Anos.SqlCommand = @"SELECT [agno] from [finCartola] group by [agno]
	union all
select (MAX([agno])+1) as [agno] from [finCartola]
union all
select (MAX([agno])+2) as [agno] from [finCartola]";
        }

        public void Getsp_Fin_SaldoInicial_SqlCommand(object sender, EventArgs e)
        {
            // The bank id is written straight into the command text while the date is passed as
            // the @fecha parameter; the @id_misbancos parameter value set below is not referenced
            // by this command text.
            this.sp_Fin_SaldoInicial.SqlCommand = "execute sp_finSaldoInicial " + this.ToString(mibanco)+",@fecha";
            this.sp_Fin_SaldoInicial.Parameters["@id_misbancos"].ParameterValue = mibanco;
            // DateSerial(Agno, Mes, 1) gives the first day of the chosen month, e.g. Agno 2023 and
            // Mes 4 give 1 April 2023, so the opening balance is taken as of the start of the
            // reconciled month.
            this.sp_Fin_SaldoInicial.Parameters["@fecha"].ParameterValue = Stimulsoft.Report.Dictionary.StiFunctionsDate.DateSerial(Agno,Mes,1);
        }

        public void GetMov_No_Contablilizados_SqlCommand(object sender, EventArgs e)
        {
            // Returns the statement movements for the chosen account and month that have not yet
            // been booked in the ledger.
            this.Mov_No_Contablilizados.SqlCommand = "execute sp_finConciliacionBancaria_NoContabilizados " + this.ToString(mibanco) + @", " + this.ToString(Mes) + @", " + this.ToString(Agno);
        }

        public void GetMov_Contabilizados_SqlCommand(object sender, EventArgs e)
        {
            // Returns the ledger entries booked against the chosen account in the chosen month.
            this.Mov_Contabilizados.SqlCommand = "execute sp_finConciliacionBancaria_Contabilizados " + this.ToString(mibanco) + @", " + this.ToString(Mes) + @", " + this.ToString(Agno);
}
		#endregion SqlCommands

        #region DataSources
        /// <summary>
        /// Company header row returned by sp_Registro_Sel. Each property converts the raw column
        /// value to its declared type through StiReport.ChangeType, so the report reads typed
        /// values from the underlying row.
        /// </summary>
        public class sp_Registro_SelDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public sp_Registro_SelDataSource() : 
                    base("CONECCIONAPRIXUS", "sp_Registro_Sel", "sp_Registro_Sel", "", true, false, 30)
            {
            }

            public virtual System.Int32 idcomuna
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["idcomuna"], typeof(System.Int32), true);
                }
            }
            public virtual System.String empresa
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["empresa"], typeof(System.String), true);
                }
            }
            public virtual System.Int32 rutemp
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["rutemp"], typeof(System.Int32), true);
                }
            }
            public virtual System.String digemp
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["digemp"], typeof(System.String), true);
                }
            }
            public virtual System.String diremp
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["diremp"], typeof(System.String), true);
                }
            }
            public virtual System.Int32 regemp
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["regemp"], typeof(System.Int32), true);
                }
            }
            public virtual System.String ciudad
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["ciudad"], typeof(System.String), true);
                }
            }
            public virtual System.String fonemp1
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["fonemp1"], typeof(System.String), true);
                }
            }
            public virtual System.String faxemp1
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["faxemp1"], typeof(System.String), true);
                }
            }
            public virtual System.String emaemp
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["emaemp"], typeof(System.String), true);
                }
            }
            public virtual System.String giremp
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["giremp"], typeof(System.String), true);
                }
            }
            public virtual System.String Comuna
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["Comuna"], typeof(System.String), true);
                }
            }
            public virtual byte[] imagen1
            {
                get
                {
                    return (byte[])StiReport.ChangeType(this["imagen1"], typeof(byte[]), true);
                }
            }
            public virtual System.String codigo_postal
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["codigo_postal"], typeof(System.String), true);
                }
            }
            public virtual System.Int32 codigo_actividad
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["codigo_actividad"], typeof(System.Int32), true);
                }
            }
            public virtual System.String nombre_rep
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["nombre_rep"], typeof(System.String), true);
                }
            }
            public virtual System.Int32 rut_rep
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["rut_rep"], typeof(System.Int32), true);
                }
            }
            public virtual System.String dv_rep
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["dv_rep"], typeof(System.String), true);
                }
            }
            public virtual System.String giro
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["giro"], typeof(System.String), true);
                }
            }
            public virtual System.String oficina_sii
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["oficina_sii"], typeof(System.String), true);
                }
            }
            public virtual System.DateTime fecha_resol
            {
                get
                {
                    return (System.DateTime)StiReport.ChangeType(this["fecha_resol"], typeof(System.DateTime), true);
                }
            }
            public virtual System.Int32 numero_resol
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["numero_resol"], typeof(System.Int32), true);
                }
            }
            public virtual System.String observaciones
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["observaciones"], typeof(System.String), true);
                }
            }
            public virtual System.String nombre_fantasia
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["nombre_fantasia"], typeof(System.String), true);
                }
            }
        }
        /// <summary>
        /// Branch list including the synthetic code 0 row; codsuc is read as Int64 so the literal 0
        /// and the stored codes share one type.
        /// </summary>
        public class priSucursalesDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public priSucursalesDataSource() : 
                    base("CONECCIONAPRIXUS", "priSucursales", "priSucursales", "", true, false, 30)
            {
            }

            public virtual System.Int64 codsuc
            {
                get
                {
                    return (System.Int64)StiReport.ChangeType(this["codsuc"], typeof(System.Int64), true);
                }
            }
            public virtual System.String nomsuc
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["nomsuc"], typeof(System.String), true);
                }
            }
        }
        /// <summary>
        /// Single row describing the selected bank account.
        /// </summary>
        public class DatosMiBancoDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public DatosMiBancoDataSource() : 
                    base("CONECCIONAPRIXUS", "DatosMiBanco", "DatosMiBanco", "", true, false, 30)
            {
            }

            public virtual System.Int32 id_misbancos
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["id_misbancos"], typeof(System.Int32), true);
                }
            }
            public virtual System.String descripcion
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["descripcion"], typeof(System.String), true);
                }
            }
        }
        /// <summary>
        /// All bank accounts offered for selection, each with its id and a combined description.
        /// </summary>
        public class cobMisBancosDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public cobMisBancosDataSource() : 
                    base("CONECCIONAPRIXUS", "cobMisBancos", "cobMisBancos", "", true, false, 30)
            {
            }

            public virtual System.Int32 id_misbancos
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["id_misbancos"], typeof(System.Int32), true);
                }
            }
            public virtual System.String descripcion
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["descripcion"], typeof(System.String), true);
                }
            }
        }
        /// <summary>
        /// Bank statement lines returned by sp_finConciliacionBancariaInf for the chosen account,
        /// month and year. Amounts here are integers (monto as Int64, cargos and abonos as Int32),
        /// unlike the Decimal amounts in the ledger sources; built with DECIMALES they are Decimal.
        /// </summary>
        public class CartolaDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public CartolaDataSource() : 
                    base("CONECCIONAPRIXUS", "Cartola", "Cartola", "", true, false, 30)
            {
            }

            public virtual System.DateTime fecha
            {
                get
                {
                    return (System.DateTime)StiReport.ChangeType(this["fecha"], typeof(System.DateTime), true);
                }
            }
            public virtual System.Int32 tipoConcepto
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["tipoConcepto"], typeof(System.Int32), true);
                }
            }
            public virtual System.Int32 concepto
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["concepto"], typeof(System.Int32), true);
                }
            }
            public virtual System.String descripcion
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["descripcion"], typeof(System.String), true);
                }
            }
            public virtual System.Int64 Num_Cheque
            {
                get
                {
                    return (System.Int64)StiReport.ChangeType(this["Num_Cheque"], typeof(System.Int64), true);
                }
            }
            public virtual System.Int32 rut
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["rut"], typeof(System.Int32), true);
                }
            }
#if DECIMALES
            public virtual System.Decimal monto
            {
                get
                {
                    return (System.Decimal)StiReport.ChangeType(this["monto"], typeof(System.Decimal), true);
                }
            }
            public virtual System.Decimal cargos
            {
                get
                {
                    return (System.Decimal)StiReport.ChangeType(this["cargos"], typeof(System.Decimal), true);
                }
            }
            public virtual System.Decimal abonos
            {
                get
                {
                    return (System.Decimal)StiReport.ChangeType(this["abonos"], typeof(System.Decimal), true);
                }
            }
#else
            /// <summary>
            /// Read as Int64, so it holds whole amounts only; a fractional value from the procedure
            /// would be converted by ChangeType rather than kept as is.
            /// </summary>
            public virtual System.Int64 monto
            {
                get
                {
                    return (System.Int64)StiReport.ChangeType(this["monto"], typeof(System.Int64), true);
                }
            }
            /// <summary>
            /// Int32 unlike monto, so a single charge or credit must fit in the Int32 range.
            /// </summary>
            public virtual System.Int32 cargos
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["cargos"], typeof(System.Int32), true);
                }
            }
            public virtual System.Int32 abonos
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["abonos"], typeof(System.Int32), true);
                }
            }
#endif
            public virtual System.Int32 tipo
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["tipo"], typeof(System.Int32), true);
                }
            }
            public virtual System.Int32 orden
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["orden"], typeof(System.Int32), true);
                }
            }
            public virtual System.DateTime fecha2
            {
                get
                {
                    return (System.DateTime)StiReport.ChangeType(this["fecha2"], typeof(System.DateTime), true);
                }
            }
        }
        /// <summary>
        /// Month list with number and Spanish name, used for month selection.
        /// </summary>
        public class MesesDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public MesesDataSource() : 
                    base("CONECCIONAPRIXUS", "Meses", "Meses", "", true, false, 30)
            {
            }

            public virtual System.Int32 codmes
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["codmes"], typeof(System.Int32), true);
                }
            }
            public virtual System.String descmes
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["descmes"], typeof(System.String), true);
                }
            }
        }
        /// <summary>
        /// Years available for selection, including the two years following the latest stored year.
        /// </summary>
        public class AnosDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public AnosDataSource() : 
                    base("CONECCIONAPRIXUS", "Anos", "Anos", "", true, false, 30)
            {
            }

            public virtual System.Int32 agno
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["agno"], typeof(System.Int32), true);
                }
            }
        }
        /// <summary>
        /// One-column result holding the account balance at the start of the chosen month.
        /// </summary>
        public class sp_Fin_SaldoInicialDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public sp_Fin_SaldoInicialDataSource() : 
                    base("CONECCIONAPRIXUS", "sp_Fin_SaldoInicial", "sp_Fin_SaldoInicial", "", true, false, 30)
            {
            }

            public virtual System.Int64 Saldo_Inicial
            {
                get
                {
                    return (System.Int64)StiReport.ChangeType(this["Saldo_Inicial"], typeof(System.Int64), true);
                }
            }
        }
        /// <summary>
        /// Statement movements not yet booked, with amounts as Decimal.
        /// </summary>
        public class Mov_No_ContablilizadosDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public Mov_No_ContablilizadosDataSource() : 
                    base("CONECCIONAPRIXUS", "Mov_No_Contablilizados", "Mov_No_Contablilizados", "", true, false, 30)
            {
            }

            public virtual System.Int32 id
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["id"], typeof(System.Int32), true);
                }
            }
            public virtual System.Int32 id_MisBancos
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["id_MisBancos"], typeof(System.Int32), true);
                }
            }
            public virtual System.DateTime fecha
            {
                get
                {
                    return (System.DateTime)StiReport.ChangeType(this["fecha"], typeof(System.DateTime), true);
                }
            }
            public virtual System.Int32 tipoConcepto
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["tipoConcepto"], typeof(System.Int32), true);
                }
            }
            public virtual System.String descTipoConcepto
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["descTipoConcepto"], typeof(System.String), true);
                }
            }
            public virtual System.Int32 concepto
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["concepto"], typeof(System.Int32), true);
                }
            }
            public virtual System.Decimal monto
            {
                get
                {
                    return (System.Decimal)StiReport.ChangeType(this["monto"], typeof(System.Decimal), true);
                }
            }
            public virtual System.String descripcion
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["descripcion"], typeof(System.String), true);
                }
            }
            public virtual System.String nomConcepto
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["nomConcepto"], typeof(System.String), true);
                }
            }
        }
        /// <summary>
        /// Booked ledger lines for the account; debe and haber carry the debit and credit sides as
        /// Decimal.
        /// </summary>
        public class Mov_ContabilizadosDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            public Mov_ContabilizadosDataSource() : 
                    base("CONECCIONAPRIXUS", "Mov_Contabilizados", "Mov_Contabilizados", "", true, false, 30)
            {
            }

            public virtual System.DateTime fecha
            {
                get
                {
                    return (System.DateTime)StiReport.ChangeType(this["fecha"], typeof(System.DateTime), true);
                }
            }
            public virtual System.Int32 tipo
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["tipo"], typeof(System.Int32), true);
                }
            }
            public virtual System.String nomTipoComprobante
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["nomTipoComprobante"], typeof(System.String), true);
                }
            }
            public virtual System.Int64 numero
            {
                get
                {
                    return (System.Int64)StiReport.ChangeType(this["numero"], typeof(System.Int64), true);
                }
            }
            public virtual System.Int32 linea
            {
                get
                {
                    return (System.Int32)StiReport.ChangeType(this["linea"], typeof(System.Int32), true);
                }
            }
            public virtual System.String cuenta
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["cuenta"], typeof(System.String), true);
                }
            }
            public virtual System.Decimal debe
            {
                get
                {
                    return (System.Decimal)StiReport.ChangeType(this["debe"], typeof(System.Decimal), true);
                }
            }
            public virtual System.Decimal haber
            {
                get
                {
                    return (System.Decimal)StiReport.ChangeType(this["haber"], typeof(System.Decimal), true);
                }
            }
            public virtual System.String nomCuenta
            {
                get
                {
                    return (System.String)StiReport.ChangeType(this["nomCuenta"], typeof(System.String), true);
                }
            }
        }
        #endregion DataSources
    }
}
