/*
 * A profile pick-list dialog: on load it runs the stored procedure "sp_cobPerfilesSelAll" after
 * calling BDD_("Cobranzas"), binds the first result table to the grid and styles it. A
 * double-click, Enter or Escape stores column 0 of the current row in MdlVariables.perfil as a
 * string and closes the form.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public partial class AyuPerfiles
    {
        private ClsConexion oConexion;
        private string colum;

        public AyuPerfiles()
        {
            Load += new EventHandler(ayuperfiles_Load);
            oConexion = new ClsConexion();
            InitializeComponent();
        }

        private void FormatGrid()
        {
            var argGrid = Listado;
            argGrid.AllowUserToAddRows = false;
            argGrid.AllowUserToDeleteRows = false;
            argGrid.AllowUserToOrderColumns = true;
            argGrid.AllowUserToResizeRows = false;
            argGrid.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Beige;
            argGrid.BackColor = System.Drawing.Color.White;
            argGrid.BackgroundColor = System.Drawing.Color.Lavender;
            argGrid.BorderStyle = BorderStyle.None;
            argGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            argGrid.DisplayedRowCount(true);
            argGrid.Dock = DockStyle.Fill;
            argGrid.Font = new System.Drawing.Font("Tahoma", 8F);
            argGrid.MultiSelect = false;
            argGrid.ReadOnly = true;
            argGrid.RowHeadersVisible = false;
            argGrid.RowsDefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            argGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            argGrid.ShowEditingIcon = false;
            // FormatGrid must run after the DataSource is set, because the string indexer returns
            // null when no "Codigo" or "Nombre" column exists, and the width assignment would then
            // throw inside Load's try block.
            var withBlock = Listado.Columns["Codigo"];
            withBlock.Width = 50;
            withBlock.HeaderText = "Código";

            var withBlock1 = Listado.Columns["Nombre"];
            withBlock1.Width = 400;
            withBlock1.HeaderText = "Nombre";
        }

        private void ayuperfiles_Load(object sender, EventArgs e)
        {
            // This line sits outside the try block, so a failure while reading the shared
            // registration record is not reported by the MsgBox handler.
            lbNomFantasia.Text = "<b>" + My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper() + "</b>";

            oConexion.BDD_("Cobranzas");
            try
            {
                var oConeccion = new SqlConnection(MdlVariables.StrCon);
                oConeccion.Open();
                string strSQL;
                strSQL = "sp_cobPerfilesSelAll ";
                var Comando = new SqlCommand(strSQL, oConeccion);
                var myDA = new SqlDataAdapter();
                myDA.SelectCommand = Comando;
                var myDataSet = new System.Data.DataSet();
                myDA.Fill(myDataSet);

                // Only the first result set of the procedure is shown; any further tables it
                // returns are ignored.
                Listado.DataSource = myDataSet.Tables[0];
                FormatGrid();

                oConeccion.Close();
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message);
            }
        }

        private void Listado_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row comes from CurrentRow rather than e.RowIndex, so the selection cursor
            // decides which profile is taken.
            var row = Listado.Rows[Listado.CurrentRow.Index];
            MdlVariables.perfil = Conversions.ToString(row.Cells[0].Value);
            Close();
        }

        private void Listado_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var argGrid = Listado;
                // The two queued keystrokes go to whichever control has focus, and any exception
                // from them is discarded.
                SendKeys.Send("{UP}");
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
            }
        }

        private void Listado_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape also selects, so closing with Escape returns the current row rather than
            // nothing.
            if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Escape)
            {
                try
                {
                    var row = Listado.Rows[Listado.CurrentRow.Index];
                    MdlVariables.perfil = Conversions.ToString(row.Cells[0].Value);
                }
                catch (Exception ex)
                {
                    // If there is no current row (CurrentRow is null), indexing throws and perfil
                    // becomes "0".
                    MdlVariables.perfil = Conversions.ToString(0);
                }

                Close();
            }
        }
    }
}
