/*
 * Rental and finance actions behind the main menu form. A grid of voucher lines is written as
 * accounting voucher entries. Double-clicking a row of the property or contract grid opens its
 * detail form, or brings an already open one to the front. Checked properties and contracts are
 * deleted only when no other table still refers to them. Grid Tag values act as "already loaded"
 * flags, so combo events don't refilter while a grid is being set up. A background loop checks the
 * user's session token every three seconds and closes the application if the session moves to
 * another machine or ends.
 */
namespace Finanzas
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Writes the voucher through the shared Comprobante object, one GrabarComprobante call per
        /// grid row whose cuenta cell holds a value. The header fields are set once and reused by
        /// every line; the line fields are overwritten on each pass. Each account is read from
        /// planCuentas for the period in TxbPeriodoMov, and its flags decide which row values are
        /// kept. Returns true if at least one row was saved, so a later failing row does not turn
        /// the result back to false. An empty grid, or one where every cuenta is null, returns
        /// false.
        /// </summary>
        private bool GrabarComprobanteMov()
        {
            bool grabado = false;
            // These header values are assigned before the loop and are never changed inside it, so
            // every line written for this voucher carries them.
            Comprobante.tipo = Conversions.ToString(3);
            Comprobante.clasificacion = Conversions.ToString(1);
            // fecha comes from the local clock as a short date, while Fecing takes the server date
            // held in MdlVariables.FechaSrv.
            Comprobante.fecha = DateAndTime.Now.ToShortDateString();
            Comprobante.glosa = "ARRIENDOS POR COBRAR";
            Comprobante.Fecing = MdlVariables.FechaSrv;
            foreach (DataGridViewRow r in (IEnumerable)DgvComprobantes.Rows)
            {
                // Rows without an account, such as the grid's blank new row, are skipped entirely
                // and produce no voucher line.
                if (!Information.IsDBNull(r.Cells["cuenta"].Value) & !Information.IsNothing(r.Cells["cuenta"].Value))
                {
                    planCuentas.Cuenta = Conversions.ToString(r.Cells["cuenta"].Value);
                    planCuentas.Periodo = Convert.ToInt32(TxbPeriodoMov.Value);
                    // Leer must run before the Marca flags are tested below, because those flags
                    // decide whether the row's ctacte, document and business unit values are kept.
                    planCuentas.Leer(false);
                    // Line numbers follow the row's grid position, not a running count of saved
                    // lines. If row 1 has no account, rows 0 and 2 are saved as lines "1" and "3".
                    Comprobante.linea = Conversions.ToString(unchecked(r.Index + 1));
                    Comprobante.cuenta = Conversions.ToString(r.Cells["cuenta"].Value);
                    if (ParametrosFin.PermitirDecimales)
                    {
                        decimal Debe = default(decimal);
                        decimal Haber = default(decimal);
                        // With decimals allowed, the cell's amount is taken as it is; 1250.50 keeps its
                        // cents and is then written as "1250,50".
                        Debe = Conversions.ToDecimal(r.Cells["debe"].Value);
                        Haber = Conversions.ToDecimal(r.Cells["haber"].Value);
                        Comprobante.debe = Debe.ToString().Replace(".", ",");
                        Comprobante.haber = Haber.ToString().Replace(".", ",");
                    }
                    else
                    {
                        // Without decimals, the cell's text has its dots removed and a ",0000"
                        // suffix cut off. A value shown as "1.250,0000" becomes "1250", while
                        // "1250,5000" keeps its ",5000".
                        Comprobante.debe = r.Cells["debe"].Value.ToString().Replace(".", "").Replace(",0000", "");
                        Comprobante.haber = r.Cells["haber"].Value.ToString().Replace(".", "").Replace(",0000", "");
                    }

                    // Each DBNull default is written back into the grid cell itself, so after
                    // saving the grid shows 0 or an empty date where the cell was null.
                    if (Information.IsDBNull(r.Cells["ctacte"].Value))
                        r.Cells["ctacte"].Value = 0;

                    if (Information.IsDBNull(r.Cells["tipo_docto"].Value))
                        r.Cells["tipo_docto"].Value = 0;

                    if (Information.IsDBNull(r.Cells["num_docto"].Value))
                        r.Cells["num_docto"].Value = 0;

                    if (Information.IsDBNull(r.Cells["vencimiento"].Value))
                        r.Cells["vencimiento"].Value = "";

                    if (Information.IsDBNull(r.Cells["uni_negocio"].Value))
                        r.Cells["uni_negocio"].Value = 0;




                    // Interaction.IIf evaluates both of its branches, so the cell's ToString runs
                    // even when the account flag is 0; the DBNull defaults above keep that call
                    // from failing. If MarcaDocumento is 0, the line gets tipo_docto "0",
                    // num_docto "0" and an empty vencimiento, whatever the row holds.
                    Comprobante.ctacte = Conversions.ToString(Interaction.IIf(planCuentas.MarcaCtacte == 0, 0, r.Cells["ctacte"].Value.ToString()));
                    Comprobante.tipo_docto = Conversions.ToString(Interaction.IIf(planCuentas.MarcaDocumento == 0, 0, r.Cells["tipo_docto"].Value));
                    Comprobante.num_docto = Conversions.ToString(Interaction.IIf(planCuentas.MarcaDocumento == 0, 0, r.Cells["num_docto"].Value));
                    Comprobante.vencimiento = Conversions.ToString(Interaction.IIf(planCuentas.MarcaDocumento == 0, "", r.Cells["vencimiento"].Value.ToString()));
                    // analisis, item, moneda and tasa_cambio are fixed at "0" on every line
                    // written here.
                    Comprobante.analisis = Conversions.ToString(0);
                    Comprobante.item = Conversions.ToString(0);
                    // Like the others, uni_negocio gets a DBNull default above, so a null cell
                    // on a flagged account reaches ToLong as 0.
                    Comprobante.uni_negocio = Conversions.ToLong(Interaction.IIf(planCuentas.MarcaNegocio == 0, 0, r.Cells["uni_negocio"].Value.ToString()));
                    Comprobante.moneda = Conversions.ToString(0);
                    Comprobante.tasa_cambio = Conversions.ToString(0);
                    // glosa_linea gets no DBNull default above, so a DBNull cell reaches this
                    // ToString unchanged.
                    Comprobante.glosa_linea = r.Cells["glosa_linea"].Value.ToString();
                    Comprobante.sistema = "FIN";

                    // Each row is saved on its own. A true result only sets the flag and is never
                    // undone, so earlier lines stay saved when a later one fails.
                    if (Comprobante.GrabarComprobante())
                        grabado = true;
                }
            }

            return grabado;
        }

        private void BtnContabilizarMov_Click(object sender, EventArgs e)
        {
            ContabilizarMov();
        }

        /// <summary>
        /// Show followed by Activate brings the project's default FrmRecDesc instance to the front
        /// when it is already open.
        /// </summary>
        private void BtnRecDesc_Click(object sender, EventArgs e)
        {
            Finanzas.My.MyProject.Forms.FrmRecDesc.Show();
            Finanzas.My.MyProject.Forms.FrmRecDesc.Activate();
        }

        private void BtnRecDescMaestro_Click(object sender, EventArgs e)
        {
            Finanzas.My.MyProject.Forms.FrmRecargosDectosMaestro.Show();
            Finanzas.My.MyProject.Forms.FrmRecargosDectosMaestro.Activate();
        }

        /// <summary>
        /// Opens the detail form for the double-clicked property, or reuses one already showing it.
        /// Header cells have a negative index and are ignored, and nothing happens unless the
        /// property tab is visible. Any exception is shown as an alert. The finally block sets
        /// abridoc to true on every path, including the early return.
        /// </summary>
        private void DgvPropiedades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The single & evaluates both comparisons. That is harmless here, since neither
                // one has side effects.
                if ((e.RowIndex >= 0 & e.ColumnIndex >= 0))
                {
                    {
                        if ((SuperTabItemPropiedad.Visible))
                        {
                            var fila = DgvPropiedades.Rows[e.RowIndex];
                            if (!Information.IsNothing(fila))
                            {
                                // The new form receives the property id in element 0 of this
                                // two-slot array through its Tag; element 1 stays null.
                                var propiedad = new string[2];
                                propiedad[0] = Conversions.ToString(fila.Cells["id"].Value);

                                MdlVariables.abridoc = true;
                                FrmIngresoPropiedad fPropiedad = new FrmIngresoPropiedad();
                                // Open forms are matched by form name first, then by the id shown
                                // in TxbIdPropiedad. A second property therefore opens a new
                                // window rather than replacing the first.
                                var loopTo = checked(Application.OpenForms.Count - 1);
                                for (int x = 0; x <= loopTo; x++)
                                {
                                    if (Operators.CompareString(Application.OpenForms[x].Name, "FrmIngresoPropiedad", false) == 0)
                                    {
                                        fPropiedad = (FrmIngresoPropiedad)Application.OpenForms[x];
                                        // This uses VB's object comparison with binary text rules,
                                        // so the textbox text is compared against the cell value
                                        // after conversion. Text "12" matches an id cell holding
                                        // 12.
                                        if (Operators.ConditionalCompareObjectEqual(fPropiedad.TxbIdPropiedad.Text, fila.Cells["id"].Value, false))
                                        {
                                            fPropiedad.Show();
                                            fPropiedad.Activate();
                                            // Returning here skips creating a duplicate window;
                                            // the finally block still runs.
                                            return;
                                        }
                                    }
                                }

                                fPropiedad = new FrmIngresoPropiedad();
                                fPropiedad.Tag = propiedad;
                                fPropiedad.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                MdlVariables.Alerta_Msgbox(H.Message, "Alerta");
                ProjectData.ClearProjectError();
            }
            finally
            {
                MdlVariables.abridoc = true;
            }
        }

        /// <summary>
        /// Same reuse-or-open logic as the property grid, applied to contracts. It is keyed on
        /// numeroContrato and matched against the txtNumCheque text of any open FrmGenerarContrato.
        /// Because it handles CellContentDoubleClick, only double-clicks on a cell's content
        /// trigger it.
        /// </summary>
        private void DgvContratos_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((e.RowIndex >= 0 & e.ColumnIndex >= 0))
                {
                    {
                        if ((SuperTabItemContrato.Visible))
                        {
                            var fila = DgvContratos.Rows[e.RowIndex];
                            if (!Information.IsNothing(fila))
                            {
                                var propiedad = new string[2];
                                propiedad[0] = Conversions.ToString(fila.Cells["numeroContrato"].Value);

                                MdlVariables.abridoc = true;
                                FrmGenerarContrato fPropiedad = new FrmGenerarContrato();
                                var loopTo = checked(Application.OpenForms.Count - 1);
                                for (int x = 0; x <= loopTo; x++)
                                {
                                    if (Operators.CompareString(Application.OpenForms[x].Name, "FrmGenerarContrato", false) == 0)
                                    {
                                        fPropiedad = (FrmGenerarContrato)Application.OpenForms[x];
                                        if (Operators.ConditionalCompareObjectEqual(fPropiedad.txtNumCheque.Text, fila.Cells["numeroContrato"].Value, false))
                                        {
                                            fPropiedad.Show();
                                            fPropiedad.Activate();
                                            return;
                                        }
                                    }
                                }

                                fPropiedad = new FrmGenerarContrato();
                                fPropiedad.Tag = propiedad;
                                fPropiedad.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                MdlVariables.Alerta_Msgbox(H.Message, "Alerta");
                ProjectData.ClearProjectError();
            }
            finally
            {
                MdlVariables.abridoc = true;
            }
        }

        /// <summary>
        /// Tries to delete every row whose check cell equals true, counting successes and refusals.
        /// It then shows one summary message with singular or plural wording. For example, 1
        /// deleted and 3 refused gives "1 Registro Eliminado. 3 Fallidos". Rows with an unset check
        /// cell don't compare equal to true and are skipped.
        /// </summary>
        private void btnEliminaProp_Click(object sender, EventArgs e)
        {
            int eliminado = 0;
            int noelimina = 0;
            try
            {
                if (DgvPropiedades.Rows.Count > 0)
                {
                    foreach (DataGridViewRow r in (IEnumerable)DgvPropiedades.Rows)
                    {
                        if (Operators.ConditionalCompareObjectEqual(r.Cells["check"].Value, true, false))
                        {
                            // Elimina_Propiedad returns false both when the property is still
                            // referenced and when an error occurs, so both cases count as failed.
                            if (Elimina_Propiedad(Conversions.ToInteger(r.Cells["id"].Value)))
                            {
                                eliminado = checked(eliminado + 1);
                            }
                            else
                            {
                                noelimina = checked(noelimina + 1);
                            }
                        }
                    }

                    if (eliminado == 1 & noelimina == 1)
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registro Eliminado. " + Conversions.ToString(noelimina) + " Fallido", "Información");
                    }
                    else if (eliminado == 1 & (noelimina == 0 | noelimina > 1))
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registro Eliminado. " + Conversions.ToString(noelimina) + " Fallidos", "Información");
                    }
                    else if ((eliminado == 0 | eliminado > 1) & noelimina == 1)
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registros Eliminados. " + Conversions.ToString(noelimina) + " Fallido", "Información");
                    }
                    else if ((noelimina > 0 & eliminado > 0))
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registros Eliminados. " + Conversions.ToString(noelimina) + " Fallidos", "Información");
                    }

                    // The grid is refilled only after the loop, so its Rows collection is not
                    // changed while it is being enumerated.
                    FiltrarProp();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                MdlVariables.Alerta_Msgbox(H.Message, "Alerta");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Deletes a property only if no arrContratosRef row refers to it through idbien. The
        /// deletion itself runs through sp_arrBienes_del. Returns true only when EjecutarSQL
        /// reports success. A reference or any exception returns false; on an exception the
        /// connection is closed and an alert is shown. Each call assigns a new BD to the shared
        /// myBD field.
        /// </summary>
        private bool Elimina_Propiedad(int id)
        {
            try
            {
                myBD = new BD(MdlVariables.StrCon);
                // Revisar si está en el contrato

                string query = " SELECT COUNT(numeroContrato) as existe FROM arrContratosRef WHERE idbien = " + id;
                myBD.SetSentencia(query);
                DataSet dtes = myBD.ObtenerDataset();
                // A COUNT query without GROUP BY yields one row, so the else branch only runs if
                // the dataset comes back with no rows at all.
                if (dtes.Tables[0].Rows.Count > 0)
                {
                    // Only a count of exactly 0 allows the delete; one or more contract references
                    // keep the property.
                    if (Conversions.ToInteger(dtes.Tables[0].Rows[0].ItemArray[0]) == 0)
                    {
                        dtes.Clear(); myBD.CerrarBD();
                        query = " EXEC sp_arrBienes_del " + id;

                        if (myBD.EjecutarSQL(query))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        dtes.Clear(); myBD.CerrarBD();
                        return false;
                    }
                }
                else
                {
                    dtes.Clear();myBD.CerrarBD();
                    return false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                myBD.CerrarBD();
                MdlVariables.Alerta_Msgbox(H.Message, "Alerta");
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Same selection, counting and message wording as the property delete, applied to checked
        /// contracts through Elimina_Contrato. The contract grid is refilled with FiltrarContratos
        /// once the loop ends.
        /// </summary>
        private void BtnEliminaContrato_Click(object sender, EventArgs e)
        {
            int eliminado = 0;
            int noelimina = 0;
            try
            {
                if (DgvContratos.Rows.Count > 0)
                {
                    foreach (DataGridViewRow r in (IEnumerable)DgvContratos.Rows)
                    {
                        if (Operators.ConditionalCompareObjectEqual(r.Cells["check"].Value, true, false))
                        {
                            if (Elimina_Contrato(Conversions.ToInteger(r.Cells["numeroContrato"].Value)))
                            {
                                eliminado = checked(eliminado + 1);
                            }
                            else
                            {
                                noelimina = checked(noelimina + 1);
                            }
                        }
                    }

                    if (eliminado == 1 & noelimina == 1)
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registro Eliminado. " + Conversions.ToString(noelimina) + " Fallido", "Información");
                    }
                    else if (eliminado == 1 & (noelimina == 0 | noelimina > 1))
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registro Eliminado. " + Conversions.ToString(noelimina) + " Fallidos", "Información");
                    }
                    else if ((eliminado == 0 | eliminado > 1) & noelimina == 1)
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registros Eliminados. " + Conversions.ToString(noelimina) + " Fallido", "Información");
                    }
                    else if ((noelimina > 0 & eliminado > 0))
                    {
                        MdlVariables.Info_Msgbox(Conversions.ToString(eliminado) + " Registros Eliminados. " + Conversions.ToString(noelimina) + " Fallidos", "Información");
                    }

                    FiltrarContratos();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                MdlVariables.Alerta_Msgbox(H.Message, "Alerta");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Deletes a contract only after two checks both find nothing: no arrMovimientos rows for
        /// the number, and no arrContratosRef rows for it. A nonzero count at either step, an empty
        /// result or any exception returns false. Every path closes myBD before returning.
        /// </summary>
        private bool Elimina_Contrato(int id)
        {
            try
            {
                myBD = new BD(MdlVariables.StrCon);
                // Revisar si está en el contrato

                string query = " SELECT COUNT(numeroContrato) as existe FROM arrMovimientos WHERE numeroContrato = " + id;
                myBD.SetSentencia(query);
                DataSet dtes = myBD.ObtenerDataset();
                if (dtes.Tables[0].Rows.Count > 0)
                {
                    if (Conversions.ToInteger(dtes.Tables[0].Rows[0].ItemArray[0]) == 0)
                    {
                        dtes.Clear(); myBD.CerrarBD();
                        query = " SELECT COUNT(numeroContrato) as existe FROM arrContratosRef WHERE numeroContrato = " + id;
                        myBD.SetSentencia(query);
                        dtes = myBD.ObtenerDataset();
                        if (dtes.Tables[0].Rows.Count > 0)
                        {
                            if (Conversions.ToInteger(dtes.Tables[0].Rows[0].ItemArray[0]) == 0)
                            {
                                dtes.Clear(); myBD.CerrarBD();
                                // The activo = 0 condition means an active contract is left in
                                // place even when both reference checks pass.
                                query = " DELETE FROM arrContratos WHERE activo = 0 AND numeroContrato = " + id;

                                if (myBD.EjecutarSQL(query)){
                                    myBD.CerrarBD();
                                    return true;
                                }
                                else
                                {
                                    myBD.CerrarBD();
                                    return false;
                                }
                            }
                            else
                            {
                                dtes.Clear(); myBD.CerrarBD();
                                return false;
                            }
                        }
                        else
                        {
                            dtes.Clear(); myBD.CerrarBD();
                            return false;
                        }                        
                    }
                    else
                    {
                        dtes.Clear(); myBD.CerrarBD();
                        return false;
                    }
                }
                else
                {
                    dtes.Clear(); myBD.CerrarBD();
                    return false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                myBD.CerrarBD();
                MdlVariables.Alerta_Msgbox(H.Message, "Alerta");
                ProjectData.ClearProjectError(); 
                return false;
            }
        }

        private void BtnCierreMes_Click(object sender, EventArgs e)
        {
            Finanzas.My.MyProject.Forms.FrmCierreMes.Show();
            Finanzas.My.MyProject.Forms.FrmCierreMes.Activate();
        }

        /// <summary>
        /// Opens the client help dialog, built with the connection string and
        /// unRegistro.nombrefantasia in upper case, and waits for it to close. The chosen code is
        /// stored in the global MdlVariables.codigocte. An empty code means no client was chosen,
        /// and the textbox is left unchanged. Otherwise the client is read, and
        /// TxbRutArrendatarioConts gets its rutcte when the read succeeds.
        /// </summary>
        private void IntegerInput2_ButtonCustomClick(object sender, EventArgs e)
        {
            try
            {
                Clientes Clt = new Clientes(MdlVariables.StrCon);
                PrixusAyudantes.AyuClientes Fcliente = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper());
                Fcliente.ShowDialog();
                MdlVariables.codigocte = Fcliente.Codigo;
                Application.DoEvents();
                if (Operators.CompareString(MdlVariables.codigocte, "", false) == 0)
                    return;
                Clt.rutcte = MdlVariables.codigocte;
                if (Clt.Leer())
                    TxbRutArrendatarioConts.Text = Clt.rutcte;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                MessageBox.Show(H.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// When the tenant box loses focus with text in it, the client is looked up by that text. A
        /// found client's rutcte is written back into the box. A missing client only raises a
        /// message, and the typed text stays in place.
        /// </summary>
        private void TxbRutArrendatarioConts_Leave(object sender, EventArgs e)
        {
            Clientes Clt = new Clientes(MdlVariables.StrCon);
            if (Operators.CompareString(TxbRutArrendatarioConts.Text, "", false) == 0)
                return;
            Clt.rutcte = TxbRutArrendatarioConts.Text;
            if (Clt.Leer())
                TxbRutArrendatarioConts.Text = Clt.rutcte;
            else
            {
                Interaction.MsgBox("Cliente no Existe", Microsoft.VisualBasic.MsgBoxStyle.OkOnly);
            }
        }

        private void txbNumeroPropiedad_ButtonCustomClick(object sender, EventArgs e)
        {
            // retornoInteger is cleared first because any nonzero value left after the dialog is
            // taken as the chosen property number; 0 means no choice was made.
            MdlVariables.retornoInteger = 0;
            My.MyProject.Forms.ayuPropiedad.ShowDialog();
            // Disposing the default instance means the next use of My.MyProject.Forms.ayuPropiedad
            // gets a fresh dialog.
            My.MyProject.Forms.ayuPropiedad.Dispose();

            if (MdlVariables.retornoInteger != 0)
                txbNumeroPropiedad.Text = MdlVariables.retornoInteger.ToString();
        }

        private void llenaConceptosCheque()
        {
            try
            {
                DataSet DesVar = new DataSet();
                string SQL = "";
                // The DataSet holds its rows after the connection is disposed, so the combo keeps
                // its data when the using block ends.
                using (SqlConnection cnnDes = new SqlConnection(MdlVariables.StrCon))
                {
                    cnnDes.Open();
                    var DaDes = new SqlDataAdapter(SQL, cnnDes);
                    if (cmbTipoPago.SelectedIndex == 0) {
                        SQL = "  SELECT 0 as codigo, 'TODOS' as descripcion";
                        SQL += " UNION ";
                        SQL += " SELECT codigo, descripcion FROM finConceptos WHERE tipo = 1";
                        DaDes.SelectCommand.CommandText = SQL;
                        DaDes.Fill(DesVar, "Conceptos");
                    }
                    else
                    {
                        SQL = "  SELECT 0 as codigo, 'TODOS' as descripcion";
                        SQL += " UNION ";
                        SQL += " SELECT codigo, descripcion FROM finConceptos WHERE tipo = 2";
                        DaDes.SelectCommand.CommandText = SQL;
                        DaDes.Fill(DesVar, "Conceptos");
                    }
                    var dComb = cmbConceptoPago;
                    dComb.DataSource = DesVar.Tables["Conceptos"];
                    dComb.DisplayMember = "descripcion";
                    dComb.ValueMember = "codigo";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var H = ex;
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", ("Al Cargar Combos" + H.Message)), Name + "  " + H.StackTrace.ToString(), true, MessageBoxIcon.Exclamation, "Error al Grabar Documento", true);
                ProjectData.ClearProjectError();
            }
        }

        private void cmbTipoCheque_SelectedIndexChanged(object sender, EventArgs e)
        {
            llenaConceptosCheque();
        }

        /// <summary>
        /// A non-null DgvListaCheques.Tag marks the cheque grid as loaded, so selection changes
        /// made while the combo is being filled don't start a filter.
        /// </summary>
        private void cmbConceptoCheques_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Information.IsNothing(DgvListaCheques.Tag))
                Filtrar_Cheques();
        }

        private void btnComprobanteArr_Click(object sender, EventArgs e)
        {
            My.MyProject.Forms.FrmComprobanteArriendo.Show();
            My.MyProject.Forms.FrmComprobanteArriendo.Activate();
        }

        /// <summary>
        /// Index 0 shows the cheque grid and any other index shows the supplier payment grid. Both
        /// visibility and stacking order are switched so the hidden grid cannot cover the shown
        /// one, and the shown grid is then refiltered.
        /// </summary>
        private void cmbTipoPago_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTipoPago.SelectedIndex == 0)
            {
                DgvListaCheques.Visible = true;
                DgvListaCheques.BringToFront();
                DgvListaPagosProv.Visible = false;
                DgvListaPagosProv.SendToBack();
                Filtrar_Cheques();
            }
            else
            {
                DgvListaCheques.Visible = false;
                DgvListaCheques.SendToBack();
                DgvListaPagosProv.Visible = true;
                DgvListaPagosProv.BringToFront();
                Filtrar_PagosProv();
            }
        }

        private void BtnCobranzaAutomatica_Click(object sender, EventArgs e)
        {
            Finanzas.My.MyProject.Forms.FrmCobranzaAuto.Show();
            Finanzas.My.MyProject.Forms.FrmCobranzaAuto.Activate();
        }

        /// <summary>
        /// Runs on the BackgroundWorker's thread and polls the session token every three seconds.
        /// If the token is read but its host differs from this computer's name, a balloon warns the
        /// user and the application exits after a three-second pause. If the token cannot be read,
        /// the same pause and exit follow with a "disconnected" message. While the host matches,
        /// the loop only sleeps and checks again.
        /// </summary>
        private void BackgroundWorkerSensorUsuario_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            while (true)
            {
                if (unusuario.LeerUsuarioObusToken())
                {
                    if (Operators.CompareString(unusuario.hostObus, Finanzas.My.MyProject.Computer.Name, false) != 0)
                    {
                        // The balloon is raised through Invoke because the form's controls may
                        // only be touched on the UI thread, not on this worker thread.
                        Invoke(new Action(() =>
                        {
                            MdlVariables.Mensaje_Balloom(this, "Sistema de Finanzas", "Usuario conectado en otro equipo. Se cerrará modulo actual", 5);
                        }));
                        Application.DoEvents();
                        // The pause gives the balloon time to be seen before Application.Exit
                        // closes the forms; modoexit is set to 1 just before exiting.
                        Thread.Sleep(3000);
                        MdlVariables.modoexit = 1;
                        Application.Exit();
                        break;
                    }
                }
                else
                {
                    Invoke(new Action(() =>
                    {
                        MdlVariables.Mensaje_Balloom(this, "Sistema de Finanzas", "Usuario desconectado. Se cerrará modulo actual", 5);
                    }));

                    Application.DoEvents();
                    Thread.Sleep(3000);
                    MdlVariables.modoexit = 1;
                    Application.Exit();
                }
                Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// Same loaded-flag rule as the cheque combo: DgvListaPagos is only refiltered once its Tag
        /// has been set.
        /// </summary>
        private void CmbFormaPagos_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!Information.IsNothing(DgvListaPagos.Tag))
                Filtrar_Pagos();
        }

        private void BtnListarAnticipos_Click(object sender, EventArgs e)
        {
            Grilla_Anticipos();
        }

        /// <summary>
        /// If the advances tab is already visible, it is only selected and its data is not
        /// reloaded. Otherwise the grid's Tag is cleared so that loading the cobrador and forma
        /// combos does not trigger filtering. Next the filter defaults are set: the date check is
        /// off, CheckAnticiposNoContab is on, and BtnContabilizarAnticipos is hidden. The grid is
        /// then filtered once, and only after that is Tag set to true, which lets later combo
        /// changes refilter it.
        /// </summary>
        private void Grilla_Anticipos()
        {
            if ((SuperTabItemAnticipos.Visible))
                SuperTabControl1.SelectedTab = SuperTabItemAnticipos;
            else
            {
                DgvListaAnticipos.Tag = null;
                if (!SuperTabItemAnticipos.Visible)
                {
                    CargarCmbAnticiposCobrador();
                    cargarCmbFormaAnticipos();
                    CheckFechaAnticipos.Checked = false;
                    CheckAnticiposNoContab.Checked = true;
                    BtnContabilizarAnticipos.Visible = false;
                }

                Filtrar_Anticipos();
                DgvListaAnticipos.Tag = true;
            }
        }
    }
}
