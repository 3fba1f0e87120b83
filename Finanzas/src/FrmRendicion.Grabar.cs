/*
 * Saves the grid of settlement lines, links bank-statement and payment rows to a settlement, and
 * handles the lookup buttons in the grid. Grabar checks the entered total and the mandatory cells,
 * then calls Elimina when editing. It then finds or creates a finEncRendiciones header in one
 * transaction, replaces all of that header's finDetRendiciones lines with the grid rows, and for
 * tipo 2 links the fincartola row and passes the result back through Tag. ActualizaDatos uses
 * id_rendicionCartola, which Grabar sets for tipo 2, to link the statement row, the detail lines
 * and the cobPagoDocumentos payment. The lookup handlers exchange values with their dialogs
 * through shared MdlVariables fields, which are cleared before each dialog opens.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SqlClient = System.Data.SqlClient;

namespace Finanzas
{
    public partial class FrmRendicion: DevComponents.DotNetBar.Office2007RibbonForm
    {

        /// <summary>
        /// Runs three UPDATE statements in one transaction. The fincartola row `id` gets
        /// id_rendicionCartola and import = 1. The finDetRendiciones lines of that settlement get
        /// unCancelacion.IdPago. The cobPagoDocumentos rows of that payment get idcartola = id,
        /// saldopago = 0 and importacionCartola = 1. If a statement throws, Commit is never reached
        /// and the open transaction ends with the connection when the using scope exits.
        /// </summary>
        public void ActualizaDatos()
        {
            using SqlClient.SqlConnection cn = new SqlClient.SqlConnection(MdlVariables.StrCon);
            cn.Open();
            SqlClient.SqlTransaction Trans;
            string Sql;
            SqlClient.SqlCommand Comm = cn.CreateCommand();
            Trans = cn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            Comm.Connection = cn;
            Comm.Transaction = Trans;
            // The statements are joined by spaces into a single batch sent in one ExecuteNonQuery.
            // For example, with id 40, id_rendicionCartola 12 and IdPago 57, statement row 40
            // points to settlement 12, and the lines of settlement 12 carry payment 57.
            Sql = " UPDATE fincartola SET id_rendicion = " + Conversions.ToString(id_rendicionCartola);
            Sql += ", import = 1 ";
            Sql = Sql + " WHERE id = " + Conversions.ToString(id);
            Sql = Sql + " UPDATE finDetRendiciones SET idPago = " + Conversions.ToString(unCancelacion.IdPago);
            Sql = Sql + " WHERE id_rendicion = " + Conversions.ToString(id_rendicionCartola);
            Sql = Sql + " UPDATE cobPagoDocumentos SET idcartola =" + Conversions.ToString(id);
            Sql += ", saldopago = 0, importacionCartola = 1 ";
            Sql = Sql + " WHERE idPago = " + Conversions.ToString(unCancelacion.IdPago);
            Comm.CommandText = Sql;
            Comm.Transaction = Trans;
            Comm.ExecuteNonQuery();
            Trans.Commit();
        }

        /// <summary>
        /// Returns true only after the transaction commits. A negative or mismatched total, a
        /// declined prompt, an empty mandatory cell, a failed Elimina or any exception during the
        /// save leaves the result false.
        /// </summary>
        public bool Grabar()
        {
            bool functionReturnValue = false;
            // Only numeric text is tested for a negative value. For example, "-150" shows the
            // message and the method returns false without touching the database.
            if (Versioned.IsNumeric(TxtTotal.Text) && Conversions.ToDouble(TxtTotal.Text) < 0d)
                MessageBoxEx.Show("No se puede guardar rendicion cuyo monto total sea negativo");
            else
            {
                // The mismatch check applies only when the total is positive and differs from
                // total_doc, so a total of 0 passes on to the row checks. For example, with
                // total_doc 1000 and a total of 950, tipo 2 asks the user and any other tipo stops
                // with an alert. `&` evaluates both comparisons.
                if (total_doc != Conversions.ToDecimal(TxtTotal.Text) & Conversions.ToDecimal(TxtTotal.Text) > 0m)
                {
                    // For tipo 2, answering Yes has the owning FrmCartola adopt the new amount and
                    // lets the save continue. Owner must be a FrmCartola for the cast to succeed.
                    // Answering No returns false.
                    if (tipo == 2)
                    {
                        if (MessageBoxEx.Show("Total Descuadrado , ¿Desea Actualizar Monto?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
    DialogResult.Yes)
                            ((FrmCartola)Owner).actualizafiladesderedicion(Conversions.ToDecimal(TxtTotal.Text));
                        else
                            return functionReturnValue;
                    }
                    else
                    {
                        MdlVariables.Alerta_Msgbox("Total Descuadrado", "Alerta");
                        return functionReturnValue;
                    }
                }

                // Descuadre is set when any row that has a cuenta leaves an editable mandatory
                // cell empty. Read-only cells are exempt because the save loop overwrites them
                // with 0 anyway.
                bool Descuadre = false;
                // Takes the first saved row's ctacte value and is returned to the caller in
                // respuesta[2] for tipo 2.
                string tipoIva = "";
                // Rows whose cuenta is null or DBNull are skipped both here and in the insert
                // loop, so they are neither validated nor saved.
                foreach (DataGridViewRow Fila in dgvRendicion.Rows)
                {
                    if (!Information.IsDBNull(Fila.Cells["cuenta"].Value))
                        if (!Information.IsNothing(Fila.Cells["cuenta"].Value))
                        {
                            // Convert.ToString turns null and DBNull into "", so missing values
                            // count as empty. Unlike NulloVacio, the text "0" is not treated as
                            // empty here.
                            if (!Fila.Cells["num_docto"].ReadOnly && Operators.CompareString(Convert.ToString(Fila.Cells["num_docto"].Value), "", false) == 0)
                                Descuadre = true;
                            if (!Fila.Cells["uni_negocio"].ReadOnly && Operators.CompareString(Convert.ToString(Fila.Cells["uni_negocio"].Value), "", false) == 0)
                                Descuadre = true;
                            if (!Fila.Cells["item"].ReadOnly && Operators.CompareString(Convert.ToString(Fila.Cells["item"].Value), "", false) == 0)
                                Descuadre = true;
                            if (!Fila.Cells["tasa_cambio"].ReadOnly && Operators.CompareString(Convert.ToString(Fila.Cells["tasa_cambio"].Value), "", false) == 0)
                                Descuadre = true;
                            if (!Fila.Cells["ctacte"].ReadOnly && Operators.CompareString(Convert.ToString(Fila.Cells["ctacte"].Value), "", false) == 0)
                                Descuadre = true;
                            if (!Fila.Cells["flujo"].ReadOnly && Operators.CompareString(Convert.ToString(Fila.Cells["flujo"].Value), "", false) == 0)
                                Descuadre = true;
                        }
                }
                if (Descuadre)
                    MdlVariables.Alerta_Msgbox("Complete Campos Obligatorios", "Alerta");
                // Editing: the earlier settlement is removed only once the checks above pass; if it cannot be, nothing is saved.
                else if (!nuevo && !Elimina())
                    MdlVariables.Alerta_Msgbox("Error al intentar grabar", "Alerta");
                else
                {
                    using SqlClient.SqlConnection cn = new SqlClient.SqlConnection(MdlVariables.StrCon);
                    // The header lookup or insert, the delete of old lines, every line insert and
                    // the tipo 2 statement link all share this transaction, so the catch block can
                    // roll back a partial save.
                    cn.Open();
                    SqlClient.SqlCommand Comm = cn.CreateCommand();
                    SqlClient.SqlTransaction Trans = cn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    Comm.Connection = cn;
                    Comm.Transaction = Trans;
                    try
                    {
                        string sql;
                        long idRen;
                        // tipo 1 finds the header by tipo_ingreso, numero (= id) and periodo.
                        // Other tipos find it by id_rendicionCartola. In both cases
                        // COALESCE(MAX(...),0) yields 0 when no header matches.
                        if (tipo == 1)
                        {
                            sql = "  SELECT COALESCE(MAX(id_rendicion),0) from finEncRendiciones ";
                            sql = sql + " WHERE tipo_ingreso = " + Conversions.ToString(tipo);
                            sql = sql + " AND numero = " + Conversions.ToString(id);
                            sql = sql + " AND periodo = " + Conversions.ToString(periodo);

                            idRen = id_rendicionCartola;
                        }
                        else
                        {
                            sql = "  SELECT COALESCE(MAX(id_rendicion),0) from finEncRendiciones ";
                            sql = sql + " WHERE id_rendicion = " + Conversions.ToString(id_rendicionCartola);
                        }

                        Comm.CommandText = sql;
                        // Example: when no header exists, the query returns 0 and a header is
                        // inserted next. When header 12 exists, idRen becomes 12 and its lines are
                        // replaced.
                        idRen = Conversions.ToLong(Comm.ExecuteScalar());

                        // Inserts the header and reads its new identity in the same batch through
                        // scope_identity, so idRen is never 0 after this block. These parameters
                        // stay on Comm until the first line insert clears them.
                        if (idRen == 0L)
                        {
                            sql = "INSERT INTO finEncRendiciones";
                            sql += "  (tipo_ingreso, numero, mes, periodo,loging,logmod)";
                            sql += " VALUES";
                            sql += "  (@tipo_ingreso,@numero,@mes,@periodo,@loging,@logmod)";
                            sql += ";SELECT CAST(scope_identity() AS int)";

                            Comm.Parameters.AddWithValue("@tipo_ingreso", tipo);
                            Comm.Parameters.AddWithValue("@numero", id);
                            Comm.Parameters.AddWithValue("@mes", mes);
                            Comm.Parameters.AddWithValue("@periodo", periodo);
                            Comm.Parameters.AddWithValue("@loging", MdlVariables.login_id);
                            Comm.Parameters.AddWithValue("@logmod", MdlVariables.login_id);
                            Comm.CommandText = sql;
                            idRen = Conversions.ToLong(Comm.ExecuteScalar());
                        }
                        // Every existing line of the header is deleted before the grid rows are
                        // inserted, so after a save the stored lines match the saved grid rows
                        // exactly.
                        sql = " DELETE finDetRendiciones ";
                        sql = sql + " WHERE id_rendicion = " + Conversions.ToString(idRen);
                        Comm.CommandText = sql;
                        Comm.Transaction = Trans;
                        Comm.ExecuteNonQuery();

                        foreach (DataGridViewRow Fila in dgvRendicion.Rows)
                        {
                            if (!Information.IsDBNull(Fila.Cells["cuenta"].Value))
                                if (!Information.IsNothing(Fila.Cells["cuenta"].Value))
                                {
                                    string linea = Conversions.ToString(Fila.Cells["linea"].Value);
                                    string cuenta = Conversions.ToString(Fila.Cells["cuenta"].Value);
                                    string monto;
                                    // Converts the amount text to a point decimal. With
                                    // PermitirDecimales, "1234,5" becomes "1234.5". Without it,
                                    // thousands dots are removed first, so "1.234" becomes "1234".
                                    if (parametros.PermitirDecimales)
                                        monto = Fila.Cells["monto"].Value.ToString().Replace(",", ".");
                                    else
                                        monto = Fila.Cells["monto"].Value.ToString().Replace(".", "").Replace(",", ".");
                                    // Defaults are written back into the grid cells themselves.
                                    // glosa_linea, analisis and flujo are filled only when
                                    // missing. num_docto, uni_negocio, item, tasa_cambio and
                                    // ctacte are also forced to 0 when the cell is read-only, even
                                    // if it holds a value.
                                    if (Information.IsNothing(Fila.Cells["glosa_linea"].Value) || Information.IsDBNull(Fila.Cells["glosa_linea"].Value))
                                        Fila.Cells["glosa_linea"].Value = "";
                                    string glosa = Fila.Cells["glosa_linea"].Value.ToString();
                                    if ((Information.IsNothing(Fila.Cells["analisis"].Value) || Information.IsDBNull(Fila.Cells["analisis"].Value)))
                                        Fila.Cells["analisis"].Value = 0;
                                    if ((Information.IsNothing(Fila.Cells["num_docto"].Value) || Fila.Cells["num_docto"].ReadOnly) || Information.IsDBNull(Fila.Cells["num_docto"].Value))
                                        Fila.Cells["num_docto"].Value = 0;
                                    if ((Information.IsNothing(Fila.Cells["uni_negocio"].Value) || Fila.Cells["uni_negocio"].ReadOnly) || Information.IsDBNull(Fila.Cells["uni_negocio"].Value))
                                        Fila.Cells["uni_negocio"].Value = 0;
                                    if ((Information.IsNothing(Fila.Cells["item"].Value) || Fila.Cells["item"].ReadOnly) || Information.IsDBNull(Fila.Cells["item"].Value))
                                        Fila.Cells["item"].Value = 0;
                                    if ((Information.IsNothing(Fila.Cells["tasa_cambio"].Value) || Fila.Cells["tasa_cambio"].ReadOnly) || Information.IsDBNull(Fila.Cells["tasa_cambio"].Value))
                                        Fila.Cells["tasa_cambio"].Value = 0;
                                    if ((Information.IsNothing(Fila.Cells["ctacte"].Value) || Fila.Cells["ctacte"].ReadOnly) || Information.IsDBNull(Fila.Cells["ctacte"].Value))
                                        Fila.Cells["ctacte"].Value = 0;
                                    // combomoneda and combotipo are set to null rather than 0 when
                                    // missing or read-only.
                                    if ((Information.IsNothing(Fila.Cells["combomoneda"].Value) || Fila.Cells["combomoneda"].ReadOnly) || Information.IsDBNull(Fila.Cells["combomoneda"].Value))
                                        Fila.Cells["combomoneda"].Value = null;
                                    if ((Information.IsNothing(Fila.Cells["combotipo"].Value) || Fila.Cells["combotipo"].ReadOnly) || Information.IsDBNull(Fila.Cells["combotipo"].Value))
                                        Fila.Cells["combotipo"].Value = null;
                                    if (Information.IsNothing(Fila.Cells["flujo"].Value) || Information.IsDBNull(Fila.Cells["flujo"].Value))
                                        Fila.Cells["flujo"].Value = 0;
                                    // The local names cross over: Item holds the ctacte cell and
                                    // feeds @ctacte, Uni_negocio holds the item cell and feeds
                                    // @item, and Centro_co holds the uni_negocio cell and feeds
                                    // @uni_negocio.
                                    string Item = Fila.Cells["ctacte"].Value.ToString();
                                    if (tipoIva == "")
                                        tipoIva = Fila.Cells["ctacte"].Value.ToString();
                                    string Uni_negocio = Fila.Cells["item"].Value.ToString();
                                    string signo = Conversions.ToString(Fila.Cells["combotipo"].Value);
                                    long Num_docto = Conversions.ToLong(Fila.Cells["num_docto"].Value);
                                    // fecven is converted to a date and sent as a short date
                                    // string in the current culture, not as a date parameter.
                                    string vencimiento = Conversions.ToDate(Fila.Cells["fecven"].Value).ToShortDateString();
                                    string Analisis = Fila.Cells["analisis"].Value.ToString();
                                    string Centro_co = Fila.Cells["uni_negocio"].Value.ToString();
                                    string Moneda = Conversions.ToString(Fila.Cells["combomoneda"].Value);
                                    // The exchange rate always drops dots and turns the comma into
                                    // a point, whatever PermitirDecimales says. For example,
                                    // "1.234,5" becomes "1234.5".
                                    string tasa = Fila.Cells["tasa_cambio"].Value.ToString().Replace(".", "").Replace(",", ".");
                                    string flujo = Fila.Cells["flujo"].Value.ToString();


                                    sql = "INSERT INTO finDetRendiciones";
                                    sql += "  (id_rendicion,linea, cuenta, monto, glosa_linea,";
                                    sql += "  ctacte, item, tipo_docto, num_docto, vencimiento, Analisis, uni_negocio,";
                                    sql += "  moneda, tasa_cambio,flujo,loging,logmod)";
                                    sql += " VALUES";
                                    sql += "  (@id_rendicion,@linea,@cuenta,@monto,@glosa_linea,";
                                    sql += "  @ctacte,@item,@tipo_docto,@num_docto,@vencimiento,@Analisis,@uni_negocio,";
                                    sql += "  @moneda,@tasa_cambio,@flujo,@loging,@logmod)";
                                    // The same command is reused for every row, so the previous
                                    // row's values and the header parameters must be cleared
                                    // before the same names are added again.
                                    Comm.Parameters.Clear();

                                    Comm.Parameters.AddWithValue("@id_rendicion", idRen);
                                    Comm.Parameters.AddWithValue("@linea", linea);
                                    Comm.Parameters.AddWithValue("@cuenta", cuenta);
                                    Comm.Parameters.AddWithValue("@monto", monto);
                                    Comm.Parameters.AddWithValue("@glosa_linea", glosa);
                                    Comm.Parameters.AddWithValue("@ctacte", Conversions.ToInteger(Item));
                                    Comm.Parameters.AddWithValue("@item", Conversions.ToInteger(Uni_negocio));
                                    Comm.Parameters.AddWithValue("@tipo_docto", Conversions.ToInteger(signo));
                                    Comm.Parameters.AddWithValue("@num_docto", System.Convert.ToInt64(Num_docto));
                                    Comm.Parameters.AddWithValue("@vencimiento", vencimiento);
                                    Comm.Parameters.AddWithValue("@analisis", Conversions.ToInteger(Analisis));
                                    Comm.Parameters.AddWithValue("@uni_negocio", Conversions.ToInteger(Centro_co));
                                    Comm.Parameters.AddWithValue("@moneda", Conversions.ToInteger(Moneda));
                                    Comm.Parameters.AddWithValue("@tasa_cambio", tasa);
                                    Comm.Parameters.AddWithValue("@flujo", flujo);
                                    Comm.Parameters.AddWithValue("@loging", MdlVariables.login_id);
                                    Comm.Parameters.AddWithValue("@logmod", MdlVariables.login_id);
                                    Comm.CommandText = sql;
                                    Comm.Transaction = Trans;
                                    Comm.ExecuteNonQuery();
                                }
                        }

                        // For tipo 2, the statement row `id` is linked to the header, and the
                        // caller receives the header id, the total text and tipoIva through Tag.
                        // respuesta must hold at least three elements. id_rendicionCartola is
                        // updated so a later ActualizaDatos or save uses this header.
                        if (tipo == 2)
                        {
                            sql = " UPDATE fincartola SET id_rendicion =" + Conversions.ToString(idRen);
                            sql = sql + " WHERE id = " + Conversions.ToString(id);
                            Comm.CommandText = sql;
                            Comm.Transaction = Trans;
                            Comm.ExecuteNonQuery();

                            respuesta[0] = Conversions.ToString(idRen);
                            respuesta[1] = TxtTotal.Text;
                            respuesta[2] = tipoIva;
                            Tag = respuesta;
                            id_rendicionCartola = idRen;
                            Trans.Commit();
                        }
                        else
                        {
                            Trans.Commit();
                        }
                        // Set only after Commit has succeeded.
                        functionReturnValue = true;
                        if (cn.State == System.Data.ConnectionState.Open)
                            cn.Close();
                    }
                    catch (Exception ex2)
                    {
                        // Any failure is logged and the transaction is rolled back. The inner
                        // catch discards errors from the logging or the rollback, so Grabar still
                        // returns false.
                        Exception ex = ex2;
                        try
                        {
                            MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Problemas al Grabar Rendicion ") +
    ex.Message, ex.StackTrace, true, MessageBoxIcon.Asterisk, "Cuadro de Mensaje", false);
                            Trans.Rollback();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Reached after every save attempt that got past validation, whether it
                    // succeeded or failed. CancelAsync only requests cancellation and needs
                    // WorkerSupportsCancellation to be enabled on the worker.
                    BackgroundWorkerGrabar.CancelAsync();
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// The form stays open whenever Validaciones returns false.
        /// </summary>
        private void FrmRendicion_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Validaciones())
            {
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Branches on the current cell's column name rather than on e.ColumnIndex. Any exception
        /// in a lookup is discarded, so a failed lookup leaves the grid as it was at that point.
        /// </summary>
        private void dgvRendicion_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                DataGridViewRow Fila = dgvRendicion.CurrentRow;
                int colNum = dgvRendicion.CurrentCell.ColumnIndex;
                string nombre_columna = dgvRendicion.CurrentCell.OwningColumn.Name;
                switch (nombre_columna)
                {
                    case "CuentaButton":
                        {
                            // A read-only cuenta ignores its button.
                            if (!Fila.Cells["cuenta"].ReadOnly)
                            {
                                // retornoString is cleared first so a value left from an earlier
                                // dialog is not applied. The plan-of-accounts dialog receives
                                // periodo in Tag and returns the chosen account in retornoString.
                                // Empty means nothing was chosen.
                                MdlVariables.retornoString = "";
                                Finanzas.My.MyProject.Forms.ayuPlandeCuenta.Tag = periodo;
                                Finanzas.My.MyProject.Forms.ayuPlandeCuenta.ShowDialog();
                                Finanzas.My.MyProject.Forms.ayuPlandeCuenta.Dispose();
                                Application.DoEvents();
                                if (Operators.CompareString(MdlVariables.retornoString, "", false) != 0)
                                {
                                    Application.DoEvents();
                                    Fila.Cells["cuenta"].Value = MdlVariables.retornoString;
                                    MdlVariables.retornoString = "";
                                    dgvRendicion.CurrentCell = Fila.Cells["cuenta"];
                                    Application.DoEvents();
                                    // The F2, "0", Backspace, Tab sequence opens the cell for
                                    // editing, makes a net-zero change and moves on. The grid then
                                    // ends an edit on the programmatically set value, as if the
                                    // user had typed it.
                                    SendKeys.Send("{F2}");
                                    SendKeys.Send("0");
                                    SendKeys.Send("{BS}");
                                    SendKeys.Send("{TAB}");
                                }
                            }

                            break;
                        }
                    case "CtaCteButton":
                        {
                            if (!Fila.Cells["ctacte"].ReadOnly)
                            {
                                // The client lookup is built with the connection string and the
                                // upper-cased nombrefantasia. An empty code returns without
                                // changing the row. Operators.CompareString treats a null code as
                                // "", so null also returns.
                                MdlVariables.codigocte = null;
                                PrixusAyudantes.AyuClientes ayudanteClientes = new PrixusAyudantes.AyuClientes(
                                    MdlVariables.StrCon, unregistro.nombrefantasia.ToUpper());
                                ayudanteClientes.ShowDialog();
                                MdlVariables.codigocte = ayudanteClientes.Codigo;
                                Application.DoEvents();
                                if (Operators.CompareString(MdlVariables.codigocte, "", false) == 0)
                                    return;
                                Application.DoEvents();
                                Application.DoEvents();
                                Fila.Cells["ctacte"].Value = MdlVariables.codigocte;
                                Fila.Cells["ctacte"].ToolTipText = "";
                                dgvRendicion.CurrentCell = Fila.Cells["ctacte"];
                                Application.DoEvents();
                                SendKeys.Send("{F2}");
                                SendKeys.Send("0");
                                SendKeys.Send("{BS}");
                                SendKeys.Send("{TAB}");
                            }

                            break;
                        }
                    case "NumDoctoButton":
                        {
                            // A document search needs a numeric cuenta and ctacte in the row.
                            // Otherwise an alert is shown and nothing changes.
                            if (!Fila.Cells["num_docto"].ReadOnly)
                            {
                                MdlVariables.retornoInteger = 0;
                                MdlVariables.retornoString = "";
                                if (Information.IsNothing(Fila.Cells["cuenta"].Value) || !Versioned.IsNumeric(Fila.Cells["cuenta"].Value.ToString()))
                                {
                                    MdlVariables.Alerta_Msgbox("Ingrese Cuenta Contable", "Alerta");
                                    return;
                                }

                                if (Information.IsNothing(Fila.Cells["ctacte"].Value) || !Versioned.IsNumeric(Fila.Cells["ctacte"].Value.ToString()))
                                {
                                    MdlVariables.Alerta_Msgbox("Ingrese Rut ", "Alerta");
                                    return;
                                }

                                // The search is limited to this row's client and account.
                                // ShowDialog returns a table of the chosen documents with their
                                // tipo, numero, monto_docto and fechaven.
                                ayudoctosCartola busqueda = new ayudoctosCartola();
                                busqueda.txtNomina = 0;
                                busqueda.TxtClienteI = Fila.Cells["ctacte"].Value.ToString();
                                busqueda.cuentaContable = Fila.Cells["cuenta"].Value.ToString();
                                busqueda.DTPVenctoHasta = 0;
                                busqueda.rutB = 0;
                                busqueda.nomcteB = "";
                                busqueda.saldoB = 0;
                                busqueda.Comparison = 0;
                                System.Data.DataTable tabla = busqueda.ShowDialog();
                                busqueda.Dispose();


                                // A chosen document whose tipo and numero already appear in any
                                // grid row cancels the whole selection. For example, picking (33 -
                                // 1500) when a row already holds type 33, number 1500 adds
                                // nothing. Rows whose tipo_docto is not numeric are not compared.
                                foreach (System.Data.DataRow Fila1 in tabla.Rows)
                                {
                                    int Max = dgvRendicion.Rows.Count - 1;
                                    for (int Fila2 = 0; Fila2 <= Max; Fila2 = checked(Fila2 + 1))
                                    {
                                        if (!Versioned.IsNumeric(dgvRendicion.Rows[Fila2].Cells["tipo_docto"].Value))
                                        {
                                            continue;
                                        }

                                        if (Conversions.ToInteger(dgvRendicion.Rows[Fila2].Cells["tipo_docto"].Value) == Conversions.ToInteger(Fila1["tipo"]))
                                            if (Conversions.ToLong(dgvRendicion.Rows[Fila2].Cells["num_docto"].Value) == Conversions.ToLong(Fila1["numero"]))
                                            {
                                                MdlVariables.Alerta_Msgbox(string.Format("Documento ({0} - {1})  ya Ingresado", Conversions.ToInteger(Fila1["tipo"]), Conversions.ToLong(Fila1["numero"])), "Alerta");
                                                return;
                                            }
                                    }
                                }

                                // The first chosen document fills the current row. Each further
                                // document is appended as a new row that copies the current row's
                                // other cells.
                                foreach (System.Data.DataRow Fila1 in tabla.Rows)
                                {
                                    if (tabla.Rows.IndexOf(Fila1) == 0)
                                    {
                                        Fila.Cells["num_docto"].Value = Conversions.ToLong(Fila1["numero"]);
                                        Fila.Cells["tipo_docto"].Value = Conversions.ToInteger(Fila1["tipo"]);
                                        Fila.Cells["monto"].Value = Conversions.ToDecimal(Fila1["monto_docto"]);
                                        Fila.Cells["fecven"].Value = Conversions.ToDate(Fila1["fechaven"]);
                                        Fila.Cells["vencimiento"].Value = Conversions.ToDate(Fila1["fechaven"]);
                                        Fila.Cells["combotipo"].Value = Conversions.ToInteger(Fila1["tipo"]);
                                        dgvRendicion.CurrentCell = Fila.Cells["num_docto"];
                                        Application.DoEvents();
                                        SendKeys.Send("{F2}");
                                        SendKeys.Send("0");
                                        SendKeys.Send("{BS}");
                                        SendKeys.Send("{TAB}");
                                    }
                                    else
                                    {
                                        // Values are passed by position, so their order must match
                                        // the grid's column order.
                                        dgvRendicion.Rows.Add(Fila.Cells["id_rendicion"].Value, Fila.Cells["tipo_ingreso"].Value, Fila.Cells["numero"].Value, Fila.Cells["mes"].Value, Fila.Cells["periodo"].Value, Fila.Cells["linea"].Value, Fila.Cells["cuenta"].Value, Conversions.ToDouble(Fila1["monto_docto"]), Fila.Cells["glosa_linea"].Value, Fila.Cells["ctacte"].Value, Fila.Cells["item"].Value, Conversions.ToInteger(Fila1["tipo"]), Conversions.ToLong(Fila1["numero"]), Conversions.ToDate(Fila1["fechaven"]), Fila.Cells["analisis"].Value, Fila.Cells["uni_negocio"].Value, Fila.Cells["moneda"].Value, Fila.Cells["tasa_cambio"].Value, Fila.Cells["grupo"].Value, Fila.Cells["flujo"].Value, Fila.Cells["descripcion"].Value);
                                        // NewRowIndex - 1 addresses the row just added, the one
                                        // just before the grid's new-row placeholder, and gives it
                                        // the current row's client tooltip.
                                        dgvRendicion["ctacte", checked(dgvRendicion.NewRowIndex - 1)].ToolTipText = Fila.Cells["ctacte"].ToolTipText;
                                    }
                                }

                                // These refresh steps run only when documents were applied,
                                // because the duplicate check returns before reaching them.
                                ActualizarDataSource();
                                AsignarLinea();
                                CalculaTotales();
                            }

                            break;
                        }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false for any read-only cell, whatever its value. Otherwise DBNull, null, "" and
        /// "0" all count as empty. `|` evaluates both string comparisons.
        /// </summary>
        private bool NulloVacio(System.Windows.Forms.DataGridViewCell cell)
        {
            if (cell.ReadOnly)
                return false;
            else
            {
                if (Information.IsDBNull(cell.Value))
                    return true;
                else if (Information.IsNothing(cell.Value))
                    return true;
                else if (Operators.CompareString(cell.Value.ToString(), "", false) == 0 | Operators.CompareString(cell.Value.ToString(), "0", false) == 0)
                    return true;
                else
                    return false;
            }
        }
    }
}
