/*
 * Runs a WinForms screen for creating, loading, saving and deleting automatic collection rules.
 * Each rule has one of three schedule types: a specific date, days of the week, or days of the
 * month. The fixed option lists for type, rule and state are built from constant SQL queries and
 * bound to three combo boxes at load time. The type combo's change handler resizes the form and
 * shows either the date picker or the weekly or monthly tab. A shared ClsCobranzaAutomatica
 * instance carries data between the ID box, Consulta, Guardar and the delete button. Typing an ID
 * loads that rule, an empty ID switches to new-record mode with "*", and saving writes the header
 * before the schedule days.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{	
	public partial class FrmCobranzaAuto : Office2007RibbonForm
	{
		/// <summary>
		/// Exposes the Chk25 check box through its backing field, so code can replace the control
		/// reference as well as read it.
		/// </summary>
		internal virtual CheckBox Chk25 {
			get {
				return _Chk25;
			}
			// MethodImplOptions.Synchronized on an instance setter makes the runtime lock on the
			// form instance, so concurrent assignments to the field run one at a time.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Chk25 = value;
			}
		}

		/// <summary>
		/// Same pattern as Chk25: a virtual property over the _Chk19 backing field whose setter
		/// locks on the form instance.
		/// </summary>
		internal virtual CheckBox Chk19 {
			get {
				return _Chk19;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Chk19 = value;
			}
		}

        /// <summary>
        /// Load handler that fills the combos, applies the layout for the first type and creates
        /// the working rule object.
        /// </summary>
        private void FrmCobranzaAuto_Load(object sender, EventArgs e)
        {
            // Shows the fantasy name of the record loaded in the main menu form, upper-cased and
            // wrapped in bold markup for the DotNetBar label.
            lbNomFantasia.Text = "<b>" + My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";

            // The handler is detached first because binding CmbTipo and setting its SelectedIndex
            // to 0 would otherwise fire the resize logic while the combo is only half bound. The
            // same compact layout is then applied by hand below.
            CmbTipo.SelectedIndexChanged -= CmbTipo_SelectedIndexChanged;
            CargarTipo();
            CargarRegla();
            CargarEstado();
            
            // Index 0 is the 'DIA ESPECIFICO' row (code 1), so this repeats the layout of case 1
            // in CmbTipo_SelectedIndexChanged: a fixed 581x186 form with the date picker and no
            // tab control.
            if (CmbTipo.SelectedIndex == 0)
            {
                MinimumSize = new System.Drawing.Size(581, 186);
                MaximumSize = new System.Drawing.Size(581, 186);
                Size = new System.Drawing.Size(581, 186);
                LblDia.Visible = true;
                DtiDiaCobranza.Visible = true;
                TabControl2.Visible = false;
            }
            // The working rule object must exist before the handler is reattached and before the
            // user can leave the ID box, because Consulta reads and fills this shared instance.
            cobranzaAuto = new ClsCobranzaAutomatica();
            CmbTipo.SelectedIndexChanged += CmbTipo_SelectedIndexChanged;
        }
        
        #region "Cargar Combos"
        /// <summary>
        /// Fills the schedule type combo with three constant rows from a UNION ALL query: code 1
        /// 'DIA ESPECIFICO', 2 'SEMANAL', 3 'MENSUAL'. Nothing is read from any table; the
        /// connection only evaluates the literals.
        /// </summary>
        private void CargarTipo()
        {
            string Query = "";
            Query = Query + " SELECT 1 AS codigoTipo,'DIA ESPECIFICO' AS descripcion";
            Query = Query + " UNION ALL ";
            Query = Query + " SELECT 2 AS codigoTipo,'SEMANAL' AS descripcion";
            Query = Query + " UNION ALL ";
            Query = Query + " SELECT 3 AS codigoTipo,'MENSUAL' AS descripcion";
            try
            {
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                {
                    cn.Open();
                    var adapter = new SqlDataAdapter(Query, cn);
                    var tabla = new DataTable("Tabla");
                    adapter.Fill(tabla);

                    // DataSource is bound before DisplayMember and ValueMember are set. After
                    // that, SelectedValue returns the boxed int codigoTipo that the switch
                    // statements elsewhere match against 1, 2 and 3.
                    CmbTipo.DataSource = tabla;
                    CmbTipo.DisplayMember = "descripcion";
                    CmbTipo.ValueMember = "codigoTipo";
                    CmbTipo.SelectedIndex = 0;
                    cn.Close();
                }
            }

            catch (Exception ex)
            {
                // Any failure, such as the connection not opening, is sent to MdlVariables.Log
                // with the form name and stack trace. The combo is then left unbound, and later
                // switches on its SelectedValue match no case.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "al cargar combo" + ex.Message),
                            Name + " " + ex.StackTrace.ToString() + "", true, MessageBoxIcon.Warning, "Alerta", true);
            }
        }

        /// <summary>
        /// Fills the rule combo with one constant row: code 1 'COBRANZA'. Saving copies this value
        /// into the rule object's Regla.
        /// </summary>
        private void CargarRegla()
        {
            string Query = "";
            Query = Query + "SELECT 1 AS codigoRegla,'COBRANZA' AS descripcion";
            try
            {
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                {

                    cn.Open();
                    var adapter = new SqlDataAdapter(Query, cn);
                    var tabla = new DataTable("Tabla");
                    adapter.Fill(tabla);
                    
                    CmbRegla.DataSource = tabla;
                    CmbRegla.DisplayMember = "descripcion";
                    CmbRegla.ValueMember = "codigoRegla";
                    CmbRegla.SelectedIndex = 0;

                    cn.Close();
                }
            }

            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "al cargar combo" + ex.Message),
                            Name + " " + ex.StackTrace.ToString() + "", true, MessageBoxIcon.Warning, "Alerta", true);
            }
        }

        private void CargarEstado()
        {
            string Query = "";
            Query = Query + "SELECT 0 AS codigoEstado,'TODOS' AS descripcion ";
            Query = Query + " UNION ALL ";
            Query = Query + " SELECT 1 AS codigoEstado,'VENCIDOS' AS descripcion ";
            Query = Query + " UNION ALL ";
            Query = Query + " SELECT 2 AS codigoEstado,'POR VENCER' AS descripcion ";
            try
            {
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                {

                    cn.Open();
                    var adapter = new SqlDataAdapter(Query, cn);
                    var tabla = new DataTable("Tabla");
                    adapter.Fill(tabla);

                    CmbEstado.DataSource = tabla;
                    CmbEstado.DisplayMember = "descripcion";
                    CmbEstado.ValueMember = "codigoEstado";
                    CmbEstado.SelectedIndex = 0;

                    cn.Close();
                }
            }

            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "al cargar combo" + ex.Message),
                            Name + " " + ex.StackTrace.ToString() + "", true, MessageBoxIcon.Warning, "Alerta", true);
            }
        }


        /// <summary>
        /// Switches the layout for the selected type. A boxed int is needed to match a case, so an
        /// unbound or unrecognised value leaves the form as it is. Minimum, maximum and current
        /// size are all set to the same value so the user cannot resize the form.
        /// </summary>
        private void CmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (CmbTipo.SelectedValue)
            {
                case 1:
                    MinimumSize = new System.Drawing.Size(581, 186);
                    MaximumSize = new System.Drawing.Size(581, 186);
                    Size = new System.Drawing.Size(581, 186);
                    LblDia.Visible = true;
                    DtiDiaCobranza.Visible = true;
                    TabControl2.Visible = false;

                    break;
                // Weekly and monthly share the taller 581x564 layout. They differ only in which
                // tab item of TabControl2 is shown: TISemanal for weekly, TIMensual for monthly.
                case 2:
                    MinimumSize = new System.Drawing.Size(581, 564);
                    MaximumSize = new System.Drawing.Size(581, 564);
                    Size = new System.Drawing.Size(581, 564);
                    LblDia.Visible = false;
                    DtiDiaCobranza.Visible = false;                    
                    TabControl2.Visible = true;
                    TISemanal.Visible = true;
                    TIMensual.Visible = false;
                    break;
                case 3:
                    MinimumSize = new System.Drawing.Size(581, 564);
                    MaximumSize = new System.Drawing.Size(581, 564);
                    Size = new System.Drawing.Size(581, 564);
                    LblDia.Visible = false;
                    DtiDiaCobranza.Visible = false;
                    TabControl2.Visible = true;
                    TISemanal.Visible = false;
                    TIMensual.Visible = true;
                    break;
            }
        }
        #endregion

        #region "Métodos"
        private void BtnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Accepts only digits, '*' and backspace (char 8) in the ID box. '*' is the placeholder
        /// that marks a new, unsaved rule.
        /// </summary>
        private void TxbIDRegla_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && Operators.CompareString(Conversions.ToString(e.KeyChar), "*", false) != 0 && e.KeyChar != (char)8)
                e.Handled = true;

            // Enter (char 13) has already been blocked by the check above because it is not a
            // digit. Here it moves focus to the next control in tab order, and that focus change
            // raises TxbIDRegla_Leave.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                Control ctrl = GetNextControl((Control)sender, true);
                if (ctrl != null)
                    ctrl.Focus(); // send focus to next control.
            }
        }

        /// <summary>
        /// Decides the mode when focus leaves the ID box. An empty box switches to new-record mode:
        /// the text becomes "*", the box is locked, and only saving is allowed. Any other text
        /// except "*" is looked up through Consulta. Text that is exactly "*" does nothing.
        /// </summary>
        private void TxbIDRegla_Leave(object sender, EventArgs e)
        {
            if (Operators.CompareString(TxbIDRegla.Text, "", false) != 0)
            {
                if (Operators.CompareString(TxbIDRegla.Text, "*", false) != 0)
                    Consulta();
            }
            else
            {
                TxbIDRegla.Text = "*";
                TxbIDRegla.Enabled = false;                
                BtnGuardar.Enabled = true;
                BtnEliminar.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the rule whose ID is typed and copies its fields into the controls. Leer returns
        /// true when the ID exists and fills Tipo, Estado, Habilitada, Regla and, depending on the
        /// type, Fecha or Dias. Text that cannot be converted to an integer throws, and the catch
        /// below shows it as a query error.
        /// </summary>
        private void Consulta()
        {            
            try
            {
                cobranzaAuto.Id = Conversions.ToInteger(TxbIDRegla.Text);
                if (cobranzaAuto.Leer())
                {
                    // Setting CmbTipo.SelectedValue raises SelectedIndexChanged because the
                    // handler is attached by now, so the form also resizes to the loaded type. The
                    // combo is then disabled so the type of an existing rule cannot be changed on
                    // this screen.
                    switch (cobranzaAuto.Tipo)
                    {
                        case 1:
                            TxbIDRegla.Enabled = false;
                            CmbTipo.SelectedValue = cobranzaAuto.Tipo;
                            CmbTipo.Enabled = false;
                            CmbEstado.SelectedValue = cobranzaAuto.Estado;
                            // Habilitada is stored as an integer flag: 0 gives an unchecked box
                            // and any other value a checked one.
                            ChkHabilitada.Checked = Conversions.ToBoolean(Interaction.IIf(cobranzaAuto.Habilitada == 0, false, true));
                            CmbRegla.SelectedValue = cobranzaAuto.Regla;
                            DtiDiaCobranza.Value = cobranzaAuto.Fecha;                            
                            BtnGuardar.Enabled = true;
                            BtnEliminar.Enabled = true;
                            break;
                        case 2:
                            TxbIDRegla.Enabled = false;
                            CmbTipo.SelectedValue = cobranzaAuto.Tipo;
                            CmbTipo.Enabled = false;
                            CmbEstado.SelectedValue = cobranzaAuto.Estado;
                            ChkHabilitada.Checked = Conversions.ToBoolean(Interaction.IIf(cobranzaAuto.Habilitada == 0, false, true));
                            CmbRegla.SelectedValue = cobranzaAuto.Regla;
                            BtnGuardar.Enabled = true;
                            BtnEliminar.Enabled = true;
                            // Weekly days are numbers 1 to 7, mapped from Monday (1) to Sunday (7)
                            // on the weekly check boxes. Numbers outside that range are ignored.
                            foreach (var dia in cobranzaAuto.Dias)
                            {
                                switch (dia)
                                {
                                    case 1:
                                        ChkLunesSemanal.Checked = true;
                                        break;
                                    case 2:
                                        ChkMartesSemanal.Checked = true;
                                        break;
                                    case 3:
                                        ChkMiercolesSemanal.Checked = true;
                                        break;
                                    case 4:
                                        ChkJuevesSemanal.Checked = true;
                                        break;
                                    case 5:
                                        ChkViernesSemanal.Checked = true;
                                        break;
                                    case 6:
                                        ChkSabadoSemanal.Checked = true;
                                        break;
                                    case 7:
                                        ChkDomingoSemanal.Checked = true;
                                        break;
                                }
                            }
                            break;
                        case 3:
                            TxbIDRegla.Enabled = false;
                            CmbTipo.SelectedValue = cobranzaAuto.Tipo;
                            CmbTipo.Enabled = false;
                            CmbEstado.SelectedValue = cobranzaAuto.Estado;
                            ChkHabilitada.Checked = Conversions.ToBoolean(Interaction.IIf(cobranzaAuto.Habilitada == 0, false, true));
                            CmbRegla.SelectedValue = cobranzaAuto.Regla;
                            BtnGuardar.Enabled = true;
                            BtnEliminar.Enabled = true;
                            // Monthly days are matched to check boxes by control name. Day 19
                            // looks for a control named "Chk19" anywhere under the form, searching
                            // nested containers. A day with no matching CheckBox is skipped.
                            foreach (var dia in cobranzaAuto.Dias)
                            {
                                string controlName = "Chk" + dia;
                                var checkbox = this.Controls.Find(controlName, true).OfType<CheckBox>().FirstOrDefault();
                                if (checkbox != null)
                                {
                                    checkbox.Checked = true;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // When the ID is not found, saving and deleting are disabled and the box is
                    // cleared and refocused. Leaving it empty then falls into new-record mode.
                    MdlVariables.Alerta_Msgbox("ID no existe", "Alerta");
                    BtnGuardar.Enabled = false;
                    BtnEliminar.Enabled = false;
                    TxbIDRegla.Text = "";
                    TxbIDRegla.Focus();
                }
            }

            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox("Error al consultar: " + ex.Message, "Alerta");
            }
        }

        /// <summary>
        /// Checks the schedule inputs for the selected type. It shows an alert and returns false on
        /// the first problem, and returns true when the type matches no case.
        /// </summary>
        private bool Validaciones()
        {
            switch (CmbTipo.SelectedValue)
            {
                case 1:
                    // The picked date and time must not be earlier than the current moment. For
                    // example, a value of 09:00 today is rejected at 10:00 today.
                    if (DateTime.Compare(DtiDiaCobranza.Value, DateAndTime.Now) < 0)
                    {
                        MdlVariables.Alerta_Msgbox("Debe Seleccionar una fecha posterior a hoy", "Alerta");
                        return false;
                    }
                    break;
                case 2:
                    if(!ChkLunesSemanal.Checked && 
                        !ChkMartesSemanal.Checked &&
                        !ChkMiercolesSemanal.Checked &&
                        !ChkJuevesSemanal.Checked &&
                        !ChkViernesSemanal.Checked &&
                        !ChkSabadoSemanal.Checked &&
                        !ChkDomingoSemanal.Checked)
                    {
                        MdlVariables.Alerta_Msgbox("Debe Seleccionar al menos un dia de la Semana", "Alerta");
                        return false;
                    }                        
                    break;
                // Scans the monthly check boxes "Chk1" to "Chk30" by name and stops at the first
                // checked one. Names that are not found count as unchecked.
                case 3:
                    bool diaSeleccionado = false;
                    for (int j = 1; j <= 30; ++j)
                    {
                        string controlName = "Chk" + j;
                        var checkbox = this.Controls.Find(controlName, true).OfType<CheckBox>().FirstOrDefault();
                        if (checkbox != null && checkbox.Checked)
                        {
                            diaSeleccionado = true;
                            break;
                        }
                    }

                    if (!diaSeleccionado)
                    {
                        MdlVariables.Alerta_Msgbox("Debe Seleccionar al menos 1 dia del Mes", "Alerta");
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Saves the rule shown on screen. Validation runs first, then a fresh
        /// ClsCobranzaAutomatica replaces whatever Consulta loaded, so only the values now in the
        /// controls are written.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (!Validaciones())
                    return;

                cobranzaAuto = new ClsCobranzaAutomatica();

                // "*" in the ID box means a new rule. The ID comes from ObtenerCorrelativo and
                // Nuevo is set to true. Any other text is treated as an existing ID and saved with
                // Nuevo set to false in the else branch.
                if (Operators.CompareString(TxbIDRegla.Text, "*", false) == 0)
                {
                    cobranzaAuto.Id = cobranzaAuto.ObtenerCorrelativo();
                    cobranzaAuto.Nuevo = true;
                    cobranzaAuto.Tipo = Conversions.ToInteger(CmbTipo.SelectedValue);
                    cobranzaAuto.Regla = Conversions.ToInteger(CmbRegla.SelectedValue);
                    cobranzaAuto.Estado = Conversions.ToInteger(CmbEstado.SelectedValue);
                    cobranzaAuto.Habilitada = Conversions.ToInteger(Interaction.IIf(ChkHabilitada.Checked, 1, 0));
                    // The header (type, rule, state, enabled flag) is written with GrabarEnc. The
                    // schedule is written with GrabarDias only when that succeeds.
                    if (cobranzaAuto.GrabarEnc())
                    {
                        switch (CmbTipo.SelectedValue)
                        {
                            case 1: // dia espe
                                cobranzaAuto.Fecha = DtiDiaCobranza.Value;
                                if (cobranzaAuto.GrabarDias())
                                {
                                    // Writing the ID back into the box means a second save of the
                                    // same screen goes through the update branch instead of
                                    // creating another rule.
                                    TxbIDRegla.Text = Conversions.ToString(cobranzaAuto.Id);
                                    MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
                                }
                                break;
                            case 2: // semanal
                                int dias = 0;
                                // diasSemana keeps one slot per weekday by position and leaves
                                // unchecked slots null. For example, Monday and Thursday give
                                // {"1",null,null,"4",null,null,null} with dias = 2.
                                var diasSemana = new string[7];

                                if (ChkLunesSemanal.Checked) { dias++; diasSemana[0] = "1"; }
                                if (ChkMartesSemanal.Checked) { dias++; diasSemana[1] = "2";  }
                                if (ChkMiercolesSemanal.Checked) { dias++; diasSemana[2] = "3";  }
                                if (ChkJuevesSemanal.Checked) { dias++; diasSemana[3] = "4";  }
                                if (ChkViernesSemanal.Checked) { dias++; diasSemana[4] = "5";  }
                                if (ChkSabadoSemanal.Checked) { dias++; diasSemana[5] = "6";  }
                                if (ChkDomingoSemanal.Checked) { dias++; diasSemana[6] = "7";  }

                                // The array is sized to the number of checked days, since dias - 1
                                // + 1 equals dias.
                                cobranzaAuto.Dias = new int[dias - 1 + 1];
                                var auxi = 0;
                                foreach (string i in diasSemana)
                                {
                                    // VB string comparison treats null as equal to "", so
                                    // unchecked slots are skipped and the checked ones are packed
                                    // in weekday order. The example above becomes Dias = {1, 4}.
                                    if (Operators.CompareString(i, "", false) != 0)
                                    {
                                        cobranzaAuto.Dias[auxi] = Convert.ToInt32(i);
                                        auxi++;
                                    }
                                }
                                if (cobranzaAuto.GrabarDias())
                                {
                                    TxbIDRegla.Text = Conversions.ToString(cobranzaAuto.Id);
                                    MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
                                }
                                break;
                            case 3: // mensual
                                int diasMes = 0;
                                // Monthly days use the same two-step packing over the controls
                                // "Chk1" to "Chk30". For example, checked Chk5 and Chk19 put "5"
                                // and "19" at indexes 4 and 18, and then Dias = {5, 19}.
                                var checkboxes = new string[30];
                                for (int i = 1; i <= 30; i++)
                                {
                                    string controlName = "Chk" + i;
                                    var checkbox = this.Controls.Find(controlName, true).OfType<CheckBox>().FirstOrDefault();
                                    if (checkbox != null && checkbox.Checked)
                                    {
                                        checkboxes[i - 1] = i.ToString();
                                        diasMes++;
                                    }
                                }

                                cobranzaAuto.Dias = new int[diasMes - 1 + 1];
                                var auxi2 = 0;
                                foreach (string i in checkboxes)
                                {
                                    if (Operators.CompareString(i, "", false) != 0)
                                    {
                                        cobranzaAuto.Dias[auxi2] = Convert.ToInt32(i);
                                        auxi2++;
                                    }
                                }
                                if (cobranzaAuto.GrabarDias())
                                {
                                    TxbIDRegla.Text = Conversions.ToString(cobranzaAuto.Id);
                                    MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
                                }
                                break;
                        }                        
                    }
                }
                else
                {
                    // Update path: the ID typed in the box is reused and the header is rewritten
                    // with the current combo and check box values. The day handling is identical
                    // to the new-rule branch.
                    cobranzaAuto.Nuevo = false;
                    cobranzaAuto.Id = Conversions.ToInteger(TxbIDRegla.Text);
                    cobranzaAuto.Tipo = Conversions.ToInteger(CmbTipo.SelectedValue);
                    cobranzaAuto.Regla = Conversions.ToInteger(CmbRegla.SelectedValue);
                    cobranzaAuto.Estado = Conversions.ToInteger(CmbEstado.SelectedValue);
                    cobranzaAuto.Habilitada = Conversions.ToInteger(Interaction.IIf(ChkHabilitada.Checked, 1, 0));
                    if (cobranzaAuto.GrabarEnc())
                    {
                        switch (CmbTipo.SelectedValue)
                        {
                            case 1: // dia espe
                                cobranzaAuto.Fecha = DtiDiaCobranza.Value;
                                if (cobranzaAuto.GrabarDias())
                                {
                                    TxbIDRegla.Text = Conversions.ToString(cobranzaAuto.Id);
                                    MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
                                }
                                break;
                            case 2: // semanal
                                int dias = 0;
                                var diasSemana = new string[7];

                                if (ChkLunesSemanal.Checked) { dias++; diasSemana[0] = "1"; }
                                if (ChkMartesSemanal.Checked) { dias++; diasSemana[1] = "2"; }
                                if (ChkMiercolesSemanal.Checked) { dias++; diasSemana[2] = "3"; }
                                if (ChkJuevesSemanal.Checked) { dias++; diasSemana[3] = "4"; }
                                if (ChkViernesSemanal.Checked) { dias++; diasSemana[4] = "5"; }
                                if (ChkSabadoSemanal.Checked) { dias++; diasSemana[5] = "6"; }
                                if (ChkDomingoSemanal.Checked) { dias++; diasSemana[6] = "7"; }

                                cobranzaAuto.Dias = new int[dias - 1 + 1];
                                var auxi = 0;
                                foreach (string i in diasSemana)
                                {
                                    if (Operators.CompareString(i, "", false) != 0)
                                    {
                                        cobranzaAuto.Dias[auxi] = Convert.ToInt32(i);
                                        auxi++;
                                    }
                                }
                                if (cobranzaAuto.GrabarDias())
                                {
                                    TxbIDRegla.Text = Conversions.ToString(cobranzaAuto.Id);
                                    MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
                                }
                                break;
                            case 3: // mensual
                                int diasMes = 0;
                                var checkboxes = new string[30];
                                for (int i = 1; i <= 30; i++)
                                {
                                    string controlName = "Chk" + i;
                                    var checkbox = this.Controls.Find(controlName, true).OfType<CheckBox>().FirstOrDefault();
                                    if (checkbox != null && checkbox.Checked)
                                    {
                                        checkboxes[i - 1] = i.ToString();
                                        diasMes++;
                                    }
                                }

                                cobranzaAuto.Dias = new int[diasMes - 1 + 1];
                                var auxi2 = 0;
                                foreach (string i in checkboxes)
                                {
                                    if (Operators.CompareString(i, "", false) != 0)
                                    {
                                        cobranzaAuto.Dias[auxi2] = Convert.ToInt32(i);
                                        auxi2++;
                                    }
                                }
                                if (cobranzaAuto.GrabarDias())
                                {
                                    TxbIDRegla.Text = Conversions.ToString(cobranzaAuto.Id);
                                    MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
                                }
                                break;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions from validation, ID conversion or the data calls end up here as an
                // alert, so a partial save shows no further detail.
                MdlVariables.Alerta_Msgbox("Error al Guardar: " + ex.Message, "Alerta");
            }
        }

        /// <summary>
        /// Returns the screen to its initial state. Setting CmbTipo.SelectedIndex to 0 fires the
        /// change handler and restores the compact date layout.
        /// </summary>
        private void Limpiar()
        {
            TxbIDRegla.Text = "";
            CmbTipo.SelectedIndex = 0;
            CmbTipo.Enabled = true;
            CmbRegla.SelectedIndex = 0;
            CmbEstado.SelectedIndex = 0;
            DtiDiaCobranza.Value = DateAndTime.Now;
            // Check boxes are cleared only where they are direct children of the form, GroupPanel6
            // or GroupPanel11. Boxes nested more deeply keep their state.
            foreach (Control ctl in Controls)
            {
                if (ctl is CheckBox)
                    ((CheckBox)ctl).Checked = false;
            }
            foreach (Control ctl in GroupPanel6.Controls)
            {
                if (ctl is CheckBox)
                    ((CheckBox)ctl).Checked = false;
            }
            foreach (Control ctl in GroupPanel11.Controls)
            {
                if (ctl is CheckBox)
                    ((CheckBox)ctl).Checked = false;
            }
            // Saving stays disabled until the ID box is left: leaving it empty enables saving for
            // a new rule, and a successful lookup enables it for an existing one.
            TxbIDRegla.Enabled = true;
            BtnEliminar.Enabled = false;
            BtnGuardar.Enabled = false;
            TxbIDRegla.Focus();
        }
        #endregion

        /// <summary>
        /// Limpiar focuses the ID box, and the simulated Tab then moves focus out of it. That
        /// raises TxbIDRegla_Leave with empty text, which switches the screen to new-record mode
        /// with "*".
        /// </summary>
        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            Limpiar();
            SendKeys.Send("{TAB}");
        }

        private void BtnLimpiar_Click(object sender, EventArgs e)
        {
            Limpiar();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// Deletes by ID alone: a fresh rule object gets only the number typed in the box.
        /// Eliminar's boolean result decides between a success message with a cleared screen and an
        /// error alert.
        /// </summary>
        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            cobranzaAuto = new ClsCobranzaAutomatica
            {
                Id = Conversions.ToInteger(TxbIDRegla.Text)
            };
            if (cobranzaAuto.Eliminar())
            {
                MdlVariables.Info_Msgbox("Regla Eliminada con Exito", "Información");
                Limpiar();
            }
            else
            {
                MdlVariables.Alerta_Msgbox("Error al eliminar Regla", "Alerta");
            }
        }
    }
}
