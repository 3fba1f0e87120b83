/*
 * Maintains the statement lines of one bank account for a chosen month and year. The bank, month
 * and year combos drive Cargar, which reloads the grid and the total label from finCartola. The
 * entry row adds lines through ClsCartola, and the footer buttons delete a line, open its
 * rendición or import movements. ImportarMovimientos fetches the month's movements from a web
 * service and attaches them to existing lines matched by date and amount; it never creates lines.
 * FrmRendicion hands its total back through actualizafiladesderedicion, and Rendicion then reloads
 * the grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using Newtonsoft.Json;

namespace Finanzas
{
    /// <summary>
    /// Bank statement (finCartola) of one of the company's banks for a month and year, over ClsCartola: lists its lines,
    /// adds and deletes lines, and opens a line's rendición in FrmRendicion with this form as its owner.
    /// </summary>
    public class FrmCartola : Office2007Form
    {
        internal ComboBoxEx cmbMisBancos;
        internal ComboBoxEx cmbMes;
        internal ComboBoxEx cmbAgno;
        internal DataGridViewX DgvDetalle;
        internal DateTimeInput DtpFecha;
        internal ComboBoxEx CmbTipoConcepto;
        internal ComboBoxEx CmbConcepto;
        internal TextBoxX TxtDescripcion;
        internal TextBoxX TxtNumDoc;
        internal TextBoxX TxtRut;
        internal TextBoxX TxtMonto;
        internal ButtonX BtnAgregar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnRendicion;
        internal ButtonX BtnImportar;
        internal ButtonX BtnSalir;
        internal LabelX lblTotal;
        /// <summary>
        /// Stays true until the constructor has filled and preset the combos, so the selection
        /// events fired meanwhile run no query.
        /// </summary>
        private bool cargando = true;

        public FrmCartola()
        {
            InitializeComponent();
            // Fixed type codes; 1 is the cheque type that Agregar and BuscarCheque test for.
            var tipos = new DataTable();
            tipos.Columns.Add("codigo", typeof(int));
            tipos.Columns.Add("descripcion", typeof(string));
            tipos.Rows.Add(1, "CHEQUE");
            tipos.Rows.Add(2, "CARGO");
            tipos.Rows.Add(3, "ABONO");
            // A failed query is only logged, so the form still opens with empty bank and type
            // lists.
            try
            {
                FrmCentralizacionBase.Combo(cmbMisBancos, FrmCentralizacionBase.Consulta(
                    "SELECT id_misbancos, nomban + ' - ' + ctacorriente AS descripcion FROM cobMisBancos ORDER BY codban, nomban"));
                FrmCentralizacionBase.Combo(CmbTipoConcepto, tipos);
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Cartola’", ex.Message);
            }
            // MonthNames carries a thirteenth entry for thirteen-month calendars. Removing it
            // makes index 0–11 map to months 1–12 through Mes.
            cmbMes.Items.AddRange(CultureInfo.GetCultureInfo("es-CL").DateTimeFormat.MonthNames);
            cmbMes.Items.RemoveAt(12);
            // Offers ten years back through next year: twelve entries.
            for (int agno = DateTime.Today.Year - 10; agno <= DateTime.Today.Year + 1; agno++) cmbAgno.Items.Add(agno.ToString());
            cmbMes.SelectedIndex = DateTime.Today.Month - 1;
            cmbAgno.Text = DateTime.Today.Year.ToString();
            cargando = false;
        }

        private void InitializeComponent()
        {
            cmbMisBancos = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 10), Width = 320 };
            cmbMes = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(430, 10), Width = 110 };
            cmbAgno = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(590, 10), Width = 70 };
            DtpFecha = new DateTimeInput { Format = DateTimePickerFormat.Short };
            CmbTipoConcepto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            CmbConcepto = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            TxtDescripcion = new TextBoxX { MaxLength = 100 };
            TxtNumDoc = new TextBoxX();
            TxtRut = new TextBoxX();
            TxtMonto = new TextBoxX { TextAlign = HorizontalAlignment.Right };
            BtnAgregar = new ButtonX { Text = "Agregar", Location = new Point(805, 56), Size = new Size(75, 24) };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 92 };
            arriba.Controls.AddRange(new Control[] {
                new LabelX { Text = "Banco", Location = new Point(10, 13), AutoSize = true }, cmbMisBancos,
                new LabelX { Text = "Mes", Location = new Point(395, 13), AutoSize = true }, cmbMes,
                new LabelX { Text = "Año", Location = new Point(555, 13), AutoSize = true }, cmbAgno, BtnAgregar });
            int x = 10;
            foreach (var campo in new[] { Tuple.Create((Control)DtpFecha, "Fecha", 95), Tuple.Create((Control)CmbTipoConcepto, "Tipo", 105),
                Tuple.Create((Control)CmbConcepto, "Concepto", 150), Tuple.Create((Control)TxtDescripcion, "Descripción", 155),
                Tuple.Create((Control)TxtNumDoc, "N° Docto", 80), Tuple.Create((Control)TxtRut, "Rut", 80), Tuple.Create((Control)TxtMonto, "Monto", 95) })
            {
                arriba.Controls.Add(new LabelX { Text = campo.Item2, Location = new Point(x, 40), AutoSize = true });
                campo.Item1.Location = new Point(x, 58);
                campo.Item1.Width = campo.Item3;
                arriba.Controls.Add(campo.Item1);
                x += campo.Item3 + 5;
            }

            DgvDetalle = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White };
            string[,] columnas = { { "DgvColumnId", "Id" }, { "DgvColumnFecha", "Fecha" }, { "DgvColumnTipoConcepto", "Tipo" }, { "DgvColumnConcepto", "Concepto" },
                { "DgvColumnDescripcion", "Descripción" }, { "DgvColumnNumDoc", "N° Docto" }, { "DgvColumnRut", "Rut" }, { "DgvColumnMonto", "Monto" },
                { "DgvColumnIdRendicion", "Rendición" }, { "DgvColumnContabilizado", "Contabilizado" } };
            for (int i = 0; i < columnas.GetLength(0); i++) DgvDetalle.Columns.Add(columnas[i, 0], columnas[i, 1]);
            DgvDetalle.Columns["DgvColumnId"].Visible = false;
            DgvDetalle.Columns["DgvColumnFecha"].DefaultCellStyle.Format = "d";
            DgvDetalle.Columns["DgvColumnMonto"].DefaultCellStyle.Format = "N2";
            DgvDetalle.Columns["DgvColumnMonto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            DgvDetalle.Columns["DgvColumnDescripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            BtnRendicion = new ButtonX { Text = "Rendición", Location = new Point(10, 8), Size = new Size(90, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(105, 8), Size = new Size(90, 26) };
            lblTotal = new LabelX { Location = new Point(210, 14), AutoSize = true };
            BtnImportar = new ButtonX { Text = "Importar movimientos", Location = new Point(640, 8), Size = new Size(145, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(795, 8), Size = new Size(85, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { BtnRendicion, BtnEliminar, lblTotal, BtnImportar, BtnSalir });

            Controls.Add(DgvDetalle);
            Controls.Add(arriba);
            Controls.Add(abajo);
            Name = "FrmCartola";
            Text = "Cartola Bancaria";
            ClientSize = new Size(890, 480);
            StartPosition = FormStartPosition.CenterScreen;

            cmbMisBancos.SelectedIndexChanged += (s, e) => Cargar();
            cmbMes.SelectedIndexChanged += (s, e) => Cargar();
            cmbAgno.SelectedIndexChanged += (s, e) => Cargar();
            CmbTipoConcepto.SelectedIndexChanged += (s, e) => CargarConceptos();
            BtnAgregar.Click += (s, e) => Agregar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnRendicion.Click += (s, e) => Rendicion();
            BtnImportar.Click += (s, e) => ImportarMovimientos();
            DgvDetalle.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Rendicion(); };
            TxtNumDoc.ButtonCustom.Visible = true;
            TxtNumDoc.ButtonCustomClick += (s, e) => BuscarCheque();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// Each yields 0 when nothing valid is chosen; Mes gets 0 from a SelectedIndex of -1.
        /// Cargar, Agregar and ImportarMovimientos treat 0 as missing.
        /// </summary>
        private int Banco => cmbMisBancos.SelectedValue == null ? 0 : Convert.ToInt32(cmbMisBancos.SelectedValue);
        private int Mes => cmbMes.SelectedIndex + 1;
        private int Agno => int.TryParse(cmbAgno.Text, out int a) ? a : 0;

        /// <summary>Lists the lines of the chosen bank, month and year.</summary>
        internal void Cargar()
        {
            if (cargando) return;
            DgvDetalle.Rows.Clear();
            lblTotal.Text = "";
            if (Banco <= 0 || Mes <= 0 || Agno <= 0) return;
            // When the entry date lies outside the shown month it moves to that month's first day,
            // so Agregar's month check passes by default. A date already inside the month is kept.
            if (DtpFecha.Value.Month != Mes || DtpFecha.Value.Year != Agno) DtpFecha.Value = new DateTime(Agno, Mes, 1);
            var lineas = FrmCentralizacionBase.Consulta(
                "SELECT id, fecha, tipoConcepto, concepto, descripcion, numDocumento, rut, monto, id_rendicion, contabilizado FROM finCartola " +
                "WHERE id_MisBancos = @banco AND mes = @mes AND agno = @agno ORDER BY fecha, id",
                new SqlParameter("@banco", Banco), new SqlParameter("@mes", Mes), new SqlParameter("@agno", Agno));
            decimal total = 0m;
            foreach (DataRow r in lineas.Rows)
            {
                // ItemArray is added as is, so the query's column order must match the grid's ten
                // columns.
                DgvDetalle.Rows.Add(r.ItemArray);
                // Null amounts are left out of the total, but their lines still count in the line
                // count.
                if (!(r["monto"] is DBNull)) total += Convert.ToDecimal(r["monto"]);
            }
            lblTotal.Text = string.Format("{0} líneas    Total: {1:N2}", lineas.Rows.Count, total);
        }

        private void CargarConceptos()
        {
            // With no type selected, the concept list is reloaded for tipo 0.
            int tipo = CmbTipoConcepto.SelectedValue == null ? 0 : Convert.ToInt32(CmbTipoConcepto.SelectedValue);
            FrmCentralizacionBase.Combo(CmbConcepto, FrmCentralizacionBase.Consulta(
                "SELECT codigo, descripcion FROM finConceptos WHERE tipo = @tipo ORDER BY codigo", new SqlParameter("@tipo", tipo)));
        }

        private void Agregar()
        {
            int tipo = CmbTipoConcepto.SelectedValue == null ? 0 : Convert.ToInt32(CmbTipoConcepto.SelectedValue);
            int concepto = CmbConcepto.SelectedValue == null ? 0 : Convert.ToInt32(CmbConcepto.SelectedValue);
            decimal monto;
            // The amount must parse under the current culture and be non-zero; negative amounts
            // are accepted.
            if (Banco <= 0 || tipo <= 0 || concepto <= 0 || !decimal.TryParse(TxtMonto.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out monto) || monto == 0m)
            {
                MdlVariables.Alerta_Msgbox("Complete banco, tipo, concepto y monto", "Alerta");
                return;
            }
            // Lines must fall inside the month and year being shown.
            if (DtpFecha.Value.Month != Mes || DtpFecha.Value.Year != Agno)
            {
                MdlVariables.Alerta_Msgbox("La fecha debe ser del mes de la cartola", "Alerta");
                return;
            }
            // A blank or non-numeric document number or RUT is stored as 0.
            int.TryParse(TxtNumDoc.Text, out int numDoc);
            int.TryParse(TxtRut.Text, out int rut);
            // id_rendicion "0" is what SinRendicion reads as no rendición, so a new line later
            // opens FrmRendicion in new mode.
            var cartola = new ClsCartola(MdlVariables.StrCon)
            {
                id_MisBancos = Banco, mes = Mes, agno = Agno, fecha = DtpFecha.Value.Date, tipoConcepto = tipo, concepto = concepto,
                descripcion = TxtDescripcion.Text, numDocumento = numDoc, rut = rut, monto = monto,
                id_rendicion = "0", tipoCompro = "0", numCompro = "0", fecCompro = "", contabilizado = "0"
            };
            // Only cheque lines are checked for a repeated number. The message shows the month and
            // year that cartola holds after the search.
            if (tipo == 1 && cartola.BuscaCheque(false))
            {
                MdlVariables.Alerta_Msgbox("Cheque N° " + numDoc + " ya está en la cartola de " + cartola.mes + "/" + cartola.agno, "Alerta");
                return;
            }
            if (!cartola.Grabar())
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar la línea", "Alerta");
                return;
            }
            // Fields are cleared only after a successful write. Date, type and concept stay set
            // for the next line.
            TxtDescripcion.Text = TxtNumDoc.Text = TxtRut.Text = TxtMonto.Text = "";
            Cargar();
        }

        /// <summary>On a cheque line: the bank's issued cheques not yet in the statement (ayuCheques2) fill number, amount and RUT.</summary>
        private void BuscarCheque()
        {
            // Acts only on the cheque type and with a bank chosen.
            if (CmbTipoConcepto.SelectedValue == null || Convert.ToInt32(CmbTipoConcepto.SelectedValue) != 1 || Banco <= 0) return;
            // Cleared first, so an empty value after the helper closes means no cheque was picked.
            MdlVariables.retornoString = "";
            // The helper receives the bank id through its Tag.
            using (var ayuda = new ayuCheques2 { Tag = Banco }) ayuda.ShowDialog(this);
            if (string.IsNullOrEmpty(MdlVariables.retornoString)) return;
            TxtNumDoc.Text = MdlVariables.retornoString;
            TxtMonto.Text = MdlVariables.retornoString2;
            TxtRut.Text = MdlVariables.retornoInteger.ToString();
        }

        private ClsCartola LineaActual()
        {
            if (DgvDetalle.CurrentRow == null) return null;
            // Re-reads the line from the database by its hidden id, so callers act on stored
            // values rather than grid cells. Returns null when no row is current or the read
            // fails.
            var cartola = new ClsCartola(MdlVariables.StrCon) { id = Convert.ToInt32(DgvDetalle.CurrentRow.Cells["DgvColumnId"].Value) };
            return cartola.LeerCartola() ? cartola : null;
        }

        /// <summary>
        /// Null, empty and "0" with surrounding spaces all count as no rendición.
        /// </summary>
        private static bool SinRendicion(string idRendicion) => string.IsNullOrEmpty(idRendicion) || idRendicion.Trim() == "0";

        private void Eliminar()
        {
            var cartola = LineaActual();
            if (cartola == null) return;
            // Lines reported as centralised are never deleted.
            if (cartola.Centralizado())
            {
                MdlVariables.Alerta_Msgbox("La línea está contabilizada, no se puede eliminar", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la línea seleccionada?", "Confirmación") != (int)DialogResult.Yes) return;
            // Any rendición is removed before the line itself.
            if (!SinRendicion(cartola.id_rendicion)) cartola.BorrarRendicionCartola();
            cartola.Borrar();
            Cargar();
        }

        /// <summary>Opens the line's rendición; FrmRendicion reads the line itself and calls actualizafiladesderedicion.</summary>
        private void Rendicion()
        {
            var cartola = LineaActual();
            if (cartola == null) return;
            // Only the row position is kept, so after the reload the same position is reselected
            // even if it now holds another line.
            int fila = DgvDetalle.CurrentRow.Index;
            // The concept is read only to pass its forma de pago on.
            var concepto = new clsConceptos(MdlVariables.StrCon) { tipo = cartola.tipoConcepto.ToString(), codigo = cartola.concepto.ToString() };
            concepto.Leer();
            using (var frm = new FrmRendicion())
            {
                frm.id = cartola.id;
                frm.nuevo = SinRendicion(cartola.id_rendicion);
                frm.idBanco = cartola.id_MisBancos;
                frm.tipoConcepto = cartola.tipoConcepto;
                frm.concepto = cartola.concepto;
                frm.formaPago = concepto.formaPago;
                frm.IDPAGO = cartola.id;
                frm.ConComprobantecontable = cartola.Centralizado();
                frm.ShowDialog(this);
            }
            // Reloads so amounts changed inside FrmRendicion show, then reselects the row if that
            // position still exists.
            Cargar();
            if (fila < DgvDetalle.Rows.Count) DgvDetalle.CurrentCell = DgvDetalle.Rows[fila].Cells["DgvColumnFecha"];
        }

        /// <summary>Fetches the bank's movements of the month shown and writes each one, through ActualizaCartolaKhipu, onto the
        /// line of the same date and amount; a movement whose reference is already on a line is skipped.</summary>
        private void ImportarMovimientos()
        {
            if (Banco <= 0 || Mes <= 0 || Agno <= 0) return;
            // ClsMisBancos.Leer(true) does not read back the bank code and account.
            var banco = FrmCentralizacionBase.Consulta("SELECT codban, ctacorriente FROM cobMisBancos WHERE id_MisBancos = @banco", new SqlParameter("@banco", Banco)).Rows[0];
            var api = new KhipuMovBancariosOffDemant();
            string respuesta;
            try
            {
                // Any exception from the request ends the import with its innermost message, and
                // nothing is written.
                respuesta = api.ObtenerMovBancariosOffDemant(MdlVariables.idContrato, MdlVariables.idEmpresa, Convert.ToString(banco["ctacorriente"]), Mes, Agno, Convert.ToInt32(banco["codban"]));
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.GetBaseException().Message, "Importar movimientos");
                return;
            }
            // A status other than OK shows its number, its name and the raw response body.
            if (api.responseStatusCode != HttpStatusCode.OK)
            {
                MdlVariables.Alerta_Msgbox("Estado " + (int)api.responseStatusCode + " " + api.responseStatusCode + ": " + respuesta, "Importar movimientos");
                return;
            }
            // Ids of lines already matched in this run, so two equal movements never land on the
            // same line.
            var usadas = new List<int>();
            int importados = 0, sinLinea = 0;
            foreach (var mov in JsonConvert.DeserializeObject<List<DatosMovbancariosOffDemant>>(respuesta))
            {
                // A movement whose TransactionReference is already stored is skipped and counted
                // nowhere.
                if (new ClsCartola(MdlVariables.StrCon) { transactionReference = mov.TransactionReference }.LeerTransactionReference()) continue;
                // BookingDateTime is preferred, with FechaTransaccion used when it is null. The
                // text is parsed with the invariant culture and only the date is kept.
                DateTime fecha = DateTime.Parse(mov.BookingDateTime ?? mov.FechaTransaccion, CultureInfo.InvariantCulture).Date;
                // Matches on date and absolute amount, so a line of -50000 matches a movement of
                // 50000. With two such movements and two such lines on one day, the first movement
                // takes the first line and the second movement the next.
                var fila = DgvDetalle.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !usadas.Contains(Convert.ToInt32(r.Cells["DgvColumnId"].Value))
                    && Convert.ToDateTime(r.Cells["DgvColumnFecha"].Value).Date == fecha && Math.Abs(Convert.ToDecimal(r.Cells["DgvColumnMonto"].Value)) == Math.Abs(mov.Amount));
                if (fila == null) { sinLinea++; continue; }
                usadas.Add(Convert.ToInt32(fila.Cells["DgvColumnId"].Value));
                int.TryParse(mov.NumeroDocumento, out int numDoc);
                // "12.345.678-9" gives 12345678; a missing or non-numeric origin RUT gives 0.
                int.TryParse((mov.RutOrigen ?? "").Split('-')[0].Replace(".", ""), out int rut);
                var linea = new ClsCartola(MdlVariables.StrCon)
                {
                    id = usadas.Last(), transactionReference = mov.TransactionReference, numDocumento = numDoc, rut = rut, descripcion = mov.TransactionInformation
                };
                if (linea.ActualizaCartolaKhipu()) importados++;
            }
            // The grid is reloaded and the counts reported even when nothing matched.
            Cargar();
            MdlVariables.Info_Msgbox("Movimientos importados: " + importados + "    Sin línea en la cartola: " + sinLinea, "Importar movimientos");
        }

        /// <summary>FrmRendicion's total replaces the current line's amount (keeping its sign), in the grid and in finCartola.</summary>
        public void actualizafiladesderedicion(decimal total)
        {
            // Works on the current row, which is still the line Rendicion opened while
            // FrmRendicion is shown.
            var fila = DgvDetalle.CurrentRow;
            if (fila == null) return;
            // A null or DBNull amount counts as 0, which is treated as positive.
            decimal anterior = fila.Cells["DgvColumnMonto"].Value is DBNull || fila.Cells["DgvColumnMonto"].Value == null ? 0m : Convert.ToDecimal(fila.Cells["DgvColumnMonto"].Value);
            // The sign comes from the stored line, not from the total: a previous -1000 with a
            // total of 1200 gives -1200, and a previous 500 gives 1200.
            decimal monto = anterior < 0 ? -Math.Abs(total) : Math.Abs(total);
            // The database is written before the cell, and the total label is not recomputed here;
            // Rendicion's reload after the dialog closes refreshes it.
            new BD(MdlVariables.StrCon).EjecutarSQL("UPDATE finCartola SET monto = @monto WHERE id = @id",
                new SqlParameter("@monto", monto), new SqlParameter("@id", Convert.ToInt32(fila.Cells["DgvColumnId"].Value)));
            fila.Cells["DgvColumnMonto"].Value = monto;
        }
    }
}
