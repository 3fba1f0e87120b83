/*
 * Saves the lines entered in dgvRendicion and writes the records tied to them. The save button
 * runs Validaciones and Grabar. Depending on formaPago and tipo, it then writes one payment per
 * grid line through unCancelacion and one FinPagoDetalle row per grid line inside a single
 * transaction. Finally it sets a shared accounting-detail flag and closes the form. Each routine
 * reads the grid line by line and stops before the last row. Elimina removes a settlement and its
 * payment detail through two stored procedures. Errors are shown with MdlVariables.Alerta_Msgbox
 * and swallowed rather than thrown.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DevComponents.DotNetBar;
using PrixusUtiles;
using StimulsoftAnalitica.Cls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Finanzas
{
    public partial class FrmRendicion : Office2007RibbonForm
    {
        /// <summary>
        /// Order matters here. Validate first, then save: Grabar removes the earlier settlement when editing, once its own
        /// checks pass. The follow-up records are written only after Grabar succeeds.
        /// </summary>
        private void ButtonX2_Click(object sender, EventArgs e)
        {
            if ( Validaciones() )
            {
                if ( Grabar() )
                {
                    num_DoctoEnCero = false;
                    // Payments are written only when formaPago is above zero, and payment detail
                    // only for tipo 2; failures inside either are shown in an alert but do not
                    // stop the form from closing.
                    if ( formaPago > 0 )
                        IngresaPagos();
                    if ( tipo == 2 )
                        IngresaFinPagoDetalle();
                    // Any non-zero contaAutomatico turns the shared grabaDetalleContable flag on;
                    // zero turns it off.
                    if ( parametros.contaAutomatico != 0 )
                    {
                        MdlVariables.grabaDetalleContable = true;
                    }
                    else
                    {
                        MdlVariables.grabaDetalleContable = false;
                    }

                    Close();
                }
            }
        }

        private void IngresaFinPagoDetalle()
        {
            // Both are declared outside the try so finally can dispose them even when opening or a
            // command fails; disposing an uncommitted SqlTransaction rolls it back, so a failure
            // on any row leaves none of the rows inserted.
            SqlConnection cn = null;
            SqlTransaction myTrans = null;
            try
            {
                // Crear y abrir una conexión
                cn = new SqlConnection(MdlVariables.StrCon);
                var cmd = cn.CreateCommand();
                string query;
                cn.Open();
                myTrans = cn.BeginTransaction(IsolationLevel.ReadCommitted);
                cmd.Connection = cn;
                cmd.Transaction = myTrans;
                foreach (DataGridViewRow row in dgvRendicion.Rows)
                {
                    // The grid's last row is skipped, as in IngresaPagos and the Enter handling.
                    if ( row.Index == checked ( dgvRendicion.Rows.Count - 1 ) )
                    {
                        break;
                    }

                    decimal monto = Conversions.ToDecimal ( row.Cells["monto"].Value );
                    string num_docto = Conversions.ToString ( row.Cells["num_docto"].Value );
                    string combotipo = Conversions.ToString ( row.Cells["combotipo"].Value );
                    // MONTOPAGO takes the form's whole total on every line, while MONTODOCTO takes
                    // the line's own monto.
                    string sumaTotal = TxtTotal.Text;
                    // The same command is reused for every row, so the previous row's parameters
                    // are cleared before new ones are added.
                    cmd.Parameters.Clear();
                    query = " INSERT INTO FinPagoDetalle ( ";
                    query += $" IDPAGO ";
                    query += $" ,TIPODOCTO ";
                    query += $" ,NUMDOCTO ";
                    query += $" ,MONTODOCTO ";
                    query += $" ,MONTOPAGO ";
                    query += $" ,IMPORTADO ";
                    query += $")";
                    query = query + " VALUES ( @IDPAGO";
                    cmd.Parameters.AddWithValue("@IDPAGO", IDPAGO);
                    query = query + " ,@TIPODOCTO";
                    // The type code is stored with a zero prepended; for example, combotipo 33
                    // becomes 033.
                    cmd.Parameters.AddWithValue("@TIPODOCTO", "0" + combotipo);
                    query = query + " ,@NUMDOCTO";
                    // A null document number is sent as DBNull.Value so the column receives SQL
                    // NULL.
                    cmd.Parameters.AddWithValue("@NUMDOCTO", (object)num_docto ?? DBNull.Value);
                    query = query + " ,@MONTODOCTO";
                    query = query + " ,@MONTOPAGO";
                    // PermitirDecimales selects between the F2 and F0 formatters for both amounts;
                    // the parameters are matched by name, so adding them after the placeholders is
                    // fine.
                    if ( parametros.PermitirDecimales )
                    {
                        cmd.Parameters.AddWithValue("@MONTODOCTO", PrixusUtiles.DefaultValuesExtensions.F2_FormattedValue ( monto ));
                        cmd.Parameters.AddWithValue("@MONTOPAGO", PrixusUtiles.DefaultValuesExtensions.F2_FormattedValue ( sumaTotal.ToString () ));
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@MONTODOCTO", PrixusUtiles.DefaultValuesExtensions.F0_FormattedValue ( monto ));
                        cmd.Parameters.AddWithValue("@MONTOPAGO", PrixusUtiles.DefaultValuesExtensions.F0_FormattedValue ( sumaTotal.ToString () ));
                    }

                    // IMPORTADO is written as the literal 1 rather than as a parameter.
                    query += $" ,1";
                    query += $" )";
                    cmd.CommandText = query ;
                    cmd.Transaction = myTrans;
                    cmd.ExecuteNonQuery();
                }

                // Commit runs once after all rows, so the inserts succeed or fail together.
                myTrans.Commit();
            }
            catch ( Exception ex )
            {
                var projectError = ex;
                MdlVariables.Alerta_Msgbox(projectError.Message, "Alerta");
                ProjectData.ClearProjectError();
            }
            finally
            {
                myTrans?.Dispose();
                cn?.Dispose();
            }
        }

        private bool Elimina()
        {
            bool functionReturnValue;
            try
            {
                // The settlement is deleted first by id_rendicionCartola, and the payment detail
                // tied to id is removed only if that call succeeds. The method returns the second
                // call's result, or false when the first call fails or an exception occurs.
                string query = "sp_finRendicion_Delete " + Conversions.ToString ( id_rendicionCartola );
                if ( myBD.EjecutarSQL(query) )
                {
                    query = "sp_finEliminaPagoDetalle_Cartola " + Conversions.ToString ( id );
                    functionReturnValue = myBD.EjecutarSQL(query);
                }
                else
                {
                    functionReturnValue = false;
                }
            }
            catch ( Exception ex )
            {
                var projectError = ex;
                MdlVariables.Alerta_Msgbox(projectError.Message, "Alerta");
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }

        public bool IngresaPagos()
        {
            bool grabado = default;
            {
                try
                {
                    unCancelacion.ID = Conversions.ToString(0);
                    // The new payment id is the largest idPago plus one, or 1 when
                    // cobPagoDocumentos is empty; every line saved below shares this IdPago.
                    unCancelacion.IdPago = Conversions.ToInteger ( myBD.obtenerEscalar ( "SELECT ISNULL(MAX(idPago), 0) + 1 FROM cobPagoDocumentos" ) );
                    unCancelacion.tippag = 1L;
                    unCancelacion.banco = Conversions.ToString(idBanco);
                    unCancelacion.fpago = formaPago;
                    unCancelacion.serie = "0";
                    unCancelacion.fecha = Conversions.ToDate ( Microsoft.VisualBasic.DateAndTime.Today.ToString ( "dd/MM/yyyy" ) );
                    unCancelacion.bancodep = idBanco;
                    // fechamov takes the date in datos[11] with its time part dropped by
                    // formatting and reparsing, and falls back to today when that entry is null.
                    if ( !Information.IsNothing ( datos[11] ) )
                        unCancelacion.fechamov = Conversions.ToDate ( Conversions.ToDate ( datos[11] ).ToString ( "dd/MM/yyyy" ) );
                    else
                        unCancelacion.fechamov = Microsoft.VisualBasic.DateAndTime.Today;
                    unCancelacion.fechadep = Microsoft.VisualBasic.DateAndTime.Today;
                    unCancelacion.cdeposito = "s";
                    unCancelacion.totpag = Conversions.ToLong(TxtTotal.Text);
                    unCancelacion.idCartola = id;
                    unCancelacion.ImportadorCartola = 1;
                    unCancelacion.salgopago = 0L;
                    // The header fields set above stay the same for each line; only the document
                    // fields are overwritten before each Grabar call.
                    foreach (DataGridViewRow row in dgvRendicion.Rows)
                    {
                        if ( row.Index == checked ( dgvRendicion.Rows.Count - 1 ) )
                        {
                            break;
                        }

                        unCancelacion.ndocumento = Conversions.ToLong ( row.Cells["num_docto"].Value );
                        unCancelacion.tipo = Conversions.ToLong ( row.Cells["combotipo"].Value );
                        unCancelacion.monto = Conversions.ToDouble ( row.Cells["monto"].Value );
                        // A ctacte that is null or "0" clears rut and dv, so the previous line's
                        // values are not carried into this one.
                        if ( !Information.IsNothing ( RuntimeHelpers.GetObjectValue ( row.Cells["ctacte"].Value ) ) & Operators.CompareString ( Conversions.ToString(row.Cells["ctacte"].Value), "0", false ) != 0 )
                        {
                            unCancelacion.rut = Conversions.ToString(row.Cells["ctacte"].Value);
                            unCancelacion.dv = MdlVariables.dv ( unCancelacion.rut );
                        }
                        else
                        {
                            unCancelacion.rut = default;
                            unCancelacion.dv = default;
                        }

                        unCancelacion.vencimiento = Conversions.ToDate(row.Cells["fecven"].Value);
                        unCancelacion.glosa = Conversions.ToString(row.Cells["glosa_linea"].Value);
                        // grabado is overwritten on each line, so only the last line's result
                        // decides whether the follow-up below runs.
                        grabado = unCancelacion.Grabar();
                    }

                    if ( grabado )
                    {
                        // After a successful save the data is refreshed, and the cartola and
                        // settlement ids are stored in MdlVariables.
                        ActualizaDatos();
                        MdlVariables.cartola = id;
                        MdlVariables.rendicion = id_rendicionCartola;
                    }
                }
                catch ( Exception ex )
                {
                    var projectError = ex;
                    MdlVariables.Alerta_Msgbox(projectError.Message, "Alerta");
                    ProjectData.ClearProjectError();
                }
            }

            return grabado;
        }
    }
}
