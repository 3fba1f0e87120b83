/*
 * Declares typed row accessors for two stored-procedure data sources that belong to the Report
 * class. Each nested class hands a connection name, procedure name and query settings to the
 * StiSqlSource base constructor. The report engine runs the query and moves through the rows; the
 * properties here only read whichever row is current. Every getter looks its column up by name
 * through the source's indexer, converts the raw value with StiReport.ChangeType to the declared
 * .NET type and casts the result. Both sources name the same dictionary connection but keep their
 * own result sets.
 */
namespace Reports
{
    using System;
    using System.Drawing.Printing;
    using Stimulsoft.Controls;
    using Stimulsoft.Base;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Dialogs;
    using Stimulsoft.Report.Components;
    using Stimulsoft.Report.Print;
    using Stimulsoft.Report.Export;
    using Stimulsoft.DataVisualization;
    
    public partial class Report : Stimulsoft.Report.StiReport
    {
        /// <summary>
        /// Data source over the sp_conAnalisisCtaCte procedure, with one read-only property per
        /// result column that report expressions can bind to.
        /// </summary>
        public class sp_conAnalisisCtaCteDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            /// <summary>
            /// The first argument is the dictionary connection name. The procedure name is given
            /// twice, as the source name and as its alias. The boolean pair asks for a connection
            /// when the report starts and no reconnect on each row. The final 100 is the command
            /// timeout in seconds, against 30 for the sp_Registro_Sel source below.
            /// </summary>
            public sp_conAnalisisCtaCteDataSource() : 
                    base("ConexiónPrixusAlremex", "sp_conAnalisisCtaCte", "sp_conAnalisisCtaCte", "", true, false, 100)
            {
            }
            
