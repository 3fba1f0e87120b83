/*
 * Pays a customer's documents with one or more payment lines. Cargar fills the documents grid in
 * one of two ways: from the caller's Tag and MdlVariables.tablaDocumentos with the full amount
 * proposed, or empty for a RUT typed later, which DocumentosAbiertos then lists with nothing to
 * pay. The user edits the A pagar column and adds payment lines through FrmDatosPago. Totales
 * refreshes the label after every such change. Guardar writes nothing until both totals are equal,
 * while PagarConAnticipo works from the amounts to pay alone. Both set MdlVariables.pagos and
 * close the form once something is recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>
    /// Customer payment of documents over Clscancelaciones. Opened from the main window's grids with Tag = {rut, nombre, numero,
    /// conceptocobranza, ...} and the documents in MdlVariables.tablaDocumentos (id, numero, alias of the type); from the ribbon
    /// with no Tag, the RUT is typed (or picked with AyuClientes) and its open documents are listed. The payment lines come from
    /// FrmDatosPago; Guardar spreads them over the documents' amounts to pay and records each part with Grabar, then sets
    /// MdlVariables.pagos so the caller refreshes its list. Pagar con anticipo applies an advance picked in ayuAnticipos.
    /// </summary>
    public class FrmCancelaciones : Office2007Form
    {
        internal TextBoxX txtRutctes;
        internal LabelX lblNombre;
        internal DateTimeInput dtpFecha;
        internal DataGridViewX dgvDocumentos;
        internal DataGridViewX dgvPagos;
        internal ButtonX btnAgregarPago;
        internal ButtonX btnQuitarPago;
        internal ButtonX btnAnticipo;
        internal ButtonX btnGuardar;
        internal ButtonX btnSalir;
        internal LabelX lblTotales;
        /// <summary>
        /// Read from the fourth Tag entry in Cargar. It stays 0 in ribbon mode or when that entry
        /// is not a number, and Guardar copies it onto every recorded part.
        /// </summary>
        private int conceptocobranza;
        /// <summary>
        /// Every AliasDe call shares this object and overwrites its CodSII and Alias_doc, so a
        /// result must be read straight after its own lookup.
        /// </summary>
        private readonly Cls_MDocumentos documento = new Cls_MDocumentos(MdlVariables.StrCon);

        public FrmCancelaciones()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtRutctes = new TextBoxX { Location = new Point(50, 10), Width = 110 };
            txtRutctes.ButtonCustom.Visible = true;
            lblNombre = new LabelX { Location = new Point(170, 12), Width = 380 };
            dtpFecha = new DateTimeInput { Location = new Point(660, 10), Width = 110, Format = DateTimePickerFormat.Short };
            var arriba = new Panel { Dock = DockStyle.Top, Height = 40 };
            arriba.Controls.AddRange(new Control[] { new LabelX { Text = "Rut", Location = new Point(10, 13), AutoSize = true }, txtRutctes, lblNombre,
                new LabelX { Text = "Fecha pago", Location = new Point(580, 13), AutoSize = true }, dtpFecha });

            dgvDocumentos = Grilla(DockStyle.Top, 180);
            foreach (var c in new[] { "tipo|Tipo", "alias|Documento", "numero|N° Docto", "saldo|Saldo", "pagar|A pagar" })
                dgvDocumentos.Columns.Add(c.Split('|')[0], c.Split('|')[1]);
            dgvDocumentos.Columns["tipo"].Visible = false;
            foreach (DataGridViewColumn c in dgvDocumentos.Columns) c.ReadOnly = c.Name != "pagar";
            dgvDocumentos.CellEndEdit += (s, e) => Totales();

            dgvPagos = Grilla(DockStyle.Fill, 0);
            foreach (var c in new[] { "fpago|F. Pago", "nompag|Forma de pago", "tippag|Tipo", "banco|Banco", "serie|N° Documento", "fecha|Fecha",
                "vencimiento|Vencimiento", "monto|Monto", "glosa|Glosa" })
                dgvPagos.Columns.Add(c.Split('|')[0], c.Split('|')[1]);
            dgvPagos.Columns["tippag"].Visible = false;
            dgvPagos.ReadOnly = true;
            foreach (DataGridViewColumn c in new[] { dgvDocumentos.Columns["saldo"], dgvDocumentos.Columns["pagar"], dgvPagos.Columns["monto"] })
            {
                c.DefaultCellStyle.Format = "#,##0.##";
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            btnAgregarPago = new ButtonX { Text = "Agregar pago", Location = new Point(10, 8), Size = new Size(100, 26) };
            btnQuitarPago = new ButtonX { Text = "Quitar pago", Location = new Point(115, 8), Size = new Size(100, 26) };
            btnAnticipo = new ButtonX { Text = "Pagar con anticipo", Location = new Point(220, 8), Size = new Size(120, 26) };
            lblTotales = new LabelX { Location = new Point(350, 14), Width = 250 };
            btnGuardar = new ButtonX { Text = "Guardar", Location = new Point(605, 8), Size = new Size(80, 26) };
            btnSalir = new ButtonX { Text = "Salir", Location = new Point(690, 8), Size = new Size(80, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { btnAgregarPago, btnQuitarPago, btnAnticipo, lblTotales, btnGuardar, btnSalir });

            Controls.Add(dgvPagos);
            Controls.Add(new LabelX { Text = "Pagos", Dock = DockStyle.Top, Height = 20 });
            Controls.Add(dgvDocumentos);
            Controls.Add(new LabelX { Text = "Documentos", Dock = DockStyle.Top, Height = 20 });
            Controls.Add(arriba);
            Controls.Add(abajo);
            Name = "FrmCancelaciones";
            Text = "Pago de Documentos";
            ClientSize = new Size(780, 440);
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => Cargar();
            txtRutctes.ButtonCustomClick += (s, e) =>
            {
                var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper());
                ayuda.ShowDialog(this);
                if (ayuda.Codigo != "") txtRutctes.Text = ayuda.Codigo;
                ayuda.Dispose();
                DocumentosAbiertos();
            };
            txtRutctes.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) DocumentosAbiertos(); };
            btnAgregarPago.Click += (s, e) => AgregarPago();
            btnQuitarPago.Click += (s, e) => { if (dgvPagos.CurrentRow != null) dgvPagos.Rows.Remove(dgvPagos.CurrentRow); Totales(); };
            btnAnticipo.Click += (s, e) => PagarConAnticipo();
            btnGuardar.Click += (s, e) => Guardar();
            btnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// Builds both grids with the same look. The height only matters for the documents grid,
        /// which is docked to the top; the payments grid fills the remaining space.
        /// </summary>
        private static DataGridViewX Grilla(DockStyle dock, int alto) => new DataGridViewX
        {
            Dock = dock, Height = alto, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        /// <summary>
        /// Drops dots and anything after the hyphen before parsing: "12.345.678-9" gives 12345678.
        /// Blank or non-numeric text gives 0, which the callers treat as no RUT.
        /// </summary>
        private long Rut => long.TryParse(txtRutctes.Text.Replace(".", "").Split('-')[0].Trim(), out long r) ? r : 0L;

        /// <summary>
        /// Converts cell values to decimal under the current culture. Null, DBNull and text that
        /// does not parse count as 0, so empty cells never break the totals.
        /// </summary>
        private static decimal Monto(object valor) =>
            valor == null || valor is DBNull || !decimal.TryParse(Convert.ToString(valor), NumberStyles.Number, CultureInfo.CurrentCulture, out decimal m) ? 0m : m;

        /// <summary>Handed-over documents (Tag and tablaDocumentos) or, with no Tag, an empty form for a RUT to be typed.</summary>
        private void Cargar()
        {
            dgvDocumentos.Rows.Clear();
            dgvPagos.Rows.Clear();
            dtpFecha.Value = DateTime.Today;
            // The type of Tag decides the mode. A string array means the documents were handed
            // over and the RUT is fixed, so the box is read-only and its help button hidden.
            // Anything else leaves the RUT open to typing or picking.
            var datos = Tag as string[];
            txtRutctes.ReadOnly = datos != null;
            txtRutctes.ButtonCustom.Visible = datos == null;
            if (datos == null)
            {
                txtRutctes.Text = lblNombre.Text = "";
                Totales();
                return;
            }
            txtRutctes.Text = datos[0];
            lblNombre.Text = datos[1];
            int.TryParse(datos[3], out conceptocobranza);
            // The open documents are read once and then searched for every handed-over row.
            var abiertos = Abiertos();
            foreach (DataRow d in MdlVariables.tablaDocumentos.Rows)
            {
                string alias = Convert.ToString(d["tipoDoc"]).Trim();
                // Several document types can share one number. A single candidate is taken as is;
                // only when there are several is the one whose type alias equals the handed-over
                // alias chosen. With no candidate or no alias match, the document is left out of
                // the grid.
                var candidatos = abiertos.Rows.Cast<DataRow>().Where(a => Convert.ToString(a["numero"]) == Convert.ToString(d["numero"])).ToList();
                var doc = candidatos.Count == 1 ? candidatos[0] : candidatos.FirstOrDefault(a => AliasDe(Convert.ToInt64(a["tipo"])) == alias);
                if (doc == null) continue;
                // A pagar starts at the document amount, so the whole document is proposed for
                // payment.
                dgvDocumentos.Rows.Add(doc["tipo"], alias, doc["numero"], doc["monto_docto"], doc["monto_docto"]);
            }
            Totales();
        }

        /// <summary>The RUT's open documents, from the program's document lookup.</summary>
        private DataTable Abiertos()
        {
            using (var lookup = new ayudoctosCartola { rutB = Rut }) return lookup.Documentos();
        }

        /// <summary>Alias of a numeric document type, through the first commit's document lookup by its SII code.</summary>
        private string AliasDe(long tipo)
        {
            // Alias_doc is blanked before the search so a miss cannot return the previous lookup's
            // alias. A miss or a null alias gives an empty result.
            documento.CodSII = tipo.ToString();
            documento.Alias_doc = "";
            return documento.BuscaCodSII() ? (documento.Alias_doc ?? "").Trim() : "";
        }

        /// <summary>Ribbon mode: lists the typed RUT's open documents, nothing to pay yet.</summary>
        private void DocumentosAbiertos()
        {
            dgvDocumentos.Rows.Clear();
            lblNombre.Text = "";
            // A blank or unparseable RUT stops here, leaving both the grid and the name empty.
            if (Rut == 0) return;
            var cliente = new Clientes(MdlVariables.StrCon) { rutcte = Rut.ToString() };
            // When the customer is not found the name stays blank, but the documents are still
            // listed.
            if (cliente.Leer()) lblNombre.Text = cliente.nomcte;
            foreach (DataRow doc in Abiertos().Rows)
                dgvDocumentos.Rows.Add(doc["tipo"], AliasDe(Convert.ToInt64(doc["tipo"])), doc["numero"], doc["monto_docto"], 0m);
            Totales();
        }

        /// <summary>
        /// Both totals are summed from the cells on every read, never cached, so they always
        /// reflect edits, removals and additions.
        /// </summary>
        private decimal TotalDocumentos => dgvDocumentos.Rows.Cast<DataGridViewRow>().Sum(r => Monto(r.Cells["pagar"].Value));
        private decimal TotalPagos => dgvPagos.Rows.Cast<DataGridViewRow>().Sum(r => Monto(r.Cells["monto"].Value));

        private void Totales()
        {
            lblTotales.Text = string.Format("A pagar: {0:#,##0.##}   Pagos: {1:#,##0.##}", TotalDocumentos, TotalPagos);
        }

        /// <summary>One payment line from FrmDatosPago, proposing what is still uncovered.</summary>
        private void AgregarPago()
        {
            // This is the project's default FrmDatosPago instance, so the same form object is
            // reused on every call.
            var datos = My.MyProject.Forms.FrmDatosPago;
            // Proposes the uncovered part, never below zero. With 150 to pay and 120 already in
            // lines it proposes 30; when the lines already exceed the amount it proposes 0.
            datos.saldoactual = Math.Max(TotalDocumentos - TotalPagos, 0m);
            if (datos.ShowDialog(this) != DialogResult.OK) return;
            // The value order must match the column list built for dgvPagos.
            dgvPagos.Rows.Add(datos.fpago, datos.nompag, datos.tippag, datos.banco, datos.serie, datos.fecha,
                datos.vencimiento, datos.monto, datos.glosa);
            Totales();
        }

        /// <summary>
        /// Spreads the payment lines over the documents in order and records each part under its line's own new idPago (the
        /// next free one plus the line's index); saldopago holds what is left of the line after that part.
        /// </summary>
        private void Guardar()
        {
            // Commits a pending edit of A pagar so the totals below include it.
            dgvDocumentos.EndEdit();
            if (Rut == 0 || TotalDocumentos <= 0m)
            {
                MdlVariables.Alerta_Msgbox("Ingrese el monto a pagar de los documentos", "Alerta");
                return;
            }
            // The totals must match exactly, so the spreading below uses up every line and covers
            // every document.
            if (dgvPagos.Rows.Count == 0 || TotalPagos != TotalDocumentos)
            {
                MdlVariables.Alerta_Msgbox("El total de los pagos debe ser igual al total a pagar", "Alerta");
                return;
            }
            // Each line's remaining amount lives in a one-element array because anonymous-type
            // properties are read-only. The array lets the loop decrement it in place.
            var lineas = dgvPagos.Rows.Cast<DataGridViewRow>().Select(r => new { fila = r, resto = new decimal[] { Monto(r.Cells["monto"].Value) } }).ToList();
            var pago = new Clscancelaciones(MdlVariables.StrCon);
            // The next free idPago is read once. Adding the line index to it gives each payment
            // line its own id, while all parts of one line share it.
            int idPago = Conversions.ToInteger(new BD(MdlVariables.StrCon).obtenerEscalar("SELECT ISNULL(MAX(idPago), 0) + 1 FROM cobPagoDocumentos"));
            pago.rut = Rut.ToString();
            pago.dv = MdlVariables.dv(pago.rut);
            pago.fechamov = dtpFecha.Value.Date;
            pago.conceptocobranza = conceptocobranza;
            // Index of the payment line being consumed; it only moves forward, across documents.
            int l = 0;
            foreach (DataGridViewRow doc in dgvDocumentos.Rows)
            {
                decimal porPagar = Monto(doc.Cells["pagar"].Value);
                while (porPagar > 0m && l < lineas.Count)
                {
                    var linea = lineas[l].fila.Cells;
                    decimal parte = Math.Min(porPagar, lineas[l].resto[0]);
                    lineas[l].resto[0] -= parte;
                    porPagar -= parte;
                    // The same object is reused for every part, so every field is assigned again
                    // on each pass.
                    pago.ID = "0";
                    pago.IdPago = idPago + l;
                    pago.ndocumento = Convert.ToInt64(doc.Cells["numero"].Value);
                    pago.tipo = Convert.ToInt64(doc.Cells["tipo"].Value);
                    pago.monto = (double)parte;
                    pago.fpago = Convert.ToInt64(linea["fpago"].Value);
                    pago.tippag = Convert.ToInt64(linea["tippag"].Value);
                    pago.banco = Convert.ToString(linea["banco"].Value);
                    pago.serie = Convert.ToString(linea["serie"].Value);
                    pago.fecha = Conversions.ToDate(linea["fecha"].Value);
                    pago.vencimiento = Conversions.ToDate(linea["vencimiento"].Value);
                    // totpag holds the line's full amount and salgopago what is left of it after
                    // this part, both converted to whole numbers.
                    pago.totpag = Convert.ToInt64(Monto(linea["monto"].Value));
                    pago.salgopago = Convert.ToInt64(lineas[l].resto[0]);
                    pago.glosa = Convert.ToString(linea["glosa"].Value);
                    // Returns at the first part that fails, with the form still open and
                    // MdlVariables.pagos unset. Parts recorded before it stay recorded.
                    if (!pago.Grabar())
                    {
                        MdlVariables.Alerta_Msgbox("No se pudo grabar el pago del documento " + doc.Cells["numero"].Value, "Alerta");
                        return;
                    }
                    // The index advances only when the line is used up, so a partly used line
                    // carries over to the next document.
                    if (lineas[l].resto[0] == 0m) l++;
                }
            }
            MdlVariables.pagos = true;
            MdlVariables.Info_Msgbox("Pago grabado", "Información");
            Close();
        }

        /// <summary>Applies an advance of the customer (ayuAnticipos) to each document with an amount to pay.</summary>
        private void PagarConAnticipo()
        {
            // Commits a pending A pagar edit before the amounts are checked.
            dgvDocumentos.EndEdit();
            if (Rut == 0) return;
            // ayuAnticipos reads the customer from MdlVariables.rut. idanticipo is reset so that
            // closing the helper without a choice leaves 0 and ends the method below.
            MdlVariables.rut = (int)Rut;
            MdlVariables.idanticipo = 0;
            using (var ayuda = new ayuAnticipos()) ayuda.ShowDialog(this);
            if (MdlVariables.idanticipo <= 0) return;
            var pago = new Clscancelaciones(MdlVariables.StrCon)
            {
                id_excedente = MdlVariables.idanticipo, rut = Rut.ToString(), fechamov = dtpFecha.Value.Date
            };
            var aplicados = new List<string>();
            foreach (DataGridViewRow doc in dgvDocumentos.Rows)
            {
                // Only documents with an amount to pay above 0 are sent, and only their number and
                // type are set, not the amount.
                if (Monto(doc.Cells["pagar"].Value) <= 0m) continue;
                pago.ndocumento = Convert.ToInt64(doc.Cells["numero"].Value);
                pago.tipo = Convert.ToInt64(doc.Cells["tipo"].Value);
                // A document is listed only when the call returns true and debe is above 0
                // afterwards.
                if (pago.pago_con_anticipo() && pago.debe > 0) aplicados.Add(doc.Cells["numero"].Value.ToString());
            }
            // When nothing was applied, the form stays open and MdlVariables.pagos is left as it
            // was.
            if (aplicados.Count == 0) return;
            MdlVariables.pagos = true;
            MdlVariables.Info_Msgbox("Anticipo aplicado a documento(s) " + string.Join(", ", aplicados), "Información");
            Close();
        }
    }
}
