/*
 * The loading side of the rendición form. frmComprobante_Load builds the data-access objects,
 * reads the source document (a cartola movement, or a cheque when Tag is "1"), sets total_doc,
 * mes, periodo and any existing rendición id, then builds the grid and the totals. Small static
 * helpers turn database values into dates and numbers, using fallbacks instead of throwing.
 * Lee_Cuenta locks a row's cells according to its account's marks. Validaciones relies on those
 * locks to demand a document number only where the account uses one. Combo fills the grid's combo
 * columns with Int32 codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public partial class FrmRendicion
    {
        /// <summary>
        /// The opener sets id (cartola line, or cheque when Tag is 1), nuevo, idBanco, formaPago and IDPAGO.
        /// Load reads the document for total_doc, mes, the movement date and the existing rendición, then builds the grid.
        /// </summary>
        private void frmComprobante_Load(object sender, EventArgs e)
        {
            string cn = MdlVariables.StrCon;
            PlanCuenta = new ClsPlandeCuentas(cn);
            UnAnalisis = new Analisis(cn);
            UnaUniNeg = new UniNeg(cn);
            uncliente = new Clientes(cn);
            UnItem = new ClsItem(cn);
            unconcepto = new clsConceptos(cn);
            unCancelacion = new Clscancelaciones(cn);
            myBD = new BD(cn);
            mibanco = new ClsMisBancos(cn);
            parametros = new ClsParametro(cn);
            ParametrosCon = new ClsParametrosCon(cn);
            unregistro = new Registro(cn);
            DicTipoDocto = new Dictionary<string, string>();
            // Only Tag "1" means a cheque (tipo 1); any other value, null included, means a
            // cartola movement (tipo 2).
            tipo = Conversions.ToString(Tag) == "1" ? 1 : 2;
            try
            {
                parametros.Leer();
                ParametrosCon.Leer();
                unregistro.Leer();
                // These reads come first because their Periodo values decide periodo further down.
                _lbNomFantasia.Text = "<b>" + unregistro.nombrefantasia.ToUpper() + "</b>";

                DateTime fecha = DateTime.Today;
                DataTable doc;
                if (tipo == 2)
                {
                    // The id goes in as the @id parameter. One row is expected; if none is found,
                    // the defaults set above are kept.
                    doc = Consulta("SELECT monto, mes, agno, fecha, id_rendicion FROM finCartola WHERE id = @id", id);
                    if (doc.Rows.Count > 0)
                    {
                        DataRow r = doc.Rows[0];
                        // A missing mes or agno falls back to the month or year of the movement
                        // date, and a bad date falls back to today.
                        fecha = Fecha(r["fecha"]);
                        mes = Entero(r["mes"], fecha.Month);
                        periodo = Entero(r["agno"], fecha.Year);
                        // The amount is taken as a magnitude, so -150000 gives 150000.
                        total_doc = Math.Abs(Numero(r["monto"]));
                        // 0 when the movement has no rendición yet.
                        id_rendicionCartola = Entero(r["id_rendicion"], 0);
                    }
                }
                else
                {
                    doc = Consulta("SELECT monto, fecha_cheque FROM finCheques WHERE id_cheque = @id", id);
                    if (doc.Rows.Count > 0)
                    {
                        fecha = Fecha(doc.Rows[0]["fecha_cheque"]);
                        total_doc = Math.Abs(Numero(doc.Rows[0]["monto"]));
                    }
                    // The cheque query has no month column, so the month comes from the cheque
                    // date, or from today if the cheque is not found.
                    mes = fecha.Month;
                    // ISNULL(MAX(...),0) gives 0 when no rendición exists, and the highest id when
                    // there are several.
                    doc = Consulta("SELECT ISNULL(MAX(id_rendicion),0) AS id_rendicion FROM finEncRendiciones WHERE tipo_ingreso = 1 AND numero = @id", id);
                    if (doc.Rows.Count > 0) id_rendicionCartola = Entero(doc.Rows[0]["id_rendicion"], 0);
                }
                // The accounting period decides the chart of accounts; the document's year is the fallback.
                if (ParametrosCon.Periodo > 0) periodo = ParametrosCon.Periodo;
                else if (parametros.periodo > 0) periodo = parametros.periodo;
                else if (periodo == 0) periodo = fecha.Year;
                // The date is stored as text in the current culture's short date format.
                datos[11] = fecha.ToShortDateString();
                Text = (tipo == 2 ? "Rendición Movimiento Cartola " : "Rendición Cheque ") + id;

                // Runs only after the document values and periodo are set; the totals are computed
                // after the grid.
                Genera_Grid();
                CalculaTotales();
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown, and the form stays open with whatever values
                // were set before it.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Rendición " + ex.Message), Name + " " + ex.StackTrace, true, MessageBoxIcon.Exclamation, "Error al cargar Rendición", true);
            }
        }

        private static DataTable Consulta(string sql, long idDocumento)
        {
            var tabla = new DataTable();
            using (var cn = new SqlConnection(MdlVariables.StrCon))
            using (var da = new SqlDataAdapter(sql, cn))
            {
                da.SelectCommand.Parameters.AddWithValue("@id", idDocumento);
                da.Fill(tabla);
            }
            return tabla;
        }

        private static DateTime Fecha(object valor)
        {
            DateTime f;
            // A DateTime is returned unchanged. Null, DBNull or unparsable text gives today.
            if (valor is DateTime) return (DateTime)valor;
            return valor != null && DateTime.TryParse(valor.ToString(), out f) ? f : DateTime.Today;
        }

        private static int Entero(object valor, int porDefecto)
        {
            decimal d;
            // Decimals are truncated, so "3.9" gives 3. DBNull becomes empty text, which fails to
            // parse and returns the default.
            return valor != null && decimal.TryParse(valor.ToString(), out d) ? (int)d : porDefecto;
        }

        private static decimal Numero(object valor)
        {
            decimal d;
            // Null, DBNull or unparsable text all give 0.
            return valor != null && decimal.TryParse(valor.ToString(), out d) ? d : 0m;
        }

        private static bool Vacio(object valor)
        {
            // Text made only of whitespace also counts as empty.
            return valor == null || valor is DBNull || valor.ToString().Trim() == "";
        }

        /// <summary>
        /// Every line with an account whose account uses documents must carry a document number other than 0.
        /// </summary>
        private bool Validaciones()
        {
            // If the grid or these columns do not exist yet, there is nothing to check, so the
            // lines pass.
            if (dgvRendicion == null || dgvRendicion.Columns["num_docto"] == null || dgvRendicion.Columns["cuenta"] == null)
                return true;
            // The pending edit is committed so that the value being typed is checked too.
            if (dgvRendicion.IsCurrentCellInEditMode) dgvRendicion.EndEdit();
            foreach (DataGridViewRow r in dgvRendicion.Rows)
            {
                // The placeholder new row and lines without an account are skipped.
                if (r.IsNewRow || Vacio(r.Cells["cuenta"].Value)) continue;
                DataGridViewCell celda = r.Cells["num_docto"];
                // A cell is ReadOnly when Lee_Cuenta locked it for an account with MarcaDocumento
                // 0, so only document accounts are checked. Empty or non-numeric text counts as 0.
                if (!celda.ReadOnly && Numero(celda.Value) == 0m)
                {
                    // Checking stops at the first failing line, and the flag stays true until a
                    // later run passes.
                    num_DoctoEnCero = true;
                    MdlVariables.Alerta_Msgbox("Ingrese Número de Documento en línea " + (r.Index + 1), "Alerta");
                    // The cursor moves only to a visible cell, because the grid cannot make a
                    // hidden cell current.
                    if (celda.Visible) dgvRendicion.CurrentCell = celda;
                    return false;
                }
            }
            num_DoctoEnCero = false;
            return true;
        }

        /// <summary>Reads the line's account: description, and locks and greys the cells the account does not use.</summary>
        private void Lee_Cuenta(DataGridViewRow w)
        {
            // With no account the row is left as it is, including any locks from an earlier
            // account.
            if (Vacio(w.Cells["cuenta"].Value)) return;
            PlanCuenta.Cuenta = w.Cells["cuenta"].Value.ToString().Trim();
            // The chart of accounts is looked up for the periodo settled in Load.
            PlanCuenta.Periodo = periodo;
            // An unknown account clears the description but leaves the cell locks unchanged.
            if (!PlanCuenta.Leer(false))
            {
                w.Cells["descripcion"].Value = "";
                return;
            }
            w.Cells["descripcion"].Value = PlanCuenta.Descripcion.Trim();
            Marca(w, PlanCuenta.MarcaCtacte, "ctacte");
            Marca(w, PlanCuenta.TipoAnalisis, "analisis");
            Marca(w, PlanCuenta.MarcaItem, "item");
            Marca(w, PlanCuenta.MarcaNegocio, "uni_negocio");
            Marca(w, PlanCuenta.MarcaMoneda, "comboMoneda", "tasa_Cambio");
            // With MarcaDocumento 0, all five document cells are locked, which also exempts the
            // line from Validaciones.
            Marca(w, PlanCuenta.MarcaDocumento, "combotipo", "tipo_docto", "num_docto", "vencimiento", "fecven");
            Marca(w, PlanCuenta.marcaFlujo, "flujo");
        }

        private static void Marca(DataGridViewRow w, int marca, params string[] columnas)
        {
            foreach (string c in columnas)
            {
                DataGridViewCell celda = w.Cells[c];
                // A zero mark locks the cell; any other value unlocks it again, so switching
                // accounts undoes earlier locks.
                celda.ReadOnly = marca == 0;
                // Gray text on a gray background hides a locked cell's value. Color.Empty lets the
                // grid's default background show.
                celda.Style.BackColor = marca == 0 ? Color.Gray : Color.Empty;
                celda.Style.ForeColor = marca == 0 ? Color.Gray : Color.Black;
            }
        }

        /// <summary>Document types (venDocumentosSii), also kept in DicTipoDocto keyed by code.</summary>
        private void CargaComboTiposDocumentos(DataGridViewComboBoxColumn combo)
        {
            // Cleared on reload so codes from an earlier load do not remain; a repeated code keeps
            // the last description.
            if (DicTipoDocto == null) DicTipoDocto = new Dictionary<string, string>();
            DicTipoDocto.Clear();
            DataTable t = Combo("SELECT codsii AS codigo, UPPER(Desdocsii) AS descripcion FROM venDocumentosSii ORDER BY codsii");
            foreach (DataRow r in t.Rows)
                DicTipoDocto[r["codigo"].ToString()] = r["descripcion"].ToString();
            combo.DataSource = t;
            combo.ValueMember = "codigo";
            combo.DisplayMember = "descripcion";
        }

        private void CargaComboMonedas(DataGridViewComboBoxColumn combo)
        {
            DataTable t = Combo("SELECT codmon AS codigo, UPPER(nommon) AS descripcion FROM conMonedas ORDER BY codmon");
            combo.DataSource = t;
            combo.ValueMember = "codigo";
            combo.DisplayMember = "descripcion";
        }

        /// <summary>Loads code/description pairs with the code as Int32, the type the grid cells hold.</summary>
        private DataTable Combo(string sql)
        {
            // The codes are typed as Int32 so that the combo items match the integer values held
            // in the grid cells.
            var t = new DataTable();
            t.Columns.Add("codigo", typeof(int));
            t.Columns.Add("descripcion", typeof(string));
            try
            {
                var leido = new DataTable();
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                using (var da = new SqlDataAdapter(sql, cn))
                    da.Fill(leido);
                foreach (DataRow r in leido.Rows)
                    t.Rows.Add(Conversions.ToInteger(r["codigo"]), Conversions.ToString(r["descripcion"]).Trim());
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the method returns the rows copied so far,
                // possibly none.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "al cargar combo " + ex.Message), Name + " " + ex.StackTrace, true, MessageBoxIcon.Warning, "Alerta", true);
            }
            return t;
        }
    }
}
