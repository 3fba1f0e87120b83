using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Finanzas
{
	public partial class FrmCobranzaAuto : DevComponents.DotNetBar.Office2007RibbonForm
	{
		internal virtual ButtonItem ButtonItem1 { get; set; }
		internal virtual LabelX LabelX1 { get; set; }
		internal virtual RibbonControl RibbonControl1 { get; set; }
		internal virtual LabelX LabelX6 { get; set; }

		private System.Windows.Forms.ComboBox _CmbTipo;

		internal virtual System.Windows.Forms.ComboBox CmbTipo
		{
			get
			{
				return _CmbTipo;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				System.EventHandler obj = CmbTipo_SelectedIndexChanged;
				System.Windows.Forms.KeyPressEventHandler obj2 = CmbTipo_KeyPress;

				System.Windows.Forms.ComboBox comboBox = _CmbTipo;
				if (comboBox != null)
				{
					comboBox.SelectedIndexChanged -= obj;
					comboBox.KeyPress -= obj2;
				}

				_CmbTipo = value;
				comboBox = _CmbTipo;
				if (comboBox != null)
				{
					comboBox.SelectedIndexChanged += obj;
					comboBox.KeyPress += obj2;
				}
			}
		}

		internal virtual Bar Bar2 { get; set; }

		internal virtual LabelItem lbNomFantasia { get; set; }
		internal virtual TabControl TabControl2 { get; set; }
		internal virtual TabControlPanel TabControlPanel1 { get; set; }
		internal virtual TabItem TISemanal { get; set; }
		internal virtual TabControlPanel TabControlPanel3 { get; set; }
		internal virtual TabItem TIMensual { get; set; }

		private System.Windows.Forms.ComboBox _CmbRegla;

		internal virtual System.Windows.Forms.ComboBox CmbRegla
		{
			get
			{
				return _CmbRegla;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				System.Windows.Forms.KeyPressEventHandler obj = CmbRegla_KeyPress;

				System.Windows.Forms.ComboBox comboBox = _CmbRegla;
				if (comboBox != null)
				{
					comboBox.KeyPress -= obj;
				}

				_CmbRegla = value;
				comboBox = _CmbRegla;
				if (comboBox != null)
				{
					comboBox.KeyPress += obj;
				}
			}
		}

		internal virtual GroupPanel GroupPanel4 { get; set; }
		internal virtual LabelX LblDia { get; set; }
		internal virtual DateTimeInput DtiDiaCobranza { get; set; }
		internal virtual GroupPanel GroupPanel10 { get; set; }
		internal virtual GroupPanel GroupPanel9 { get; set; }
		internal virtual GroupPanel GroupPanel8 { get; set; }
		internal virtual GroupPanel GroupPanel7 { get; set; }
		internal virtual GroupPanel GroupPanel5 { get; set; }
		internal virtual GroupPanel GroupPanel3 { get; set; }
		internal virtual GroupPanel GroupPanel2 { get; set; }
		internal virtual GroupPanel GroupPanel1 { get; set; }
		internal virtual GroupPanel GroupPanel11 { get; set; }

		internal virtual GroupPanel GroupPanel35 { get; set; }
		internal virtual LabelX LabelX40 { get; set; }
		internal virtual GroupPanel GroupPanel36 { get; set; }
		internal virtual LabelX LabelX39 { get; set; }
		internal virtual GroupPanel GroupPanel37 { get; set; }
		internal virtual LabelX LabelX38 { get; set; }
		internal virtual GroupPanel GroupPanel38 { get; set; }
		internal virtual LabelX LabelX37 { get; set; }
		internal virtual GroupPanel GroupPanel39 { get; set; }
		internal virtual LabelX LabelX36 { get; set; }
		internal virtual GroupPanel GroupPanel40 { get; set; }
		internal virtual LabelX LabelX35 { get; set; }
		internal virtual GroupPanel GroupPanel29 { get; set; }
		internal virtual LabelX LabelX34 { get; set; }
		internal virtual GroupPanel GroupPanel30 { get; set; }
		internal virtual LabelX LabelX33 { get; set; }
		internal virtual GroupPanel GroupPanel31 { get; set; }
		internal virtual LabelX LabelX32 { get; set; }
		internal virtual GroupPanel GroupPanel32 { get; set; }
		internal virtual LabelX LabelX31 { get; set; }
		internal virtual GroupPanel GroupPanel33 { get; set; }
		internal virtual LabelX LabelX30 { get; set; }
		internal virtual GroupPanel GroupPanel34 { get; set; }
		internal virtual LabelX LabelX29 { get; set; }
		internal virtual GroupPanel GroupPanel23 { get; set; }
		internal virtual LabelX LabelX28 { get; set; }
		internal virtual GroupPanel GroupPanel24 { get; set; }
		internal virtual LabelX LabelX27 { get; set; }
		internal virtual GroupPanel GroupPanel25 { get; set; }
		internal virtual LabelX LabelX26 { get; set; }
		internal virtual GroupPanel GroupPanel26 { get; set; }
		internal virtual LabelX LabelX25 { get; set; }
		internal virtual GroupPanel GroupPanel27 { get; set; }
		internal virtual LabelX LabelX24 { get; set; }
		internal virtual GroupPanel GroupPanel28 { get; set; }
		internal virtual LabelX LabelX23 { get; set; }
		internal virtual GroupPanel GroupPanel17 { get; set; }
		internal virtual LabelX LabelX22 { get; set; }
		internal virtual GroupPanel GroupPanel18 { get; set; }
		internal virtual LabelX LabelX21 { get; set; }
		internal virtual GroupPanel GroupPanel19 { get; set; }
		internal virtual LabelX LabelX20 { get; set; }
		internal virtual GroupPanel GroupPanel20 { get; set; }
		internal virtual LabelX LabelX19 { get; set; }
		internal virtual GroupPanel GroupPanel21 { get; set; }
		internal virtual LabelX LabelX18 { get; set; }
		internal virtual GroupPanel GroupPanel22 { get; set; }
		internal virtual LabelX LabelX17 { get; set; }
		internal virtual GroupPanel GroupPanel16 { get; set; }
	}
}
