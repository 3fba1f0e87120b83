/*
 * Loads and formats two search grids on the main menu form: one for properties and one for
 * contracts. FiltrarProp runs sp_arrBienes_sel with the property filter combos and binds its first
 * result table to DgvPropiedades. It then lets FormatGridGrillaProp hide every column and reveal a
 * chosen set, adds a selection checkbox column and sums valorArriendo into a total box.
 * FiltrarContratos builds a sp_arrContratos_sel call from text boxes, combos and a date range,
 * binds DgvContratos, and hands column formatting and the total to FormatGridGrillaContratos and
 * ActivoGrillaContratos. BtnGrillaContratos_Click fills the contract filter combos before
 * searching, because FiltrarContratos reads their SelectedValue.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Finanzas;

namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Refreshes the property grid, its total and its result label from the current filter
        /// combos. With zero rows the grid stays unbound with no columns, so no checkbox column is
        /// added and btnEliminaProp keeps whatever visibility it had. The total then becomes 0
        /// formatted with N2, and the label reads "0 Resultados".
        /// </summary>
        private void FiltrarProp()
        {
            try
            {
                // consulta para devolver los datos de las columnas 
                string StrConsulta;
                var Conexion = new SqlConnection(MdlVariables.StrCon);
                // LIMPIA LA GRILLA Y LAS COLUMNAS
                DgvPropiedades.Columns.Clear();
                // MUESTRA LAS PESTAÑAS SUPERTAB
                SuperTabItemPropiedad.Visible = true;
                // LIMPIA FUENTE DE DATOS
                DgvPropiedades.DataSource = null;
                // OPEN CON
                Conexion.Open();
                // CREA CADENA DE CONSULTA SQL
                StrConsulta = "sp_arrBienes_sel 0, @TipoBien";
                // The procedure takes its arguments by position, so this order must match its
                // parameter list. The order is: literal 0, tipo bien, región, comuna, literal 0,
                // unidad de negocio, sucursal. Only the five combo values are sent as parameters.
                StrConsulta += " ,@Region";
                StrConsulta += " ,@Comuna";
                StrConsulta += " ,0";
                StrConsulta += " ,@UniNeg";
                StrConsulta += " ,@Sucursal";
                var Comando = new SqlCommand(StrConsulta, Conexion);
                // AddWithValue infers the SQL type from the runtime type of SelectedValue. A null
                // SelectedValue (nothing selected) makes execution fail with a missing-parameter
                // error, which the catch below shows.
                Comando.Parameters.AddWithValue("@TipoBien", CmbTipoBienProp.SelectedValue);
                Comando.Parameters.AddWithValue("@Region", CmbRegionProp.SelectedValue);
                Comando.Parameters.AddWithValue("@Comuna", CmbComunaProp.SelectedValue);
                Comando.Parameters.AddWithValue("@UniNeg", CmbUniNeg.SelectedValue);
                Comando.Parameters.AddWithValue("@Sucursal", CmbSucursal.SelectedValue);
                // CREA ADAPTADOR Y DATASET
                var Adaptador = new SqlDataAdapter(Comando);
                // Only the first table of the result is used. An empty result leaves the grid
                // cleared and unbound.
                var DsDatos = new DataSet();
                // LLENA EL DATASET DATOS
                Adaptador.Fill(DsDatos);
                //  SI COUNT OF TABLA CONTRATO >0 
                if (DsDatos.Tables[0].Rows.Count != 0)
                {
                    // DATA SOURCE GRILLA A DATASET DATOS TABLA CONTRATO
                    DgvPropiedades.DataSource = DsDatos.Tables[0];

                    // visible datos
                    DgvPropiedades.Visible = true;
                    // Switches the tab control to the property tab so the new results are in view.
                    SuperTabControl1.SelectedTab = SuperTabItemPropiedad;
                    // dar formato grilla
                    FormatGridGrillaProp();

                    // CHEK BOX PARA CADA FILA
                    var check = new DataGridViewCheckBoxColumn();
                    {
                        var withBlock = check;
                        withBlock.HeaderText = "Selección";
                        withBlock.Name = "check";
                        withBlock.Width = 80;
                        withBlock.DisplayIndex = 0;
                    }

                    // The checkbox column is added after FormatGridGrillaProp, so the loop there
                    // that hides every column does not hide it. The DisplayIndex of 0 set above
                    // puts it first.
                    DgvPropiedades.Columns.Add(check);

                    // The delete button is only made visible when the search returned rows.
                    btnEliminaProp.Visible = true;
                }

                Conexion.Close();
                // Sums valorArriendo over all grid rows. For example, rows of 350000 and 420000.5
                // give 770000.5, and with no rows the sum stays 0. A cell value that
                // Conversions.ToDecimal cannot convert throws into the catch, leaving the total
                // box unchanged.
                decimal TOTAL = 0;
                foreach (DataGridViewRow FILA in DgvPropiedades.Rows)
                    TOTAL = TOTAL + Conversions.ToDecimal(FILA.Cells["valorArriendo"].Value);
                txbtotalprop.Text = Conversions.ToString(TOTAL);
                decimal valorTotal = 0;
                // The total is written as plain text and parsed back with the same current
                // culture, so it can be shown again with group separators and two decimals. For
                // example, 770000.5 becomes 770,000.50 under an en-US culture.
                if (decimal.TryParse(txbtotalprop.Text, out valorTotal))
                    txbtotalprop.Text = valorTotal.ToString("N2");
                else
                {
                    // Reached only if the text written just above does not parse back as a
                    // decimal. The box is then blanked instead of keeping the raw text.
                    txbtotalprop.Text = "";
                }

                lblinfopropiedad.Text = "";
                // The row count is joined to the text before the conversion, e.g. 12 rows give "12
                // Resultados". When rows exist, formatting has set AllowUserToAddRows to false, so
                // no new-row placeholder is counted.
                lblinfopropiedad.Text = Conversions.ToString(DgvPropiedades.Rows.Count + " Resultados");
            }
            catch (Exception ex)
            {
                // Any failure from opening the connection through to the total ends here. The
                // message is shown, and the grid is left in whatever state it had reached,
                // possibly cleared and unbound. SetProjectError and ClearProjectError keep the
                // Visual Basic Err object in step.
                ProjectData.SetProjectError(ex);
                Exception EX = ex;
                MessageBox.Show(EX.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Expects DgvPropiedades to be bound to the sp_arrBienes_sel result. Columns are looked up
        /// by name, and the name indexer returns null when a column is absent. A result missing one
        /// of these names therefore raises a NullReferenceException: the catch shows it, and every
        /// column after that one stays hidden.
        /// </summary>
        private void FormatGridGrillaProp()
        {
            try
            {
                {
                    var withBlock = DgvPropiedades;
                    withBlock.AllowUserToAddRows = false;
                    withBlock.AllowUserToDeleteRows = false;
                    withBlock.AllowUserToOrderColumns = false;
                    withBlock.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
                    withBlock.BackColor = Color.White;
                    withBlock.BackgroundColor = Color.White;
                    withBlock.BorderStyle = BorderStyle.FixedSingle;
                    withBlock.DisplayedRowCount(true);
                    withBlock.Font = new Font("Tahoma", 8f);
                    withBlock.MultiSelect = false;
                    withBlock.RowHeadersVisible = false;
                    withBlock.MultiSelect = true;
                }

                // Hides every bound column first, so only those explicitly set Visible = true
                // below are shown. Any extra column the procedure returns stays hidden.
                foreach (DataGridViewColumn COL in DgvPropiedades.Columns)
                    COL.Visible = false;

                {
                    DataGridViewColumn withBlock1 = DgvPropiedades.Columns["id"];
                    withBlock1.Width = 50;
                    withBlock1.HeaderText = "ID Bien";
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    // DisplayIndex values fix the order of the visible columns: id, descripcion,
                    // descripcionTipoBien, direccion, comuna, region, metrosCuadrados,
                    // rutPropietario, nombrePropietario, rol, valorArriendo. Hidden columns fill
                    // the gaps in the sequence.
                    withBlock1.DisplayIndex = 1;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["descripcion"];
                    withBlock1.HeaderText = "Nombre Propiedad";
                    // When valoresHeigh is 1080 or more, descripcion fills the spare width. Below
                    // that it gets a fixed 60 pixels.
                    if (valoresHeigh >= 1080)
                        withBlock1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    else
                    {
                        withBlock1.Width = 60;
                    }

                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 2;
                }

                {
                    // Hidden columns still get headers, widths and formats, so turning Visible on
                    // later needs no further setup.
                    var withBlock1 = DgvPropiedades.Columns["idTipoBien"];
                    withBlock1.Width = 75;
                    withBlock1.HeaderText = "ID Tipo Bien";
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 4;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["descripcionTipoBien"];
                    withBlock1.Width = 100;
                    withBlock1.HeaderText = "Tipo Propiedad";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 5;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["contribuciones"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Contribuciones";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 7;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["fecContribuciones"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Fecha Contrib.";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 8;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["montoContribuciones"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Monto Contrib.";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 9;
                    // The N2 format only affects numeric cell values. Text values are displayed
                    // unchanged.
                    withBlock1.DefaultCellStyle.Format = "N2";
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["tipoDepreciacion"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Tipo Depreciación";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 10;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["vidaUtil"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Vida Util";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 11;
                    withBlock1.DefaultCellStyle.Format = "N2";
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["vidaUtilAcelerada"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Vida Util Acelerada";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 13;
                    withBlock1.DefaultCellStyle.Format = "N2";
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["valorBienAcelerada"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Vida Util Acelerada";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 14;
                    withBlock1.DefaultCellStyle.Format = "N2";
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["direccion"];
                    withBlock1.Width = 180;
                    withBlock1.HeaderText = "Dirección";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 15;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["idComuna"];
                    withBlock1.Width = 50;
                    withBlock1.HeaderText = "ID Comuna";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 16;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["comuna"];
                    // This is the reverse of descripcion and nombrePropietario. At 1080 or more
                    // comuna has a fixed 120 pixels; below that it becomes a fill column.
                    if (valoresHeigh >= 1080)
                        withBlock1.Width = 120;
                    else
                    {
                        withBlock1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }

                    withBlock1.HeaderText = "Comuna";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 17;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["idRegion"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "ID Región";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 18;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["region"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Región";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 19;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["metrosCuadrados"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Metros Cuadrados";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.DisplayIndex = 20;
                    withBlock1.DefaultCellStyle.Format = "N2";
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["rutPropietario"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Rut Propietario";
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 21;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["nombrePropietario"];
                    // When valoresHeigh is 1080 or more, nombrePropietario shares the fill width
                    // with descripcion. Otherwise it is fixed at 170 pixels.
                    if (valoresHeigh >= 1080)
                        withBlock1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    else
                    {
                        withBlock1.Width = 170;
                    }

                    withBlock1.HeaderText = "Nombre Propietario";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 22;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["estado"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Estado";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 27;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["rol"];
                    withBlock1.Width = 90;
                    withBlock1.HeaderText = "ROL";
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DisplayIndex = 28;
                }

                {
                    // Hidden, but its DisplayIndex of 12 places it between vidaUtil and
                    // vidaUtilAcelerada if it is ever shown.
                    var withBlock1 = DgvPropiedades.Columns["valorBien"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Valor Bien";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DisplayIndex = 12;
                    withBlock1.DefaultCellStyle.Format = "N2";
                }

                {
                    // This is the only amount column shown. FiltrarProp sums cells by this same
                    // column name, so renaming the result column breaks both the formatting and
                    // the total.
                    var withBlock1 = DgvPropiedades.Columns["valorArriendo"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Valor Arriendo";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = true;
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.DisplayIndex = 29;
                    withBlock1.DefaultCellStyle.Format = "N2";
                }

                {
                    // Looked up by the result column name including the ñ, so the name must match
                    // what the procedure returns.
                    var withBlock1 = DgvPropiedades.Columns["Baños"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Baños";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.DisplayIndex = 30;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["Estacionamientos"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Estacionamientos";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.DisplayIndex = 31;
                }

                {
                    var withBlock1 = DgvPropiedades.Columns["cantidadHabitaciones"];
                    withBlock1.Width = 80;
                    withBlock1.HeaderText = "Habitaciones";
                    withBlock1.ReadOnly = true;
                    withBlock1.Visible = false;
                    withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    withBlock1.DisplayIndex = 32;
                }
            }
            catch (Exception ex)
            {
                // Errors are handled here rather than passed to FiltrarProp. FiltrarProp therefore
                // still adds the checkbox column and computes the total after a formatting
                // failure.
                ProjectData.SetProjectError(ex);
                Exception Ex = ex;
                MessageBox.Show(Ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Runs CargarComunaProp every time the region selection changes, including changes made
        /// from code such as rebinding the region list.
        /// </summary>
        private void CmbRegionProp_SelectedIndexChanged(object sender, EventArgs e)
        {
            CargarComunaProp();
        }

        /// <summary>
        /// Only hides the tab. The next FiltrarProp call makes it visible again.
        /// </summary>
        private void BtnCerrarProp_Click(object sender, EventArgs e)
        {
            SuperTabItemPropiedad.Visible = false;
        }

        /// <summary>
        /// Repeats the search with the current filter values without reloading the filter combos.
        /// </summary>
        private void BtnFiltrarContrato_Click(object sender, EventArgs e)
        {
            FiltrarContratos();
        }

        /// <summary>
        /// The combos are loaded before FiltrarContratos because it passes their SelectedValue as
        /// parameters. Calling LLENARESTADO here also resets the state filter to TODAS on every
        /// click.
        /// </summary>
        private void BtnGrillaContratos_Click(object sender, EventArgs e)
        {
            CargarMonedaCont();
            CargarUniNegCont();
            CargarSucursalcontrato();
            LLENARESTADO();
            FiltrarContratos();
        }

        private void LLENARESTADO()
        {
            var DT = new DataTable("Tabla");
            DT.Columns.Add("Codigo");
            DT.Columns.Add("Descripcion");
            DataRow DR = DT.NewRow();
            DR["Codigo"] = "-1";
            DR["Descripcion"] = "TODAS";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR["Codigo"] = "0";
            DR["Descripcion"] = "INACTIVO";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR["Codigo"] = "1";
            DR["Descripcion"] = "ACTIVO";
            DT.Rows.Add(DR);
            // Assigning a new table replaces any previous list, so repeated calls do not duplicate
            // entries.
            CmbEstadoConts.DataSource = DT;
            CmbEstadoConts.ValueMember = "Codigo";
            CmbEstadoConts.DisplayMember = "Descripcion";
            // Selects the row whose code is "-1" (TODAS); SelectedItem = -1 matched no item, which Mono reads as no selection.
            CmbEstadoConts.SelectedValue = "-1";
        }

        private void BtnExportContratos_Click(object sender, EventArgs e)
        {
            // Exports whatever DgvContratos currently holds, so the last search result decides the
            // content.
            GridAExcel(DgvContratos);
        }

        /// <summary>
        /// Unlike FiltrarProp, this method binds even an empty result, always adds the checkbox
        /// column and always shows the delete button. The total is not computed here: it only
        /// reformats the text that ActivoGrillaContratos leaves in txbtotalgrilla.
        /// </summary>
        private void FiltrarContratos()
        {
            try
            {
                // consulta para devolver los datos de las columnas 
                string StrConsulta;
                var Conexion = new SqlConnection(MdlVariables.StrCon);
                // The command starts empty, and its text and connection are assigned only after
                // the branches below have decided which parameters to add.
                var Comando = new SqlCommand();
                // LIMPIA LA GRILLA Y LAS COLUMNAS
                DgvContratos.Columns.Clear();
                // MUESTRA LAS PESTAÑAS SUPERTAB
                SuperTabItemContrato.Visible = true;
                // LIMPIA FUENTE DE DATOS
                DgvContratos.DataSource = null;
                // OPEN CON
                Conexion.Open();
                // CREA CADENA DE CONSULTA SQL
                StrConsulta = "sp_arrContratos_sel ";
                // 1 Numero Contrato
                if (Operators.CompareString(TxbNumContratoCont.Text, "", false) == 0)
                    StrConsulta += "0";
                else
                {
                    // An empty text box becomes a literal 0 in the call text, while a filled one
                    // becomes a parameter, so the call always has ten arguments in the same order.
                    // For example, contract 1234 with no RUT gives "sp_arrContratos_sel
                    // @NumContrato, 0, @Desde, @Hasta, ...".
                    StrConsulta += "@NumContrato";
                    // The number is passed as the typed text, not converted on the client.
                    Comando.Parameters.AddWithValue("@NumContrato", TxbNumContratoCont.Text);
                }
                // 2 Rut Arrendatario
                if (Operators.CompareString(TxbRutArrendatarioConts.Text, "", false) == 0)
                    StrConsulta += ", 0";
                else
                {
                    StrConsulta += ", @RutArrendatario";
                    Comando.Parameters.AddWithValue("@RutArrendatario", TxbRutArrendatarioConts.Text);
                }

                // 3 y 4 Rango desde y hasta
                StrConsulta += ", @Desde, @Hasta";
                // Both date bounds are always sent. With the checkbox cleared they span 1 Jan 1900
                // to DateTime.MaxValue (31 Dec 9999), so the date range excludes nothing.
                if (ChkRangoFechaCont.Checked)
                {
                    // The picker values are sent as strings in the client's culture format, not as
                    // DateTime values, so the server has to accept that format.
                    Comando.Parameters.AddWithValue("@Desde", Conversions.ToString(DtpInicioContratos.Value));
                    Comando.Parameters.AddWithValue("@Hasta", Conversions.ToString(DtpFinContratos.Value));
                }
                else
                {
                    // ToShortDateString sends only the date part of each bound, in the current
                    // culture's short format.
                    Comando.Parameters.AddWithValue("@Desde", DateAndTime.DateSerial(1900, 1, 1).ToShortDateString());
                    Comando.Parameters.AddWithValue("@Hasta", DateTime.MaxValue.ToShortDateString());
                }
                // 5 Moneda
                StrConsulta += ", @Moneda";
                // CmbMonedaCont is loaded by BtnGrillaContratos_Click. A null SelectedValue here
                // fails at execution with a missing-parameter error, which the catch below shows.
                Comando.Parameters.AddWithValue("@Moneda", CmbMonedaCont.SelectedValue);
                // 6 Unidad Negocio
                StrConsulta += ", @UniNeg";
                Comando.Parameters.AddWithValue("@UniNeg", CmbUniNegCont.SelectedValue);
                // 7 Dia Vencimiento
                if (Operators.CompareString(TxbFechaVencimientoCont.Text, "", false) == 0)
                    StrConsulta += ", 0";
                else
                {
                    StrConsulta += ", @DiaVencimiento";
                    // The day is sent as the typed text.
                    Comando.Parameters.AddWithValue("@DiaVencimiento", TxbFechaVencimientoCont.Text);
                }
                // 8 Sucursal
                StrConsulta += ", @Sucursal";
                Comando.Parameters.AddWithValue("@Sucursal", cmbsucursalContrato.SelectedValue);
                // 9 Estado
                StrConsulta += ", @Estado";
                // Sends the code string from LLENARESTADO, e.g. "-1" when TODAS is selected.
                Comando.Parameters.AddWithValue("@Estado", CmbEstadoConts.SelectedValue);
                // 10 NumeroPropiedad
                if (Operators.CompareString(txbNumeroPropiedad.Text, "", false) == 0)
                    StrConsulta += ", 0";
                else
                {
                    StrConsulta += ", @NumeroPropiedad";
                    Comando.Parameters.AddWithValue("@NumeroPropiedad", txbNumeroPropiedad.Text);
                }

                // The call text is complete only now. Depending on which of the four optional text
                // boxes are filled, the command carries between 6 and 10 parameters.
                Comando.CommandText = StrConsulta;
                Comando.Connection = Conexion;
                // CREA ADAPTADOR Y DATASET
                var Adaptador = new SqlDataAdapter(Comando);
                var DsDatos = new DataSet();
                // LLENA EL DATASET DATOS
                Adaptador.Fill(DsDatos);
                // DATA SOURCE GRILLA A DATASET DATOS TABLA CONTRATO
                DgvContratos.DataSource = DsDatos.Tables[0];
                // The data is already in the DataSet, so closing here releases the connection
                // before the grid is set up.
                Conexion.Close();
                // visible datos
                DgvContratos.Visible = true;
                SuperTabControl1.SelectedTab = SuperTabItemContrato;
                // CHEK BOX PARA CADA FILA
                var check = new DataGridViewCheckBoxColumn();
                {
                    var withBlock = check;
                    withBlock.HeaderText = "Selección";
                    withBlock.Name = "check";
                    withBlock.Width = 55;
                    withBlock.DisplayIndex = 0;
                }

                // Added before FormatGridGrillaContratos runs, whereas on the property grid the
                // checkbox column is added after formatting.
                DgvContratos.Columns.Add(check);
                FormatGridGrillaContratos();
                BtnEliminaContrato.Visible = true;
                ActivoGrillaContratos();
                decimal valorTotal = 0;
                // Reformats whatever text txbtotalgrilla holds after ActivoGrillaContratos. For
                // example, 770000.5 becomes 770,000.50 under en-US, and text that is not a number
                // is blanked.
                if (decimal.TryParse(txbtotalgrilla.Text, out valorTotal))
                    txbtotalgrilla.Text = valorTotal.ToString("N2");
                else
                {
                    txbtotalgrilla.Text = "";
                }

                lblinfocontrato.Text = "";
                // Shows the row count as a label, e.g. 0 rows give "0 Resultados".
                lblinfocontrato.Text = Conversions.ToString(DgvContratos.Rows.Count + " Resultados");
            }
            catch (Exception ex)
            {
                // Shows any failure from building, executing or formatting. The grid may be left
                // cleared and unbound, since its columns and data source were reset first.
                ProjectData.SetProjectError(ex);
                Exception EX = ex;
                MessageBox.Show(EX.Message);
                ProjectData.ClearProjectError();
            }
        }
    }
}
