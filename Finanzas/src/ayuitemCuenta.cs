using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Finanzas
{
    /// <summary>
    /// Pick an active item (ConItem) of the account in Tag, or of any account when Tag is empty; returns its code in
    /// MdlVariables.retornoInteger (0 when nothing is picked).
    /// </summary>
    public class ayuitemCuenta : AyudaGrilla
    {
        public ayuitemCuenta()
            : base("ayuitemCuenta", "Items de Gasto", new DataGridViewTextBoxColumn { Name = "codigo", DataPropertyName = "codigo", HeaderText = "Código", Width = 70 })
        {
        }

        protected override DataTable Leer()
        {
            string cuenta = Tag == null || Tag is DBNull ? "" : Convert.ToString(Tag).Trim();
            return FrmCentralizacionBase.Consulta("SELECT codigo, descripcion FROM ConItem WHERE activo = 1 AND (@cuenta = '' OR cuenta = @cuenta) ORDER BY codigo",
                new SqlParameter("@cuenta", cuenta));
        }

        protected override void Devolver(DataGridViewRow fila) => MdlVariables.retornoInteger = Convert.ToInt32(fila.Cells["codigo"].Value);
    }
}
