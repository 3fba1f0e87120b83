/*
 * Builds the shared SQL Server connection string MdlVariables.StrCon from the server, company
 * database, user and password held in MdlVariables.
 */
namespace Finanzas
{
    public class ClsConexion
    {
        public string SQL_SERVIDOR;

        public ClsConexion() { }


        public void BDD_(string BDD)
        {
            MdlVariables.StrCon = "Data Source=" + MdlVariables.mi_Servidor + ";Initial Catalog=" + MdlVariables.bdempresa + ";Persist Security Info=True;User ID=" + MdlVariables.usuario + ";Password=" + MdlVariables.pass + ";Connect Timeout=600";
        }
    
    } 
}
