/*
 * Maintains collectors with a code box, a name box and buttons. Leaving the code box looks up the
 * name. Guardar first checks whether the code exists, then updates or inserts. Eliminar confirms,
 * deletes and clears the form. Reads go through the static FrmCentralizacionBase.Consulta and
 * writes through BD.EjecutarSQL.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>Collectors (cobCobradores: codcob, nomcob). No class works over the table, so the form holds its SQL.</summary>
    public class FrmCobradores : Office2007Form
    {
        internal IntegerInput txtCodCob;
        internal TextBoxX txtNomcob;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnImprimir;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;

        public FrmCobradores()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtCodCob = new IntegerInput { Location = new Point(90, 12), Width = 80 };
            txtNomcob = new TextBoxX { Location = new Point(90, 42), Width = 330, MaxLength = 100 };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 80), Size = new Size(80, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(95, 80), Size = new Size(80, 26) };
            BtnImprimir = new ButtonX { Text = "Imprimir", Location = new Point(180, 80), Size = new Size(80, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(265, 80), Size = new Size(80, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(350, 80), Size = new Size(70, 26) };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Código", Location = new Point(10, 15), AutoSize = true }, txtCodCob,
                new LabelX { Text = "Nombre", Location = new Point(10, 45), AutoSize = true }, txtNomcob,
                BtnGuardar, BtnEliminar, BtnImprimir, BtnLimpiar, BtnSalir });
            Name = "FrmCobradores";
            Text = "Cobradores";
            ClientSize = new Size(432, 116);
            StartPosition = FormStartPosition.CenterScreen;

            txtCodCob.Leave += (s, e) => Leer();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnImprimir.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(8, this);
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// A new parameter is built on every call because an ADO.NET SqlParameter can belong to
        /// only one command's parameter collection at a time.
        /// </summary>
        private SqlParameter Codigo() => new SqlParameter("@codcob", txtCodCob.Value);

        /// <summary>True when the collector typed is in cobCobradores; its name is shown. An unknown code is a new collector.</summary>
        private bool Leer()
        {
            // With an empty code no query runs and the name box is left as it is.
            if (txtCodCob.Text == "") return false;
            var fila = FrmCentralizacionBase.Consulta("SELECT nomcob FROM cobCobradores WHERE codcob = @codcob", Codigo());
            // An unknown code leaves the typed name in place, ready to be saved as a new
            // collector.
            if (fila.Rows.Count == 0) return false;
            txtNomcob.Text = Convert.ToString(fila.Rows[0]["nomcob"]);
            return true;
        }

        private void Guardar()
        {
            if (txtCodCob.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el código del cobrador", "Alerta");
                return;
            }
            // The existence check picks UPDATE or INSERT, so saving the same code twice changes
            // its name instead of adding a second row.
            bool existe = FrmCentralizacionBase.Consulta("SELECT codcob FROM cobCobradores WHERE codcob = @codcob", Codigo()).Rows.Count > 0;
            string sql = existe ? "UPDATE cobCobradores SET nomcob = @nomcob WHERE codcob = @codcob" : "INSERT INTO cobCobradores (codcob, nomcob) VALUES (@codcob, @nomcob)";
            if (!new BD(MdlVariables.StrCon).EjecutarSQL(sql, Codigo(), new SqlParameter("@nomcob", txtNomcob.Text)))
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar el cobrador", "Alerta");
                return;
            }
            MdlVariables.Info_Msgbox("Cobrador grabado", "Cobradores");
        }

        private void Eliminar()
        {
            if (FrmCentralizacionBase.Consulta("SELECT codcob FROM cobCobradores WHERE codcob = @codcob", Codigo()).Rows.Count == 0)
            {
                MdlVariables.Alerta_Msgbox("El cobrador no existe", "Alerta");
                return;
            }
            // PreguntaSimple_Msgbox returns an int, so it is compared with DialogResult.Yes cast
            // to int.
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el cobrador " + txtCodCob.Value + "?", "Confirmación") != (int)DialogResult.Yes) return;
            new BD(MdlVariables.StrCon).EjecutarSQL("DELETE FROM cobCobradores WHERE codcob = @codcob", Codigo());
            Limpiar();
        }

        private void Limpiar()
        {
            // Both boxes are emptied and focus goes back to the code, so the next code typed is
            // looked up again when the box is left.
            txtCodCob.Text = txtNomcob.Text = "";
            txtCodCob.Focus();
        }
    }
}
