using System;
using System.Data;
using System.Windows.Forms;

namespace Finanzas
{
    /// <summary>
    /// Pick an account of the chart of accounts of the period in Tag (ClsPlandeCuentas.CargaPlan); returns its account in
    /// MdlVariables.retornoString ("" when nothing is picked).
    /// </summary>
    public class ayuPlandeCuenta : AyudaGrilla
    {
        public ayuPlandeCuenta()
            : base("ayuPlandeCuenta", "Plan de Cuentas", new DataGridViewTextBoxColumn { Name = "cuenta", DataPropertyName = "cuenta", HeaderText = "Cuenta", Width = 90 })
        {
        }

        protected override DataTable Leer()
        {
            var cuentas = new ClsPlandeCuentas(MdlVariables.StrCon) { Periodo = Convert.ToInt32(Tag ?? 0) };
            cuentas.CargaPlan();
            cuentas.plandecuentas.DefaultView.Sort = "cuenta";
            return cuentas.plandecuentas;
        }

        protected override void Devolver(DataGridViewRow fila) => MdlVariables.retornoString = Convert.ToString(fila.Cells["cuenta"].Value);
    }
}
