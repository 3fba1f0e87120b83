/*
 * Edits one property in acfBienes through ClsPropiedad. The constructor fills the lookup lists,
 * then the Load event runs Cargar, which reads the id carried in Tag or, failing that, proposes
 * the next id. Amounts pass between the boxes and ClsPropiedad as text: Numero turns typed amounts
 * into invariant numbers, and Texto formats stored ones for display. Guardar builds a new
 * ClsPropiedad from every field and then reloads the form through Cargar. Eliminar refuses while a
 * row in arrContratosRef references the property, and closes the form after deleting.
 */
using System;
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
    /// A property (acfBienes) over ClsPropiedad: with Tag = {id, ...} from the main window's grid it reads that property,
    /// without it a new one takes the next id (MAX + 1); saves it and deletes it when no contract holds it.
    /// Estado (1 rented, 0 free) is shown only: the contracts set it.
    /// </summary>
    public class FrmIngresoPropiedad : Office2007Form
    {
        internal TextBoxX TxbIdPropiedad;
        internal TextBoxX txtDescripcion, txtDireccion, txtRol, txtNombrePropietario, txtComentario;
        internal ComboBoxEx cmbTipoBien, cmbRegion, cmbComuna, cmbMoneda, cmbSucursal, cmbUnidad, cmbVendedor;
        internal IntegerInput txtRutPropietario, txtTipoDepreciacion;
        internal TextBoxX txtValorArriendo, txtMontoContribuciones, txtVidaUtil, txtValorBien, txtVidaUtilAcelerada, txtValorBienAcelerada;
        internal TextBoxX txtMetros, txtHabitaciones, txtBaños, txtEstacionamientos;
        internal CheckBoxX chkContribucion;
        internal DateTimeInput dtpContribuciones;
        internal LabelX lblEstado;
        internal ButtonX BtnGuardar, BtnEliminar, BtnSalir;
        /// <summary>
        /// Grid position for the next Campo call. Both start at 0 and only Campo moves them, so the
        /// layout follows the order of the Campo calls in InitializeComponent.
        /// </summary>
        private int fila, columna;

        public FrmIngresoPropiedad()
        {
            InitializeComponent();
            try
            {
                // The lists are filled before Load runs Cargar, so the SelectedValue assignments
                // there can find their items. A failing query is logged and leaves that list and
                // the later ones empty.
                FrmCentralizacionBase.Combo(cmbTipoBien, FrmCentralizacionBase.Consulta("SELECT id, UPPER(descripcion) AS descripcion FROM acfTipoBien ORDER BY id"));
                FrmCentralizacionBase.Combo(cmbRegion, FrmCentralizacionBase.Consulta("SELECT idRegion, UPPER(descripcion) AS descripcion FROM PRIXUS.dbo.Region ORDER BY idRegion"));
                FrmCentralizacionBase.Combo(cmbMoneda, FrmCentralizacionBase.Consulta("SELECT codmon, UPPER(nommon) AS nommon FROM conMonedas ORDER BY codmon"));
                FrmCentralizacionBase.Combo(cmbSucursal, FrmCentralizacionBase.Consulta("SELECT codsuc, UPPER(nomsuc) AS nomsuc FROM priSucursales ORDER BY codsuc"));
                FrmCentralizacionBase.Combo(cmbUnidad, FrmCentralizacionBase.Consulta("SELECT idUniNeg, UPPER(descripcion) AS descripcion FROM conUnidadNegocio ORDER BY idUniNeg"));
                FrmCentralizacionBase.Combo(cmbVendedor, FrmCentralizacionBase.Consulta("SELECT codven, UPPER(nomven) AS nomven FROM venVendedores ORDER BY codven"));
                Comunas();
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Propiedades’", ex.Message);
            }
        }

        /// <summary>
        /// Places a caption and its control in a three-column grid with cells 310 pixels wide and
        /// 26 high. For example, the fourth call lands at fila 1, columna 0, with the caption at
        /// (8, 37) and the control at (118, 34).
        /// </summary>
        private T Campo<T>(Control contenedor, string etiqueta, T control) where T : Control
        {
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
            var datos = new Panel { Dock = DockStyle.Fill };
            TxbIdPropiedad = Campo(datos, "N° Propiedad", new TextBoxX { ReadOnly = true });
            txtDescripcion = Campo(datos, "Descripción", new TextBoxX { MaxLength = 150 });
            cmbTipoBien = Campo(datos, "Tipo de Bien", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtDireccion = Campo(datos, "Dirección", new TextBoxX { MaxLength = 150 });
            cmbRegion = Campo(datos, "Región", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbComuna = Campo(datos, "Comuna", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtRol = Campo(datos, "Rol", new TextBoxX { MaxLength = 30 });
            txtRutPropietario = Campo(datos, "Rut Propietario", new IntegerInput());
            txtNombrePropietario = Campo(datos, "Propietario", new TextBoxX { MaxLength = 100 });
            txtValorArriendo = Campo(datos, "Valor Arriendo", new TextBoxX { TextAlign = HorizontalAlignment.Right });
            cmbMoneda = Campo(datos, "Moneda", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            chkContribucion = Campo(datos, "Contribuciones", new CheckBoxX());
            dtpContribuciones = Campo(datos, "Fecha Contrib.", new DateTimeInput { Format = DateTimePickerFormat.Short });
            txtMontoContribuciones = Campo(datos, "Monto Contrib.", new TextBoxX { TextAlign = HorizontalAlignment.Right });
            txtTipoDepreciacion = Campo(datos, "Tipo Depreciación", new IntegerInput());
            txtVidaUtil = Campo(datos, "Vida Útil", new TextBoxX());
            txtValorBien = Campo(datos, "Valor Bien", new TextBoxX { TextAlign = HorizontalAlignment.Right });
            txtVidaUtilAcelerada = Campo(datos, "Vida Útil Aceler.", new TextBoxX());
            txtValorBienAcelerada = Campo(datos, "Valor Bien Aceler.", new TextBoxX { TextAlign = HorizontalAlignment.Right });
            cmbSucursal = Campo(datos, "Sucursal", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbUnidad = Campo(datos, "Unidad Negocio", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbVendedor = Campo(datos, "Vendedor", new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList });
            txtMetros = Campo(datos, "Metros²", new TextBoxX());
            txtHabitaciones = Campo(datos, "Habitaciones", new TextBoxX());
            txtBaños = Campo(datos, "Baños", new TextBoxX());
            txtEstacionamientos = Campo(datos, "Estacionamientos", new TextBoxX());
            txtComentario = Campo(datos, "Comentario", new TextBoxX { MaxLength = 255 });
            lblEstado = new LabelX { Location = new Point(10, 14), AutoSize = true };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(560, 8), Size = new Size(100, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(665, 8), Size = new Size(100, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(820, 8), Size = new Size(100, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { lblEstado, BtnGuardar, BtnEliminar, BtnSalir });

            Controls.Add(datos);
            Controls.Add(abajo);
            Name = "FrmIngresoPropiedad";
            Text = "Ingreso de Propiedad";
            ClientSize = new Size(935, 300);
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => Cargar();
            cmbRegion.SelectionChangeCommitted += (s, e) => Comunas();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// An empty or unselected list yields 0, which Guardar treats as missing for the tipo de
        /// bien.
        /// </summary>
        private static int Valor(ComboBox c) => c.SelectedValue == null ? 0 : Convert.ToInt32(c.SelectedValue);

        /// <summary>The comunas of the chosen region.</summary>
        private void Comunas()
        {
            // Runs again whenever the region changes and after Cargar sets the region, because the
            // comuna list depends on it. With no region selected, the query is sent with 0.
            FrmCentralizacionBase.Combo(cmbComuna, FrmCentralizacionBase.Consulta(
                "SELECT idComuna, UPPER(descripcion) AS descripcion FROM PRIXUS.dbo.Comuna WHERE idRegion = @idRegion ORDER BY descripcion", new SqlParameter("@idRegion", Valor(cmbRegion))));
        }

        /// <summary>An amount typed in the current culture, as the invariant text ClsPropiedad sends (empty: NULL).</summary>
        private static string Numero(TextBox t) =>
            decimal.TryParse(t.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d) ? d.ToString(CultureInfo.InvariantCulture) : null;

        /// <summary>
        /// Shows a stored amount with at most two decimals; for example, 3.456 is shown as 3.46.
        /// Text that does not parse, including null, is returned as it stands.
        /// </summary>
        private static string Texto(string invariante) =>
            decimal.TryParse(invariante, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d) ? d.ToString("0.##", CultureInfo.CurrentCulture) : invariante;

        private void Cargar()
        {
            // Tag must be a string array whose first item is the id. Anything else, or an id that
            // does not parse, counts as 0 and opens a new property.
            int id = Tag is string[] t && t.Length > 0 && int.TryParse(t[0], out int n) ? n : 0;
            var p = new ClsPropiedad(MdlVariables.StrCon) { Id = id };
            // An id of 0 or below, or one with no stored record, gets the next number. With ids 1
            // to 4 stored the box shows 5; with an empty table it shows 1.
            if (id <= 0 || !(bool)p.PropiedadLeer())
            {
                TxbIdPropiedad.Text = Convert.ToString(FrmCentralizacionBase.Consulta("SELECT ISNULL(MAX(id), 0) + 1 FROM acfBienes").Rows[0][0]);
                lblEstado.Text = "NUEVA";
                return;
            }
            TxbIdPropiedad.Text = id.ToString();
            txtDescripcion.Text = p.Descripcion;
            cmbTipoBien.SelectedValue = p.IdTipoBien;
            txtDireccion.Text = p.Direccion;
            cmbRegion.SelectedValue = p.IdRegion;
            // The comunas are reloaded for the loaded region before the comuna is selected.
            // Otherwise the list would still hold the previous region's comunas, and the stored
            // comuna could not be selected.
            Comunas();
            cmbComuna.SelectedValue = p.IdComuna;
            txtRol.Text = p.Rol;
            txtRutPropietario.Value = p.RutPropietario;
            txtNombrePropietario.Text = p.NombrePropietario;
            txtValorArriendo.Text = Texto(p.ValorArriendo);
            cmbMoneda.SelectedValue = p.MonedaArriendo;
            chkContribucion.Checked = p.Contribucion == 1;
            if (DateTime.TryParse(p.FecContribuciones, out DateTime fecha)) dtpContribuciones.Value = fecha;
            txtMontoContribuciones.Text = Texto(p.MontoContribuciones);
            txtTipoDepreciacion.Value = p.TipoDepreciacion;
            txtVidaUtil.Text = p.VidaUtil;
            txtValorBien.Text = Texto(p.ValorBien);
            txtVidaUtilAcelerada.Text = p.VidaUtilAcelerada;
            txtValorBienAcelerada.Text = Texto(p.ValorBienAcelerada);
            cmbSucursal.SelectedValue = p.Idsucursal;
            cmbUnidad.SelectedValue = p.Idunidad;
            cmbVendedor.SelectedValue = p.Idvendedor;
            txtMetros.Text = Texto(p.CantMetros);
            txtHabitaciones.Text = p.CantHabitaciones;
            txtBaños.Text = p.CantBaños;
            txtEstacionamientos.Text = p.CantEstacionamientos;
            txtComentario.Text = p.Comentario;
            lblEstado.Text = p.Estado == 1 ? "ARRENDADA" : "DISPONIBLE";
        }

        private void Guardar()
        {
            // Description, tipo de bien and address are the only checked fields; everything else
            // may be blank or 0.
            if (txtDescripcion.Text.Trim() == "" || Valor(cmbTipoBien) <= 0 || txtDireccion.Text.Trim() == "")
            {
                MdlVariables.Alerta_Msgbox("Complete descripción, tipo de bien y dirección", "Alerta");
                return;
            }
            int id = int.Parse(TxbIdPropiedad.Text);
            // Whether the record exists is checked against the database at save time, not taken
            // from what Cargar found when the form opened.
            bool existe = (bool)new ClsPropiedad(MdlVariables.StrCon) { Id = id }.PropiedadLeer();
            var p = new ClsPropiedad(MdlVariables.StrCon)
            {
                Id = id, Descripcion = txtDescripcion.Text.Trim(), IdTipoBien = Valor(cmbTipoBien), Direccion = txtDireccion.Text.Trim(),
                IdRegion = Valor(cmbRegion), IdComuna = Valor(cmbComuna), Rol = txtRol.Text, RutPropietario = txtRutPropietario.Value,
                NombrePropietario = txtNombrePropietario.Text, ValorArriendo = Numero(txtValorArriendo), MonedaArriendo = Valor(cmbMoneda),
                Contribucion = chkContribucion.Checked ? 1 : 0, FecContribuciones = dtpContribuciones.Value.ToShortDateString(),
                MontoContribuciones = Numero(txtMontoContribuciones), TipoDepreciacion = txtTipoDepreciacion.Value, VidaUtil = Numero(txtVidaUtil),
                ValorBien = Numero(txtValorBien), VidaUtilAcelerada = Numero(txtVidaUtilAcelerada), ValorBienAcelerada = Numero(txtValorBienAcelerada),
                Idsucursal = Valor(cmbSucursal), Idunidad = Valor(cmbUnidad), Idvendedor = Valor(cmbVendedor), Comentario = txtComentario.Text,
                CantMetros = Numero(txtMetros), CantHabitaciones = Numero(txtHabitaciones), CantBaños = Numero(txtBaños), CantEstacionamientos = Numero(txtEstacionamientos),
                Loging = MdlVariables.login_id, Feching = DateTime.Now.ToString(), Logmod = MdlVariables.login_id, Fechmod = DateTime.Now.ToString()
            };
            // GrabarPropiedad gets 1 when no record with this id was found and 0 when one exists.
            if (!(bool)p.GrabarPropiedad(existe ? 0 : 1))
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar la propiedad", "Alerta");
                return;
            }
            // Pointing Tag at the saved id makes Cargar reload it as an existing property, so the
            // form then shows the stored values and its estado.
            Tag = new string[] { id.ToString(), null };
            Cargar();
            MdlVariables.Info_Msgbox("Propiedad N° " + id + " grabada", "Información");
        }

        private void Eliminar()
        {
            int id = int.Parse(TxbIdPropiedad.Text);
            // A property that is not yet stored, such as one showing NUEVA, is ignored without a
            // message.
            if (!(bool)new ClsPropiedad(MdlVariables.StrCon) { Id = id }.PropiedadLeer()) return;
            // The contract check runs before the confirmation, so the user is never asked about a
            // property that cannot be removed.
            if (Convert.ToInt32(FrmCentralizacionBase.Consulta("SELECT COUNT(*) FROM arrContratosRef WHERE idbien = @id", new SqlParameter("@id", id)).Rows[0][0]) > 0)
            {
                MdlVariables.Alerta_Msgbox("La propiedad está en un contrato, no se puede eliminar", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la propiedad?", "Confirmación") != (int)DialogResult.Yes) return;
            new ClsPropiedad(MdlVariables.StrCon) { Id = id }.EliminarPropiedad();
            // The form closes right after the delete, without a message.
            Close();
        }
    }
}
