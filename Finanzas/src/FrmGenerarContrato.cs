/*
 * Builds the contract window in code and fills its currency, business-unit and branch lists before
 * Load runs Cargar. Cargar either reads the contract named by Tag or proposes the next number. The
 * grid's property lines feed Totales, which recomputes each line total and the canon after every
 * cell edit, addition or removal. Guardar writes the header first and then rebuilds the lines and
 * property states. Eliminar clears the lines and property states before it removes the header.
 * Numero, parsed from txtNumCheque, is the contract number that every query and save uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// A rental contract (arrContratos) and its properties (arrContratosRef) over ClsContrato and ClsContratoRef. With
    /// Tag = {numeroContrato, ...} from the main window's grid it reads that contract, without it a new one takes the next
    /// number (MAX + 1), kept in txtNumCheque. The canon total is the sum of the lines; saving marks the lines' properties
    /// rented (estado 1) and frees those taken off; deleting frees them all.
    /// </summary>
    public class FrmGenerarContrato : Office2007Form
    {
        /// <summary>
        /// Shows the contract number that Numero parses, so Guardar and Eliminar act on whatever
        /// number this box holds.
        /// </summary>
        internal TextBoxX txtNumCheque;
        internal TextBoxX txtDescripcion, txtRutArrendatario, txtNombreArrendatario, txtRutCodeudor, txtNombreCodeudor;
        internal DateTimeInput dtpFecContrato, dtpFecInicio;
        internal TextBoxX txtValorGarantia, txtParidad, txtTotalCanon;
        internal ComboBoxEx cmbMonedaGarantia, cmbMonedaArriendo, cmbUniNeg, cmbSucursal, cmbActivo;
        internal IntegerInput txtDiaVencimiento;
        internal DataGridViewX dgvLineas;
        internal ButtonX BtnAgregar, BtnQuitar, BtnGuardar, BtnEliminar, BtnSalir;
        /// <summary>
        /// Layout cursor for Campo: the row and column of the next field. It carries over between
        /// calls, so the order of the Campo calls in InitializeComponent decides where each field
        /// sits.
        /// </summary>
        private int fila, columna;

        public FrmGenerarContrato()
        {
            InitializeComponent();
            // Index 0 means inactive and index 1 means active. Cargar and Guardar convert Activo
            // to and from this index, so the order of these items must stay as it is.
            cmbActivo.Items.AddRange(new object[] { "INACTIVO", "ACTIVO" });
            cmbActivo.SelectedIndex = 1;
            try
            {
                // A failed query is logged in the catch below and the form still opens. Any list
                // left empty makes Valor return 0 for it when saving.
                FrmCentralizacionBase.Combo(cmbMonedaGarantia, FrmCentralizacionBase.Consulta("SELECT codmon, UPPER(nommon) AS nommon FROM conMonedas ORDER BY codmon"));
                FrmCentralizacionBase.Combo(cmbMonedaArriendo, FrmCentralizacionBase.Consulta("SELECT codmon, UPPER(nommon) AS nommon FROM conMonedas ORDER BY codmon"));
                FrmCentralizacionBase.Combo(cmbUniNeg, FrmCentralizacionBase.Consulta("SELECT idUniNeg, UPPER(descripcion) AS descripcion FROM conUnidadNegocio ORDER BY idUniNeg"));
                FrmCentralizacionBase.Combo(cmbSucursal, FrmCentralizacionBase.Consulta("SELECT codsuc, UPPER(nomsuc) AS nomsuc FROM priSucursales ORDER BY codsuc"));
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Contratos’", ex.Message);
            }
        }

        private T Campo<T>(Control contenedor, string etiqueta, T control) where T : Control
        {
            // Fields are 310 px apart across and 26 px apart down. For example, the third field
            // (columna 2, fila 0) sits at x = 628, y = 8, and the fourth wraps to x = 8, y = 34.
            int x = 8 + columna * 310, y = 8 + fila * 26;
            contenedor.Controls.Add(new LabelX { Text = etiqueta, Location = new Point(x, y + 3), Size = new Size(110, 20) });
            control.Location = new Point(x + 110, y);
            control.Width = 190;
            contenedor.Controls.Add(control);
            if (++columna == 3) { columna = 0; fila++; }
            return control;
        }

        private void InitializeComponent()
        {
            var arriba = new Panel { Dock = DockStyle.Top, Height = 204 };
            txtNumCheque = Campo(arriba, "N° Contrato", new TextBoxX { ReadOnly = true });
            txtDescripcion = Campo(arriba, "Descripción", new TextBoxX { MaxLength = 150 });
            cmbActivo = Campo(arriba, "Estado", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtRutArrendatario = Campo(arriba, "Rut Arrendatario", new TextBoxX { MaxLength = 12 });
            txtRutArrendatario.ButtonCustom.Visible = true;
            txtNombreArrendatario = Campo(arriba, "Arrendatario", new TextBoxX { MaxLength = 100 });
            dtpFecContrato = Campo(arriba, "Fecha Contrato", new DateTimeInput { Format = DateTimePickerFormat.Short });
            txtRutCodeudor = Campo(arriba, "Rut Codeudor", new TextBoxX { MaxLength = 12 });
            txtRutCodeudor.ButtonCustom.Visible = true;
            txtNombreCodeudor = Campo(arriba, "Codeudor", new TextBoxX { MaxLength = 100 });
            dtpFecInicio = Campo(arriba, "Inicio Arriendo", new DateTimeInput { Format = DateTimePickerFormat.Short });
            txtValorGarantia = Campo(arriba, "Garantía", new TextBoxX { TextAlign = HorizontalAlignment.Right });
            cmbMonedaGarantia = Campo(arriba, "Moneda Garantía", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtDiaVencimiento = Campo(arriba, "Día de Pago", new IntegerInput { MinValue = 1, MaxValue = 31 });
            cmbMonedaArriendo = Campo(arriba, "Moneda Arriendo", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtParidad = Campo(arriba, "Paridad", new TextBoxX { TextAlign = HorizontalAlignment.Right, Text = "1" });
            txtTotalCanon = Campo(arriba, "Total Canon", new TextBoxX { ReadOnly = true, TextAlign = HorizontalAlignment.Right });
            cmbUniNeg = Campo(arriba, "Unidad Negocio", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbSucursal = Campo(arriba, "Sucursal", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            BtnAgregar = new ButtonX { Text = "Agregar Propiedad", Location = new Point(8, 170), Size = new Size(140, 26) };
            BtnQuitar = new ButtonX { Text = "Quitar Propiedad", Location = new Point(153, 170), Size = new Size(140, 26) };
            arriba.Controls.AddRange(new Control[] { BtnAgregar, BtnQuitar });

            dgvLineas = new DataGridViewX { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White };
            string[,] columnas = { { "idBien", "N° Propiedad" }, { "descripcion", "Descripción" }, { "valorArriendo", "Valor Arriendo" },
                { "monedaArriendo", "Moneda" }, { "paridad", "Paridad" }, { "montoTotal", "Monto Total" } };
            for (int i = 0; i < columnas.GetLength(0); i++) dgvLineas.Columns.Add(columnas[i, 0], columnas[i, 1]);
            dgvLineas.Columns["idBien"].ReadOnly = dgvLineas.Columns["descripcion"].ReadOnly = dgvLineas.Columns["montoTotal"].ReadOnly = true;
            dgvLineas.Columns["descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (string c in new[] { "valorArriendo", "paridad", "montoTotal" })
            {
                dgvLineas.Columns[c].ValueType = typeof(decimal);
                dgvLineas.Columns[c].DefaultCellStyle.Format = "N2";
                dgvLineas.Columns[c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            dgvLineas.Columns["monedaArriendo"].ValueType = typeof(int);

            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 8), Size = new Size(100, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(115, 8), Size = new Size(100, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(820, 8), Size = new Size(100, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { BtnGuardar, BtnEliminar, BtnSalir });

            Controls.Add(dgvLineas);
            Controls.Add(arriba);
            Controls.Add(abajo);
            Name = "FrmGenerarContrato";
            Text = "Contrato de Arriendo";
            ClientSize = new Size(935, 446);
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => Cargar();
            txtRutArrendatario.ButtonCustomClick += (s, e) => BuscarCliente(txtRutArrendatario, txtNombreArrendatario);
            txtRutArrendatario.Leave += (s, e) => LeerCliente(txtRutArrendatario, txtNombreArrendatario);
            txtRutCodeudor.ButtonCustomClick += (s, e) => BuscarCliente(txtRutCodeudor, txtNombreCodeudor);
            txtRutCodeudor.Leave += (s, e) => LeerCliente(txtRutCodeudor, txtNombreCodeudor);
            dgvLineas.CellEndEdit += (s, e) => Totales();
            BtnAgregar.Click += (s, e) => Agregar();
            BtnQuitar.Click += (s, e) => { if (dgvLineas.CurrentRow != null) { dgvLineas.Rows.Remove(dgvLineas.CurrentRow); Totales(); } };
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// Returns 0 when nothing is selected, and Guardar stores that 0 as the code.
        /// </summary>
        private static int Valor(ComboBox c) => c.SelectedValue == null ? 0 : Convert.ToInt32(c.SelectedValue);

        /// <summary>
        /// Null, DBNull and text that does not parse all become 0. Text is parsed in the current
        /// culture, so the "N2" text in txtTotalCanon, thousands separators included, reads back as
        /// the same amount.
        /// </summary>
        private static decimal Decimal(object v) =>
            v == null || v is DBNull ? 0m : v is decimal d ? d : decimal.TryParse(Convert.ToString(v), NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0m;

        /// <summary>
        /// Every amount sent to ClsContrato and ClsContratoRef goes through here, so it always has
        /// a '.' decimal point whatever the user's culture.
        /// </summary>
        private static string Invariante(decimal d) => d.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// An empty or non-numeric contract number gives 0.
        /// </summary>
        private int Numero => int.TryParse(txtNumCheque.Text, out int n) ? n : 0;

        private void BuscarCliente(TextBox rut, TextBox nombre)
        {
            var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper());
            ayuda.ShowDialog();
            // An empty Codigo means nothing was picked, and the RUT and name are left unchanged.
            if (ayuda.Codigo == "") return;
            rut.Text = ayuda.Codigo;
            LeerCliente(rut, nombre);
        }

        private void LeerCliente(TextBox rut, TextBox nombre)
        {
            // A blank RUT is skipped, so leaving an empty box raises no alert.
            if (rut.Text.Trim() == "") return;
            var cliente = new Clientes(MdlVariables.StrCon) { rutcte = rut.Text.Trim() };
            // Only all-digit RUT text is looked up. Any other text, or a RUT that is not found,
            // raises the alert and leaves the name as it was.
            if (int.TryParse(cliente.rutcte, out _) && cliente.Leer()) nombre.Text = cliente.nomcte;
            else MdlVariables.Alerta_Msgbox("Cliente no existe", "Alerta");
        }

        /// <summary>Each line's total is its rent times its parity; the canon is the sum of the lines.</summary>
        private void Totales()
        {
            // Grid values are reread on every call, so stored line totals are always replaced by
            // rent times parity.
            decimal total = 0m;
            foreach (DataGridViewRow r in dgvLineas.Rows)
            {
                decimal paridad = Decimal(r.Cells["paridad"].Value);
                // A parity of 0 or empty counts as 1. For example, rent 350000 with parity 0 gives
                // 350000, and rent 10 with parity 36000 gives 360000.
                r.Cells["montoTotal"].Value = Decimal(r.Cells["valorArriendo"].Value) * (paridad == 0m ? 1m : paridad);
                total += Decimal(r.Cells["montoTotal"].Value);
            }
            // Written in the current culture's N2 format, which Decimal parses back in Guardar.
            txtTotalCanon.Text = total.ToString("N2");
        }

        private void Cargar()
        {
            // The number comes from the first Tag element. A missing Tag, an empty array or
            // non-numeric text gives 0, which means a new contract.
            int numero = Tag is string[] t && t.Length > 0 && int.TryParse(t[0], out int n) ? n : 0;
            var c = new ClsContrato(MdlVariables.StrCon) { NumContrato = numero };
            // A number that ContratoLeer cannot find is also treated as a new contract.
            if (numero <= 0 || !(bool)c.ContratoLeer())
            {
                // With no contracts in the table, ISNULL turns MAX into 0, so the first number is
                // 1.
                txtNumCheque.Text = Convert.ToString(FrmCentralizacionBase.Consulta("SELECT ISNULL(MAX(numeroContrato), 0) + 1 FROM arrContratos").Rows[0][0]);
                return;
            }
            txtNumCheque.Text = numero.ToString();
            txtDescripcion.Text = c.Descripcion;
            // Any Activo other than 1 shows as INACTIVO.
            cmbActivo.SelectedIndex = c.Activo == 1 ? 1 : 0;
            txtRutArrendatario.Text = c.RutArrendatario;
            txtNombreArrendatario.Text = c.NombreArrendatario;
            txtRutCodeudor.Text = c.RutCodeudor;
            txtNombreCodeudor.Text = c.NombreCodeudor;
            // Dates are kept as text. Text that does not parse leaves the picker at its current
            // value.
            if (DateTime.TryParse(c.FecContrato, out DateTime fecha)) dtpFecContrato.Value = fecha;
            if (DateTime.TryParse(c.FecInicioArriendo, out fecha)) dtpFecInicio.Value = fecha;
            txtValorGarantia.Text = Decimal(c.ValorGarantia).ToString("0.##");
            cmbMonedaGarantia.SelectedValue = c.MonedaGarantia;
            txtDiaVencimiento.Value = c.FechaVencimiento;
            cmbMonedaArriendo.SelectedValue = c.MonedaArriendo;
            txtParidad.Text = Decimal(c.Paridad).ToString("0.####");
            cmbUniNeg.SelectedValue = c.UniNeg;
            cmbSucursal.SelectedValue = c.Idsucursal;
            dgvLineas.Rows.Clear();
            // The query's column order matches the grid's column order (idBien, descripcion,
            // valorArriendo, monedaArriendo, paridad, montoTotal), so ItemArray fills each cell in
            // place. ORDER BY idLinea restores the order in which Guardar numbered the lines.
            foreach (DataRow r in FrmCentralizacionBase.Consulta("SELECT r.idbien, ISNULL(b.descripcion, '') AS descripcion, r.valorArriendo, r.monedaArriendo, r.paridad, r.montoTotal " +
                "FROM arrContratosRef r LEFT JOIN acfBienes b ON b.id = r.idbien WHERE r.numeroContrato = @numero ORDER BY r.idLinea", new SqlParameter("@numero", numero)).Rows)
                dgvLineas.Rows.Add(r.ItemArray);
            // Recomputes montoTotal and the canon from rent and parity, replacing the stored
            // values.
            Totales();
        }

        /// <summary>Adds the property picked in ayuPropiedad, refused when another active contract holds it.</summary>
        private void Agregar()
        {
            // retornoInteger is the shared channel through which the help dialog returns the
            // chosen id. Resetting it first makes a cancelled dialog leave 0.
            MdlVariables.retornoInteger = 0;
            My.MyProject.Forms.ayuPropiedad.ShowDialog();
            My.MyProject.Forms.ayuPropiedad.Dispose();
            int id = MdlVariables.retornoInteger;
            MdlVariables.retornoInteger = 0;
            if (id == 0) return;
            foreach (DataGridViewRow r in dgvLineas.Rows)
                if (Convert.ToInt32(r.Cells["idBien"].Value) == id) return;
            // Returns the number of the contract that holds the property, or 0 if none. The
            // current contract's own number is accepted, so a property removed from the grid and
            // then added back is allowed.
            int contrato = new ClsContrato(MdlVariables.StrCon) { Idbien = id }.ValidarPropiedadContrato();
            if (contrato != 0 && contrato != Numero)
            {
                MdlVariables.Alerta_Msgbox("La propiedad está en el contrato vigente N° " + contrato, "Alerta");
                return;
            }
            var p = new ClsPropiedad(MdlVariables.StrCon) { Id = id };
            // A property that cannot be read is skipped without any message.
            if (!(bool)p.PropiedadLeer()) return;
            // New lines start with parity 1 and total 0, and Totales then sets the total to the
            // rent.
            dgvLineas.Rows.Add(id, p.Descripcion, Decimal(p.ValorArriendo), p.MonedaArriendo, 1m, 0m);
            Totales();
        }

        /// <summary>
        /// Reads the lines stored in the database for Numero, not the grid, so during Guardar it
        /// returns the property set as it was before this save.
        /// </summary>
        private List<int> Propiedades()
        {
            var ids = new List<int>();
            foreach (DataRow r in FrmCentralizacionBase.Consulta("SELECT idbien FROM arrContratosRef WHERE numeroContrato = @numero", new SqlParameter("@numero", Numero)).Rows)
                ids.Add(Convert.ToInt32(r[0]));
            return ids;
        }

        private void Guardar()
        {
            if (txtDescripcion.Text.Trim() == "" || txtRutArrendatario.Text.Trim() == "" || dgvLineas.Rows.Count == 0)
            {
                MdlVariables.Alerta_Msgbox("Complete descripción, arrendatario y al menos una propiedad", "Alerta");
                return;
            }
            // Recomputed here so the canon sent below matches the grid as it is now.
            Totales();
            decimal canon = Decimal(txtTotalCanon.Text), paridad = Decimal(txtParidad.Text);
            // Decides whether GrabarContrato gets 0 (the number already exists) or 1 (new).
            bool existe = (bool)new ClsContrato(MdlVariables.StrCon) { NumContrato = Numero }.ContratoLeer();
            var c = new ClsContrato(MdlVariables.StrCon)
            {
                NumContrato = Numero, Descripcion = txtDescripcion.Text.Trim(), RutArrendatario = txtRutArrendatario.Text.Trim(), NombreArrendatario = txtNombreArrendatario.Text,
                RutCodeudor = txtRutCodeudor.Text.Trim(), NombreCodeudor = txtNombreCodeudor.Text, FecContrato = dtpFecContrato.Value.ToShortDateString(),
                FecInicioArriendo = dtpFecInicio.Value.ToShortDateString(), ValorGarantia = Invariante(Decimal(txtValorGarantia.Text)), MonedaGarantia = Valor(cmbMonedaGarantia),
                Activo = cmbActivo.SelectedIndex == 1 ? 1 : 0, TotalCanon = Invariante(canon), FechaVencimiento = txtDiaVencimiento.Value, UniNeg = Valor(cmbUniNeg),
                MontoArriendo = Invariante(canon), MonedaArriendo = Valor(cmbMonedaArriendo), Paridad = Invariante(paridad == 0m ? 1m : paridad), Idsucursal = Valor(cmbSucursal),
                Loging = MdlVariables.login_id, Feching = DateTime.Now.ToString(), Logmod = MdlVariables.login_id, Fechmod = DateTime.Now.ToString()
            };
            // If the header cannot be saved, the lines and property states are not touched.
            if (!(bool)c.GrabarContrato(existe ? 0 : 1))
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar el contrato", "Alerta");
                return;
            }
            // One ClsContratoRef object is reused for every line; each pass overwrites its fields.
            var linea = new ClsContratoRef(MdlVariables.StrCon) { NumContrato = Numero };
            // Frees every previously stored property, deletes the stored lines, then rewrites the
            // grid lines, each marked with c.Activo. For example, stored {5, 7} and grid {7, 9}: 5
            // and 7 go to 0, and then 7 and 9 go to 1 if the contract is active. An inactive
            // contract leaves all its properties at 0.
            foreach (int id in Propiedades())
            {
                linea.IdBien = id;
                linea.ActualizarEstadoPropiedad(0);
            }
            linea.EliminarContratoRef();
            foreach (DataGridViewRow r in dgvLineas.Rows)
            {
                // Lines are renumbered from 1 by grid position, which is the order Cargar reads
                // back.
                linea.IdLinea = r.Index + 1;
                linea.IdBien = Convert.ToInt32(r.Cells["idBien"].Value);
                linea.ValorArriendo = Invariante(Decimal(r.Cells["valorArriendo"].Value));
                linea.MonedaArriendo = Convert.ToInt32(r.Cells["monedaArriendo"].Value);
                linea.Paridad = Invariante(Decimal(r.Cells["paridad"].Value));
                linea.MontoTotal = Invariante(Decimal(r.Cells["montoTotal"].Value));
                linea.GrabarContratoRef(1);
                linea.ActualizarEstadoPropiedad(c.Activo);
            }
            // Tag now carries the saved number in the same {numero, ...} shape that Cargar reads.
            Tag = new string[] { Numero.ToString(), null };
            MdlVariables.Info_Msgbox("Contrato N° " + Numero + " grabado", "Información");
        }

        private void Eliminar()
        {
            var c = new ClsContrato(MdlVariables.StrCon) { NumContrato = Numero };
            // Only a contract that exists in the database can be deleted; otherwise the click does
            // nothing.
            if (Numero <= 0 || !(bool)c.ContratoLeer()) return;
            // True means the contract has movements, and nothing is deleted.
            if (new ClsContrato(MdlVariables.StrCon) { NumContrato = Numero }.ValidarEliminarContrato())
            {
                MdlVariables.Alerta_Msgbox("El contrato tiene movimientos, no se puede eliminar", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el contrato?", "Confirmación") != (int)DialogResult.Yes) return;
            var linea = new ClsContratoRef(MdlVariables.StrCon) { NumContrato = Numero };
            // The same order as in Guardar: free the properties, delete the lines, then delete the
            // header.
            foreach (int id in Propiedades())
            {
                linea.IdBien = id;
                linea.ActualizarEstadoPropiedad(0);
            }
            linea.EliminarContratoRef();
            new ClsContrato(MdlVariables.StrCon) { NumContrato = Numero }.EliminarContrato();
            Close();
        }
    }
}
