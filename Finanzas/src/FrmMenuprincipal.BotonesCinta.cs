using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
	public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
	{
		void ButtonItem18_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmNominaPagos.Show();
			My.MyProject.Forms.FrmNominaPagos.Activate();
			My.MyProject.Forms.FrmNominaPagos.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem41_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmTipoGestiones.Show();
			My.MyProject.Forms.FrmTipoGestiones.Activate();
		}
		void ButtonItem6_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmTipoCompromiso.ShowDialog();
			My.MyProject.Forms.FrmTipoCompromiso.Activate();
		}
		void ButtonItem5_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmGrupo1.Show();
			My.MyProject.Forms.FrmGrupo1.Activate();
		}
		void ButtonItem7_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmGrupo2.Show();
			My.MyProject.Forms.FrmGrupo2.Activate();
		}
		void ButtonItem8_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmGrupo3.Show();
			My.MyProject.Forms.FrmGrupo3.Activate();
		}
		void ButtonItem39_Click_1(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.InfPagos.Show();
			My.MyProject.Forms.InfPagos.Activate();
		}
		void ButtonItem9_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.InfDepositos.Show();
			My.MyProject.Forms.InfDepositos.Activate();
			My.MyProject.Forms.InfDepositos.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem10_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.InfRcheques.Show();
			My.MyProject.Forms.InfRcheques.Activate();
			My.MyProject.Forms.InfRcheques.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void BtnPerfiles_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmPerfiles.Show();
			My.MyProject.Forms.FrmPerfiles.Activate();
		}
		void BtnContabilizacion_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmContabilizacion.Show();
			My.MyProject.Forms.FrmContabilizacion.Activate();
			My.MyProject.Forms.FrmContabilizacion.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem45_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmMisBancos.Show();
			My.MyProject.Forms.FrmMisBancos.Activate();
		}
		void BtnPagarDocumentos_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmCancelaciones.Show();
			My.MyProject.Forms.FrmCancelaciones.Activate();
			My.MyProject.Forms.FrmCancelaciones.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem31_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmDepositos.Show();
			My.MyProject.Forms.FrmDepositos.Activate();
			My.MyProject.Forms.FrmDepositos.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem39_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.InfPagos.Show();
			My.MyProject.Forms.InfPagos.Activate();
			My.MyProject.Forms.InfPagos.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem21_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmCartola.Show();
			My.MyProject.Forms.FrmCartola.Activate();
			My.MyProject.Forms.FrmCartola.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem22_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmFlujoVencimientos.Show();
			My.MyProject.Forms.FrmFlujoVencimientos.Activate();
			My.MyProject.Forms.FrmFlujoVencimientos.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem23_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.InfDepBanco.Show();
			My.MyProject.Forms.InfDepBanco.Activate();
			My.MyProject.Forms.InfDepBanco.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem24_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmAnticipos.Show();
			My.MyProject.Forms.FrmAnticipos.Activate();
			My.MyProject.Forms.FrmAnticipos.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void BtnFactory_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmFactoring.Show();
			My.MyProject.Forms.FrmFactoring.Activate();
			My.MyProject.Forms.FrmFactoring.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem14_Click(object sender, System.EventArgs e)
		{
			Informe(1, null, null);
		}
		void ButtonItem16_Click(object sender, System.EventArgs e)
		{
			Informe(2, null, null);
		}
		void ButtonItem17_Click(object sender, System.EventArgs e)
		{
			Informe(3, null, null);
		}
		void ButtonItem25_Click(object sender, System.EventArgs e)
		{
			Informe(4, null, null);
		}
		void ButtonItem44_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.FrmInformeGestiones.Show();
			My.MyProject.Forms.FrmInformeGestiones.Activate();
			My.MyProject.Forms.FrmInformeGestiones.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}
		void ButtonItem23_Click_1(object sender, System.EventArgs e)
		{
			Informe(7, null, null);
		}
		void Grilla_Gestiones()
		{
			if (SuperTabItemGestiones.Visible) {
				SuperTabControl1.SelectedTab = SuperTabItemGestiones;
			} else {
				DgvListaGestiones.Tag = null;
				if (!SuperTabItemGestiones.Visible) {
					Carga_Cobradores(1);
					if (ComboCobradores.Items.Count > 0)
						ComboCobradores.SelectedIndex = 0;
				}
				Filtrar_Gestiones();
				DgvListaGestiones.Tag = true;
			}
		}
		void Filtrar_Gestiones()
		{
			System.Collections.Generic.Dictionary<string, string> _Datos;
			DateTime FechaInicio = default, FechaFin = default;
			try {
				DgvListaGestiones.Columns.Clear();
				SuperTabItemGestiones.Visible = true;
				_Datos = new System.Collections.Generic.Dictionary<string, string>();
				if (CheckRangoGestiones.Checked) {
					FechaInicio = dtpFecFinGestiones.Value;
					FechaFin = dtpFecFinGestiones.Value;
				} else {
					bool _with1 = true;
					if (_with1 == CheckMesActualGestiones.Checked) {
						FechaInicio = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now), 1);
						FechaFin = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 1, 0);
					} else if (_with1 == CheckMesAnteriorGestiones.Checked) {
						FechaInicio = DateAndTime.Now;
						FechaInicio = DateAndTime.DateAdd("m", -1, FechaInicio);
						FechaInicio = DateAndTime.DateSerial(DateAndTime.Year(FechaInicio), DateAndTime.Month(FechaInicio), 1);
						FechaFin = DateAndTime.DateSerial(DateAndTime.Year(FechaInicio), DateAndTime.Month(FechaInicio) + 1, 0);
					} else if (_with1 == CheckHoyGestiones.Checked) {
						FechaInicio = new DateTime(
							DateAndTime.Now.Year,
							DateAndTime.Now.Month,
							DateAndTime.Now.Day,
							0,
							00,
							00);
						FechaFin = new DateTime(
							DateAndTime.Now.Year,
							DateAndTime.Now.Month,
							DateAndTime.Now.Day,
							23,
							59,
							59);
					} else if (_with1 == CheckTodasGestiones.Checked) {
						FechaInicio = DateAndTime.DateSerial(1900, 1, 1);
						FechaFin = DateTime.MaxValue;
					}
				}
				_Datos["FecIni"] = FechaInicio.ToShortDateString();
				_Datos["FecFin"] = FechaFin.ToShortDateString();
				_Datos["cobrador"] = Conversions.ToString(ComboCobradores.SelectedValue);
				_Datos["id_misbancos"] = Conversions.ToString(ComboMisBancosCartola.SelectedValue);
				if (CheckGestionesTodos.Checked) {
					_Datos["Estado"] = Conversions.ToString(9);
				} else if (CheckGesPendientes.Checked) {
					_Datos["Estado"] = Conversions.ToString(0);
					btnEstadoGestion.Text = "Realizado";
				} else {
					_Datos["Estado"] = Conversions.ToString(1);
					btnEstadoGestion.Text = "Pendiente ";
				}
				_Datos["cliente"] = Conversions.ToString(txtCliente.Value);

				DgvListaGestiones.BackgroundColor = Color.White;
				LblInfoGestiones.Text = "Cargando Datos Espere un Momento ... ";
				DgvListaGestiones.DataSource = null;
				Application.DoEvents();
				DataSet dttDocumentos = uncheque.ListadoGestiones(_Datos);
				if (dttDocumentos.Tables.Count > 0) {
					DgvListaGestiones.DataSource = dttDocumentos.Tables[0];
					SuperTabItemGestiones.Visible = true;
					SuperTabControl1.SelectedTab = SuperTabItemGestiones;
					FormatGridGestiones();
					var _with2 = new DataGridViewCheckBoxColumn();
					_with2.Name = "CheckBox";
					_with2.HeaderText = "Marca";
					_with2.FalseValue = "0";
					_with2.TrueValue = "1";
					_with2.Width = 55;
					DgvListaGestiones.Columns.Insert(0, _with2);
					DgvListaGestiones.Columns[0].Visible = true;
				}
				LblInfoGestiones.Text = Strings.Format(DgvListaGestiones.RowCount, "###,###,###,##0") + " Resultados";
				btnAgregaGestion.Enabled = false;
			} catch (Exception ex) {
				LblInfoGestiones.Text = "";
				MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "GENERA LISTADO GESTIONES"), ex.Message, false, MessageBoxIcon.Information, "Cuadro de Mensaje", false);
			}
		}
		void FormatGridGestiones()
		{
			DgvListaGestiones.Tag = 1;
			var _with3 = DgvListaGestiones;
			_with3.ColumnHeadersVisible = true;
			_with3.AllowUserToOrderColumns = true;
			_with3.AllowUserToResizeRows = false;
			_with3.AllowUserToResizeColumns = true;
			_with3.ScrollBars = ScrollBars.Both;
			_with3.BorderStyle = BorderStyle.FixedSingle;
			_with3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_with3.DisplayedRowCount(true);
			_with3.Font = new Font("Tahoma", 8.0f);
			_with3.MultiSelect = false;
			_with3.RowHeadersVisible = false;
			_with3.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_with3.BackgroundColor = Color.White;
			_with3.AllowUserToAddRows = false;

			foreach (DataGridViewColumn Columnas in DgvListaGestiones.Columns)
				Columnas.Visible = false;
			var _with4 = DgvListaGestiones.Columns["rut"];
			_with4.Width = 80;
			_with4.HeaderText = "Rut Cliente";
			_with4.ReadOnly = true;
			_with4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with4.Visible = true;
			_with4.DisplayIndex = 1;
			_with4.DefaultCellStyle.Format = "###,###,###,##0";

			var _with5 = DgvListaGestiones.Columns["nomcte"];
			_with5.Width = 150;
			_with5.HeaderText = "Nombre Cliente";
			_with5.ReadOnly = true;
			_with5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with5.Visible = true;
			_with5.DisplayIndex = 2;

			var _with6 = DgvListaGestiones.Columns["alias_doc"];
			_with6.Width = 80;
			_with6.HeaderText = "Documento";
			_with6.ReadOnly = true;
			_with6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with6.Visible = true;
			_with6.DisplayIndex = 3;

			var _with7 = DgvListaGestiones.Columns["numero"];
			_with7.Width = 70;
			_with7.HeaderText = "N° Documento";
			_with7.ReadOnly = true;
			_with7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with7.Visible = true;
			_with7.DisplayIndex = 4;

			var _with8 = DgvListaGestiones.Columns["descripcion"];
			_with8.Width = 180;
			_with8.HeaderText = "Tipo";
			_with8.ReadOnly = true;
			_with8.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with8.Visible = true;
			_with8.DisplayIndex = 4;

			var _with9 = DgvListaGestiones.Columns["fechages"];
			_with9.Width = 80;
			_with9.HeaderText = "Fecha";
			_with9.ReadOnly = true;
			_with9.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with9.Visible = true;
			_with9.DisplayIndex = 5;
			_with9.DefaultCellStyle.Format = "dd'/'MM'/'yyyy";

			var _with10 = DgvListaGestiones.Columns["glosa"];
			_with10.Width = 180;
			_with10.HeaderText = "Glosa";
			_with10.ReadOnly = true;
			_with10.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with10.Visible = true;
			_with10.DisplayIndex = 6;
			_with10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			var _with11 = DgvListaGestiones.Columns["compromiso"];
			_with11.Width = 180;
			_with11.HeaderText = "Compromiso";
			_with11.ReadOnly = true;
			_with11.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with11.Visible = true;
			_with11.DisplayIndex = 7;

			var _with12 = DgvListaGestiones.Columns["fechacom"];
			_with12.Width = 80;
			_with12.HeaderText = "F.Compromiso";
			_with12.ReadOnly = true;
			_with12.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with12.Visible = true;
			_with12.DisplayIndex = 8;
			_with12.DefaultCellStyle.Format = "dd'/'MM'/'yyyy";

			var _with13 = DgvListaGestiones.Columns["nomcob"];
			_with13.Width = 180;
			_with13.HeaderText = "Cobrador";
			_with13.ReadOnly = true;
			_with13.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with13.Visible = true;
			_with13.DisplayIndex = 9;

			var _with14 = DgvListaGestiones.Columns["codcobrador"];
			_with14.Width = 180;
			_with14.HeaderText = "codCobrador";
			_with14.ReadOnly = true;
			_with14.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with14.Visible = false;
			_with14.DisplayIndex = 10;

			var _with15 = DgvListaGestiones.Columns["tipodoc"];
			_with15.Width = 180;
			_with15.HeaderText = "TipoDoc";
			_with15.ReadOnly = true;
			_with15.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with15.Visible = false;
			_with15.DisplayIndex = 11;

			var _with16 = DgvListaGestiones.Columns["digver"];
			_with16.Width = 180;
			_with16.HeaderText = "digiVerificador";
			_with16.ReadOnly = true;
			_with16.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_with16.Visible = false;
			_with16.DisplayIndex = 11;
		}
		void txtDigcteCot_ButtonCustomClick(object sender, EventArgs e)
		{
			MdlVariables.codigocte = null;
			PeldarexAyudantes.AyuClientes MV = new PeldarexAyudantes.AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper());
			MV.ShowDialog();
			MdlVariables.codigocte = MV.Codigo;
			Application.DoEvents();
			if (string.IsNullOrEmpty(MdlVariables.codigocte))
				return;
			txtRutSocioGrilla.Tag = 1;
			txtRutSocioGrilla.Text = MdlVariables.codigocte;
			txtRutSocioGrilla.Focus();
		}

		void txtcliente_ButtonCustomClick(object sender, EventArgs e)
		{
			MdlVariables.codigocte = null;
			PeldarexAyudantes.AyuClientes MV = new PeldarexAyudantes.AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper());
			MV.ShowDialog();
			MdlVariables.codigocte = MV.Codigo;
			Application.DoEvents();
			if (string.IsNullOrEmpty(MdlVariables.codigocte))
				return;
			txtCliente.Tag = 1;
			txtCliente.Text = MdlVariables.codigocte;
			txtCliente.Focus();
		}
		public string dv(string Rut)
		{
			int Suma;
			string Serie;
			int i;
			string Mult;
			string Largo;
			int Dig;
			string str_Rut;
			int Resto;
			string digito;
			string dv = "";
			try
			{
				Rut = Rut.Trim();
				Rut = Rut.Replace(@".", "");
				if (Rut == "0" | Rut == "") {
					return "";
				}
				if (Information.IsNumeric(Rut)) {
					if (Conversions.ToDouble(Rut) == 0) {
						return "";
					}
				} else {
					return "";
				}
				Serie = "765432765432";
				Largo = Conversions.ToString(Rut.Length);
				Mult = Conversions.ToString(Serie.Length);
				Dig = 0;
				Suma = 0;
				int LocalFrom = Conversions.ToInteger(Largo);

				for (i = 1; i <= LocalFrom; i++) {
					str_Rut = Rut.Substring(Conversions.ToInteger(Largo) - i, 1);
					Dig = Conversions.ToInteger(Serie.Substring(Conversions.ToInteger(Mult) - i, 1));
					Suma = checked(Suma + Conversions.ToInteger(str_Rut) * Dig);
				}
				Resto = 11 - (Suma % 11);
				switch (Resto) {
					case 11:
						digito = "0";
						break;
					case 10:
						digito = "K";
						break;
					default:
						digito = Conversions.ToString(Resto);
						break;
				}
				dv = digito;
			} catch (Exception) {
				dv = "";
			}
			return dv;
		}
		void txtRutcteCot_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				BtnFiltrarOC.PerformClick();
		}
		void CheckMesActualGestiones_CheckedChanged(object sender, EventArgs e)
		{
			if (!Information.IsNothing(DgvListaGestiones.Tag) && Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[] { }, null, null, null)))
				Filtrar_Gestiones();
		}
		void ComboCobradores_SelectedValueChanged(object sender, EventArgs e)
		{
			if (!Information.IsNothing(DgvListaGestiones.Tag))
				Filtrar_Gestiones();
		}
		void txtCliente_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				BtnFiltrarGestiones.PerformClick();
		}
		void BtnFiltrarGestiones_Click(object sender, EventArgs e)
		{
			Filtrar_Gestiones();
		}
		void ButtonX8_Click(object sender, EventArgs e)
		{
			SuperTabItemGestiones.Visible = false;
		}
		void CheckGesPendientes_CheckedChanged(object sender, EventArgs e)
		{
			if (!Information.IsNothing(DgvListaGestiones.Tag) && Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[] { }, null, null, null)))
				Filtrar_Gestiones();
		}
		void CheckGesRealizados_CheckedChanged(object sender, EventArgs e)
		{
			if (!Information.IsNothing(DgvListaGestiones.Tag) && Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[] { }, null, null, null)))
				Filtrar_Gestiones();
		}
		void CheckGestionesTodos_CheckedChanged(object sender, EventArgs e)
		{
			if (!Information.IsNothing(DgvListaGestiones.Tag) && Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[] { }, null, null, null)))
				Filtrar_Gestiones();
		}
	}
	
}
