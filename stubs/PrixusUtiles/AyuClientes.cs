// Stand-in for the maker's PrixusAyudantes/PeldarexAyudantes helper library: the customer search
// dialog over the company's customers (conCtacte); Codigo is the chosen customer's RUT.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PrixusAyudantes
{
    public class AyuClientes : Form
    {
        public enum enumTipoBusqueda { Nada, Cliente }

        private readonly string strCon;
        private readonly TextBox txtBuscar = new TextBox { Dock = DockStyle.Top };
        private readonly DataGridView grilla = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public string Codigo { get; private set; } = "";

        public AyuClientes(string strCon, string nombreFantasia) : this(strCon, nombreFantasia, enumTipoBusqueda.Nada) { }

        public AyuClientes(string strCon, string nombreFantasia, enumTipoBusqueda tipo) : this(strCon, nombreFantasia, tipo, "", null) { }

        public AyuClientes(string strCon, string nombreFantasia, enumTipoBusqueda tipo, string buscar, object owner)
        {
            this.strCon = strCon;
            Text = "Clientes - " + nombreFantasia;
            Width = 600;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(grilla);
            Controls.Add(txtBuscar);
            txtBuscar.Text = buscar ?? "";
            txtBuscar.TextChanged += (s, e) => Cargar();
            txtBuscar.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Elegir(); };
            grilla.CellDoubleClick += (s, e) => Elegir();
            grilla.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Elegir(); };
            Load += (s, e) => Cargar();
        }

        private void Cargar()
        {
            var tabla = new DataTable();
            using (var cn = new SqlConnection(strCon))
            using (var da = new SqlDataAdapter("SELECT rutcte AS Rut, digcte AS Dv, nomcte AS Nombre FROM conCtacte WHERE nomcte LIKE @buscar OR CAST(rutcte AS varchar(20)) LIKE @buscar ORDER BY nomcte", cn))
            {
                da.SelectCommand.Parameters.AddWithValue("@buscar", "%" + txtBuscar.Text + "%");
                da.Fill(tabla);
            }
            grilla.DataSource = tabla;
        }

        private void Elegir()
        {
            if (grilla.CurrentRow == null) return;
            Codigo = Convert.ToString(grilla.CurrentRow.Cells["Rut"].Value);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

namespace PeldarexAyudantes
{
    public class AyuClientes : PrixusAyudantes.AyuClientes
    {
        public AyuClientes(string strCon, string nombreFantasia) : base(strCon, nombreFantasia) { }

        public AyuClientes(string strCon, string nombreFantasia, enumTipoBusqueda tipo) : base(strCon, nombreFantasia, tipo) { }

        public AyuClientes(string strCon, string nombreFantasia, enumTipoBusqueda tipo, string buscar, object owner) : base(strCon, nombreFantasia, tipo, buscar, owner) { }
    }
}
