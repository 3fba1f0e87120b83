/*
 * Holds the data for one transactional email and reads its supporting settings from SQL Server.
 * LeerPlantilla finds the template id for Subject, and LeerParametros then loads the parameter
 * rows for that id into Params, so the two are called in that order. LeerKey reads a stored key.
 * LeerUrlDoc and UpdateResultadoEmail read and write the ProUrlEmail row keyed by document type
 * and number. Each method opens and closes its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Finanzas
{
    public class ClsSendinBlue
    {
        private string __nombreRemi;
        private string _emailRemi;
        private string _nombreDest;
        private string _emailDest;
        private string _htmlContent;
        private string _textContent;
        private string _subject;
        private string _replyToName;
        private string _replyToEmail;
        private string _attachmentUrl;
        private string _filePath;
        private string _attachmentName;
        private string _templateId;
        private string _tag;
        private int _activo;
        private DataTable _params;

        /// <summary>
        /// Set by LeerPlantilla to record whether a template row matched Subject; left unchanged
        /// when Subject is empty.
        /// </summary>
        private bool _isondatabase;

        /// <summary>
        /// Read once when the object is built. LeerPlantilla and LeerKey query through this
        /// connection string, while LeerParametros, LeerUrlDoc and UpdateResultadoEmail use
        /// MdlVariables.StrCon.
        /// </summary>
        private string StrConnection = MdlVariables.StrConMaestros;
        public ClsSendinBlue()
        {
            __nombreRemi = "";
            _emailRemi = "";
            _nombreDest = "";
            _emailDest = "";
            _htmlContent = "";
            _textContent = "";
            _subject = "";
            _replyToName = "";
            _replyToEmail = "";
            _attachmentUrl = "";
            _filePath = "";
            _attachmentName = "";
            _templateId = "";
            _tag = "";
            _activo = 0;
        }

        public string NombreRemi
        {
            get { return __nombreRemi; }
            set { __nombreRemi = value; }
        }
        public string EmailRemi
        {
            get { return _emailRemi;
            }
            set { _emailRemi = value; }
        }

        public string NombreDest
        {
            get { return _nombreDest; }
            set { _nombreDest = value; }
        }
        public string EmailDest
        {
            get { return _emailDest; }
            set { _emailDest = value; }
        }
        public string HtmlContent
        {
            get { return _htmlContent; }
            set { _htmlContent = value; }
        }
        public string TextContent
        {
            get { return _textContent; }
            set { _textContent = value; }
        }
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        public string ReplyToName
        {
            get { return _replyToName; }
            set { _replyToName = value; }
        }
        public string ReplyToEmail
        {
            get { return _replyToEmail; }
            set { _replyToEmail = value; }
        }
        public string AttachmentUrl
        {
            get { return _attachmentUrl; }
            set { _attachmentUrl = value; }
        }
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        public string AttachmentName
        {
            get { return _attachmentName; }
            set { _attachmentName = value; }
        }
        public string TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        public int Activo
        {
            get { return _activo; }
            set { _activo = value; }
        }
        public DataTable Params
        {
            get { return _params; }
            set { _params = value; }
        }
        /// <summary>
        /// Returns true only when a PriPlantillaEmailTransac row has exactly this Subject. The
        /// first such row's plantilla column, when not NULL, replaces TemplateId; otherwise
        /// TemplateId keeps its previous value.
        /// </summary>
        public bool LeerPlantilla()
        {
            bool result;
            string table;
            SqlDataReader dr;

            SqlConnection cn = new SqlConnection(StrConnection);
            cn.Open();
            table =" SELECT * FROM PriPlantillaEmailTransac ";
            table = table + "WHERE subject = @subject";
            // An empty or null Subject skips the query and returns false without touching
            // _isondatabase.
            if (!string.IsNullOrEmpty(_subject))
            {
                SqlCommand cmd =
                    new SqlCommand(table,
                    cn);
                cmd.Parameters.AddWithValue("@subject", _subject);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!(dr["plantilla"] == DBNull.Value))
                        _templateId = Convert.ToString(dr["plantilla"]);

                    _isondatabase = true;

                    result = true;
                }
                else
                {
                    _isondatabase = false;
                    result = false;
                }
                cn.Close();
                dr.Close();
                cmd.Dispose();
            } else
            {
                result = false;
                cn.Close();
            }

            return result;
        }
        /// <summary>
        /// Loads every PriParametrosEmailTrans row whose plantilla equals TemplateId into Params
        /// and returns true when at least one row came back. Params is replaced even when the
        /// result is empty, so it never keeps rows from an earlier template.
        /// </summary>
        public bool LeerParametros()
        {
            string table;
            DataSet Data = new DataSet();
            SqlConnection cn = new SqlConnection(MdlVariables.StrCon);
            cn.Open();
            table = "SELECT * FROM PriParametrosEmailTrans ";
            table = table + "WHERE plantilla = @plantilla";
            DataSet ds = new DataSet();
            SqlDataAdapter daR =
                new SqlDataAdapter(table,
                cn);
            // A null TemplateId is sent as DBNull; under SQL Server's default null handling,
            // plantilla = NULL matches no row, giving an empty table and false.
            daR.SelectCommand.Parameters.AddWithValue("@plantilla", (object)_templateId ?? DBNull.Value);
            daR.Fill(Data);
            _params = Data.Tables[0];

            cn.Close();

            if (_params.Rows.Count > 0) return true;
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns keySendinBlue from the first row the unfiltered query yields. Returns "" when
        /// there is no row, the value is NULL, or any exception is thrown.
        /// </summary>
        public string LeerKey()
        {
            string key = "";
            try
            {
                string table;
                SqlDataReader dr;

                SqlConnection cn = new SqlConnection(StrConnection);
                cn.Open();
                table = "SELECT keySendinBlue FROM PriParametrosEmailTrans";
                using (SqlCommand cmd =
                    new SqlCommand(table,
                    cn))
                {
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                        if (!(dr["keySendinBlue"] == DBNull.Value))
                            key = Convert.ToString(dr["keySendinBlue"]);
                    cn.Close();
                }
            }
            catch (Exception ex)
            {
                
            }

            return key;
        }
        /// <summary>
        /// Returns urlWebApi for the ProUrlEmail row matching both numbers, or "" when none matches
        /// or the column is NULL. For example, tipoDoc 3 and numDoc 120 build the filter "WHERE
        /// tipoDoc = 3 AND numDoc = 120".
        /// </summary>
        public string LeerUrlDoc(int tipoDoc, int numDoc)
        {
            string table;
            SqlConnection cn = new SqlConnection(MdlVariables.StrCon);
            cn.Open();
            table = "SELECT urlWebApi FROM ProUrlEmail WHERE tipoDoc = " + Convert.ToString(tipoDoc);
            table = table + " AND numDoc = " + Convert.ToString(numDoc);

            string resul;
            SqlCommand sqlc =
                new SqlCommand(table,
                cn);
            // ExecuteScalar gives the first column of the first row: null when there are no rows,
            // and DBNull when the column is NULL. Both become "".
            object valor = sqlc.ExecuteScalar();
            resul = (valor == null || valor == DBNull.Value) ? null : valor.ToString();
            cn.Close();
            if (resul!=null)return resul;
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Writes resultado into resultadoEmail of every matching ProUrlEmail row, storing a null
        /// resultado as NULL. Returns true whenever the command runs, even if no row matched, and
        /// false when it throws.
        /// </summary>
        public bool UpdateResultadoEmail(string resultado, int tipoDoc, int numDoc)
        {
            bool result;
            string table;

            SqlConnection cn = new SqlConnection(MdlVariables.StrCon);
            // Open runs before the try, so a connection failure propagates to the caller instead
            // of returning false.
            cn.Open();
            table = string.Format("UPDATE ProUrlEmail SET resultadoEmail = @resultado WHERE tipoDoc = {0} AND numDoc = {1}", tipoDoc, numDoc);

            try
            {

                SqlCommand cmd =
                    new SqlCommand(table,cn);
                cmd.Parameters.AddWithValue("@resultado", (object)resultado ?? DBNull.Value);
                cmd.ExecuteNonQuery();
                cn.Close();
                cmd.Dispose();
                result = true;
            }
            catch (Exception ex)
            {

                cn.Close();
                result = false;
            }
            return result;
        }

    }
}