            /// <summary>
            /// The value is fetched and converted on every access, with nothing cached, so it
            /// always reflects the row the engine is currently positioned on.
            /// </summary>
            public virtual string cuenta
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["cuenta"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// Declared int, while numero, vencido and codcob are long. A column value outside the
            /// int range cannot be held by this property, so widening it means changing the
            /// declared type and the ChangeType target together.
            /// </summary>
            public virtual int rut
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["rut"], typeof(int), true)));
                }
            }
            
            /// <summary>
            /// Read as a separate string column from rut, and the two are not combined here; the
            /// registro source repeats the same pairing in rutemp/digemp and rut_rep/dv_rep.
            /// </summary>
            public virtual string dv
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["dv"], typeof(string), true)));
                }
            }

            public virtual string nomcte
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["nomcte"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// Converted to int like rut; the cast must match the type passed to ChangeType, or the
            /// unboxing cast fails at run time.
            /// </summary>
            public virtual int tipo
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["tipo"], typeof(int), true)));
                }
            }
            
            /// <summary>
            /// Read as long; numero_resol in the registro source is a different column and is
            /// declared int.
            /// </summary>
            public virtual long numero
            {
                get
                {
                    return ((long)(StiReport.ChangeType(this["numero"], typeof(long), true)));
                }
            }
            
            /// <summary>
            /// Converted to DateTime. This column and fechadoc further down are distinct columns,
            /// and each key must match the procedure's result-set name exactly as spelled.
            /// </summary>
            public virtual System.DateTime fechaven
            {
                get
                {
                    return ((System.DateTime)(StiReport.ChangeType(this["fechaven"], typeof(System.DateTime), true)));
                }
            }
            
            public virtual string glosa_linea
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["glosa_linea"], typeof(string), true)));
                }
            }
            
            public virtual string alias_doc
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["alias_doc"], typeof(string), true)));
                }
            }

            /// <summary>
            /// Declared int, whereas vencido is long, so the two amounts do not share a range; a
            /// total that mixes them in an expression follows C# promotion to long.
            /// </summary>
            public virtual int saldo
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["saldo"], typeof(int), true)));
                }
            }
            
            /// <summary>
            /// An int read straight from the result set; nothing in this class computes it from
            /// fechaven.
            /// </summary>
            public virtual int dias_mora
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["dias_mora"], typeof(int), true)));
                }
            }
            
            /// <summary>
            /// tramo1 through tramo6 are six separate int columns with identical getters. Adding
            /// another means a new property here and a matching column in the procedure output.
            /// </summary>
            public virtual int tramo1
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["tramo1"], typeof(int), true)));
                }
            }
            
            public virtual int tramo2
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["tramo2"], typeof(int), true)));
                }
            }
            
            public virtual int tramo3
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["tramo3"], typeof(int), true)));
                }
            }
            
            public virtual int tramo4
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["tramo4"], typeof(int), true)));
                }
            }
            
            public virtual int tramo5
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["tramo5"], typeof(int), true)));
                }
            }

            public virtual int tramo6
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["tramo6"], typeof(int), true)));
                }
            }

            /// <summary>
            /// The only mixed-case key in this source. The indexer string is passed to the base
            /// class verbatim, so it has to keep the same spelling the procedure returns.
            /// </summary>
            public virtual string NombreCuenta
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["NombreCuenta"], typeof(string), true)));
                }
            }

            /// <summary>
            /// Declared long, unlike saldo and the tramo columns, so values past the int range are
            /// still readable here.
            /// </summary>
            public virtual long vencido
            {
                get
                {
                    return ((long)(StiReport.ChangeType(this["vencido"], typeof(long), true)));
                }
            }

            public virtual string nomdoc
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["nomdoc"], typeof(string), true)));
                }
            }

            /// <summary>
            /// long key read alongside the string cobrador column; the two are independent
            /// properties and are not joined or checked against each other here.
            /// </summary>
            public virtual long codcob
            {
                get
                {
                    return ((long)(StiReport.ChangeType(this["codcob"], typeof(long), true)));
                }
            }

            public virtual string cobrador
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["cobrador"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// Last property of this source, converted to DateTime in the same way as fechaven.
            /// </summary>
            public virtual System.DateTime fechadoc
            {
                get
                {
                    return ((System.DateTime)(StiReport.ChangeType(this["fechadoc"], typeof(System.DateTime), true)));
                }
            }
        }
        
        /// <summary>
        /// Data source over sp_Registro_Sel on the same connection as sp_conAnalisisCtaCte,
        /// exposing its columns as typed read-only properties.
        /// </summary>
        public class sp_Registro_SelDataSource : Stimulsoft.Report.Dictionary.StiSqlSource
        {
            /// <summary>
            /// Same connection and connect flags as the other source; only the procedure name and
            /// the 30-second command timeout differ.
            /// </summary>
            public sp_Registro_SelDataSource() : 
                    base("ConexiónPrixusAlremex", "sp_Registro_Sel", "sp_Registro_Sel", "", true, false, 30)
            {
            }
            
            /// <summary>
            /// int column; the string Comuna property near the end of this class is read separately
            /// and is not derived from it.
            /// </summary>
            public virtual int idcomuna
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["idcomuna"], typeof(int), true)));
                }
            }
            
            public virtual string empresa
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["empresa"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// rutemp is read as int and digemp as string, mirroring rut/dv in the other source.
            /// </summary>
            public virtual int rutemp
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["rutemp"], typeof(int), true)));
                }
            }
            
            public virtual string digemp
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["digemp"], typeof(string), true)));
                }
            }
            
            public virtual string diremp
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["diremp"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// Converted to int, while the neighbouring ciudad and diremp columns stay strings.
            /// </summary>
            public virtual int regemp
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["regemp"], typeof(int), true)));
                }
            }
            
            public virtual string ciudad
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["ciudad"], typeof(string), true)));
                }
            }
            
            public virtual string fonemp1
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["fonemp1"], typeof(string), true)));
                }
            }
            
            public virtual string faxemp1
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["faxemp1"], typeof(string), true)));
                }
            }
            
            public virtual string emaemp
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["emaemp"], typeof(string), true)));
                }
            }
            
            public virtual string giremp
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["giremp"], typeof(string), true)));
                }
            }
            
            public virtual string codigo_postal
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["codigo_postal"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// Declared int, unlike codigo_postal just above, which is kept as a string and so is
            /// never converted to a number here.
            /// </summary>
            public virtual int codigo_actividad
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["codigo_actividad"], typeof(int), true)));
                }
            }
            
            public virtual string nombre_rep
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["nombre_rep"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// Another int/string pair with dv_rep, read in the same way as rutemp and digemp.
            /// </summary>
            public virtual int rut_rep
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["rut_rep"], typeof(int), true)));
                }
            }
            
            public virtual string dv_rep
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["dv_rep"], typeof(string), true)));
                }
            }
            
            public virtual string giro
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["giro"], typeof(string), true)));
                }
            }
            
            public virtual string oficina_sii
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["oficina_sii"], typeof(string), true)));
                }
            }
            
            /// <summary>
            /// Converted to DateTime and read independently of numero_resol.
            /// </summary>
            public virtual System.DateTime fecha_resol
            {
                get
                {
                    return ((System.DateTime)(StiReport.ChangeType(this["fecha_resol"], typeof(System.DateTime), true)));
                }
            }
            
            /// <summary>
            /// Declared int, unlike numero in the other source, which is long.
            /// </summary>
            public virtual int numero_resol
            {
                get
                {
                    return ((int)(StiReport.ChangeType(this["numero_resol"], typeof(int), true)));
                }
            }
            
            public virtual string observaciones
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["observaciones"], typeof(string), true)));
                }
            }

            /// <summary>
            /// Capitalised key, used verbatim in the indexer like NombreCuenta in the other source.
            /// </summary>
            public virtual string Comuna
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["Comuna"], typeof(string), true)));
                }
            }

            /// <summary>
            /// Last column mapped for this source; any further column the procedure returns is
            /// reachable only through the indexer, not through a typed property.
            /// </summary>
            public virtual string nombre_fantasia
            {
                get
                {
                    return ((string)(StiReport.ChangeType(this["nombre_fantasia"], typeof(string), true)));
                }
            }
        }
    }
}
