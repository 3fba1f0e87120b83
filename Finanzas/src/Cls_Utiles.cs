/*
 * Shared helpers for the Windows Forms screens, with no state kept between calls. Key filters
 * return true for a character to reject: digits, letters, RUT characters or decimals. RUT check
 * digits are validated and calculated with one modulus 11 routine, which appears twice and must
 * stay identical. Strings are encrypted and decrypted with TripleDES under a key taken from sKey,
 * so GenerateHashMD5 and DecryptTripleDES undo each other only while sKey stays the same. Dates
 * are formatted, month names looked up, and combo boxes filled with months or years; the combo
 * fillers swallow any exception.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Data.SqlClient;

namespace Finanzas
{
    public class Cls_Utiles
    {
        private SymmetricAlgorithm alg;
        /// <summary>
        /// Its MD5 digest becomes the TripleDES key in both cipher methods, so changing it leaves
        /// every string encrypted before unreadable by DecryptTripleDES.
        /// </summary>
        private const string sKey = "<ENCRYPTION_KEY>";

        /*Función que permite mostrar un ventana donde busca la ubicación de los archivos jpg y bmp.*/
        public string BuscaImagenes()
        {
            string functionReturnValue = null;
            OpenFileDialog objDialog = new OpenFileDialog();
            // Callers get an empty string, not null, when the dialog is cancelled or no file is
            // chosen.
            functionReturnValue = "";
            //Directorio actual
            objDialog.InitialDirectory = "c:\\";
            //Filtra por tipo o extención de archivos
            objDialog.Filter = "Archivos JPG (*.JPG)|*.JPG|Archivos BMP (*.BMP)|*.BMP";
            //Extención seleccionada por defecto
            objDialog.FilterIndex = 1;
            //Restaura el directorio actual
            //antes de cerrar el dialogo
            objDialog.RestoreDirectory = true;
            
            if (objDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    string strFile = null;
                    //Da los valores del archivo (nombre, extención, full path, etc.)
                    strFile = objDialog.FileName;
                    if (strFile != null)
                        functionReturnValue = strFile;
                }
                catch (Exception ex)
                {
                    //* SOLO EN CASO DE ERROR **
                    MessageBox.Show("No es Posible Leer Archivo desde el disco. Error Original : " + ex.Message);
                }
            }
            return functionReturnValue;
        }

        /*Función que permite validar que en el textbox solo se ingrese
          el rut(solo numero).*/
        public bool ValoresRut(char valor)
        {
            // True means reject: anything outside the digits, k and K, except backspace (8) and
            // Enter (13), which always pass. InStr is 1-based and gives 0 when not found, so '5'
            // returns false and 'x' returns true.
            if (Microsoft.VisualBasic.Strings.InStr("0123456789kK", Conversions.ToString(valor), CompareMethod.Binary) == 0 && valor != 8 && valor != 13)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /*Función que permite validar si el rut es valido.*/
        public bool ValidarRut(string Rut, string Dv)
        {
            int i;
            
            Rut = Rut.Trim();
            // Dots are removed so a formatted RUT such as 12.345.678 is checked as 12345678, and
            // the check digit comes separately in Dv.
            Rut = Rut.Replace(".", "");
            string Rutparam = Rut;
            string DVparam = Dv;

            if (Rut == "0" || Rut == "") return false;

            // Non-numeric text fails here, including a RUT that still carries its dash and check
            // digit.
            if (Information.IsNumeric(Rutparam))
            {
                if (Conversions.ToDouble(Rutparam) == 0.0) return false;
            }
            else
            {
                return false;
            }

            // Chequeemos el Digito Verificador
            string nm = "765432765432";
            string lar_r = Conversions.ToString(Rut.Length);
            string lar_nm = Conversions.ToString(nm.Length);
            int suma = 0;
            string dig;
            string dig2;           
            string daprob;
            int dv;

            // The loop walks the RUT from its last digit leftwards and pairs the i-th digit from
            // the right with the i-th weight from the right of nm, so the weights run 2,3,4,5,6,7
            // and then repeat. For 12345678 that is 8·2+7·3+6·4+5·5+4·6+3·7+2·2+1·3 = 138. A RUT
            // longer than 12 digits makes the weight index negative, and Substring throws.
            for (i = 1; i <= Conversions.ToInteger(lar_r); i++)
            {
                dig = Rut.Substring((int)Math.Round(Convert.ToDouble(lar_r) - i), 1);
                dig2 = nm.Substring((int)Math.Round(Convert.ToDouble(lar_nm) - i), 1);

                suma = suma + Conversions.ToInteger(dig) * Conversions.ToInteger(dig2);
            }
           
            // Continuing the example, 138 % 11 = 6, so dv = 5. dv always lies between 1 and 11: 11
            // maps to "0" and 10 maps to "K".
            dv = 11 - suma % 11;
            // Aqui compruebo que esten iguales
            switch (dv)
            {
                case 11:
                    daprob = "0";
                    break;
                case 10:
                    daprob = "K";
                    break;
                default:
                    daprob = Conversions.ToString(dv);
                    break;
            }

            // Dv is upper-cased so that a typed "k" matches "K".
            return DVparam.ToUpper() == daprob;
        }

        /*Función que permite obtener el digito aprobador rut(solo numero).*/
        public string digAprob(string Rut)
        {
            string functionReturnValue = default;
            try
            {
                int i;
                Rut = Rut.Trim();
                Rut = Rut.Replace(".", "");
                string Rutparam = Rut;
                string DVparam = functionReturnValue;

                // Empty, "0", zero-valued or non-numeric input returns null. Any exception, such
                // as a RUT longer than the 12 weights, returns "0". Otherwise the result is the
                // digit ValidarRut expects, e.g. "5" for 12345678.
                if (Rut == "0" || Rut == "") return functionReturnValue;

                if (Information.IsNumeric(Rutparam))
                {
                    if (Conversions.ToDouble(Rutparam) == 0.0) return functionReturnValue;
                }
                else
                {
                    return functionReturnValue;
                }

                // Chequeemos el Digito Verificador
                string nm = "765432765432";
                string lar_r = Conversions.ToString(Rut.Length);
                string lar_nm = Conversions.ToString(nm.Length);
                int suma = 0;
                string dig;
                string dig2;
                string daprob;
                int dv;

                // This uses the same weighting as ValidarRut, and both loops must stay identical
                // or the digit computed here will not pass ValidarRut.
                for (i = 1; i <= Conversions.ToInteger(lar_r); i++)
                {
                    dig = Rut.Substring((int)Math.Round(Convert.ToDouble(lar_r) - i), 1);
                    dig2 = nm.Substring((int)Math.Round(Convert.ToDouble(lar_nm) - i), 1);

                    suma = suma + Conversions.ToInteger(dig) * Conversions.ToInteger(dig2);
                }

                dv = 11 - suma % 11;
                // Aqui compruebo que esten iguales
                switch (dv)
                {
                    case 11:
                        daprob = "0";
                        break;
                    case 10:
                        daprob = "K";
                        break;
                    default:
                        daprob = Conversions.ToString(dv);
                        break;
                }

                functionReturnValue = daprob;
            }
            catch (Exception ex)
            {
                functionReturnValue = Conversions.ToString(0);
            }
            return functionReturnValue;
        }
        
         /*Función que permite encriptar un texto con TripleDES (clave derivada con md5).*/
        public string GenerateHashMD5(string input)
        {
            // Despite the name, this is reversible encryption rather than a hash. The 16-byte MD5
            // digest of sKey is the TripleDES key, used with ECB mode and the provider's default
            // padding. The cipher bytes of the UTF-8 input are returned as Base64.
            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider cryptoMD5 = new MD5CryptoServiceProvider();

            tripleDes.Key = cryptoMD5.ComputeHash(Encoding.ASCII.GetBytes(sKey));
            tripleDes.Mode = CipherMode.ECB;
            ICryptoTransform icrypt = tripleDes.CreateEncryptor();
            byte[] bytes = Encoding.UTF8.GetBytes(input);
            return Convert.ToBase64String(icrypt.TransformFinalBlock(bytes, 0, bytes.Length));
        }

        /*Función que permite desencriptar un texto encriptado con TripleDES.*/
        public string DecryptTripleDES(string sOut)
        {
            // Mirrors GenerateHashMD5 with the same key and mode: the input is Base64-decoded,
            // decrypted and read as UTF-8, and text that is not valid Base64 throws a
            // FormatException.
            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider cryptoMD5 = new MD5CryptoServiceProvider();

            tripleDes.Key = cryptoMD5.ComputeHash(Encoding.ASCII.GetBytes(sKey));
            tripleDes.Mode = CipherMode.ECB;
            ICryptoTransform icrypt = tripleDes.CreateDecryptor();
            byte[] bytes = Convert.FromBase64String(sOut);
            return Encoding.UTF8.GetString(icrypt.TransformFinalBlock(bytes, 0, bytes.Length));
        }

        /*Función que permite ingresar solo letras en el textbox*/
        public bool SoloLetras(char valor)
        {
            // The key is lower-cased first, so upper-case letters and Ñ pass as well, while digits
            // and accented vowels are rejected. As with the other filters, true means reject, and
            // backspace and Enter always pass.
            if (Microsoft.VisualBasic.Strings.InStr("qwertyuiopasdfghjklñzxcvbnm ", valor.ToString().ToLower(), CompareMethod.Binary) == 0 && valor != 8 && valor != 13)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /*Función que permite ingresar solo números en el textbox*/
        public bool SoloNumeros(char valor)
        {
            // Returns true for anything other than 0–9, backspace (8) or Enter (13).
            if (Microsoft.VisualBasic.Strings.InStr("0123456789", Conversions.ToString(valor), CompareMethod.Binary) == 0 && valor != 8 && valor != 13)
            {
                return true;
            }

            else
            {
                return false;
            }

        }

        /*Función que permite validar los decimales indicados*/
        public void Validar_Decimales(ref TextBox tbx_Texto, int intCantDecimal)
        {
            //CANTIDAD DE DECIMALES EN LA CAJA DE TEXTO
            if (Conversions.ToBoolean(Operators.CompareString(tbx_Texto.Text, "", false)))
            {
                // Runs only when the box is not empty, since CompareString returns nonzero for
                // different strings. When the digits after the last '.' exceed intCantDecimal, one
                // final character is dropped per call: with a limit of 2, "3.145" becomes "3.14".
                // Text without a '.' stays as typed. Assigning Text moves the caret, so the saved
                // SelectionStart is put back afterwards.
                string s = "";
                char c = '.';
                //UBICACION DEL CURSOR
                int intPosicionCursor = tbx_Texto.SelectionStart;
                //SE GENERA EL TEXTO CON LA CANTIDAD DE DECIMALES PERMITIDOS
                if ((tbx_Texto.Text.LastIndexOf(c) != -1))
                {
                    s = tbx_Texto.Text.Substring(tbx_Texto.Text.LastIndexOf(c) + 1, (tbx_Texto.Text.Length - 1) - tbx_Texto.Text.LastIndexOf(c));
                    if (s.Length > intCantDecimal)
                    {
                        s = s.Substring(0, Conversions.ToInteger(Interaction.IIf(s.Length > intCantDecimal, s.Length - 1, s.Length))).ToString();
                    }
                    s = tbx_Texto.Text.Substring(0, tbx_Texto.Text.IndexOf(c) + 1) + s;
                }
                else
                {
                    s = tbx_Texto.Text;
                }
                //SE LE AGREGA AL OBJETO TBX_TEXTO
                tbx_Texto.Text = s;
                //SE REUBICA EL CURSOR EN LA POSICION DE LECTURA
                tbx_Texto.SelectionStart = intPosicionCursor;
            }
        }

        /*Función que permite validar solo numeros con coma decimal.*/
        public bool SoloNumerosDecimales(char valor)
        {
            // A comma, not a period, is the accepted separator here, and true still means reject.
            if (Microsoft.VisualBasic.Strings.InStr("0123456789,", Conversions.ToString(valor), CompareMethod.Binary) == 0 && valor != 8 && valor != 13)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /*Función que convierte la fecha a string*/
        public string strFechaToString(System.DateTime dtefecha)
        {
            // Builds the year followed by the month and day, each padded to two digits, so month 3
            // and day 5 end in "0305"; the year itself is not padded.
            return dtefecha.Year.ToString() + dtefecha.Month.ToString().PadLeft(2, '0') + dtefecha.Day.ToString().PadLeft(2, '0');
        }

        /*Función que convierte la fecha a date*/
        public string FechaToDate(int anio, int mes, int dia)
        {
            try
            {
                // The DateTime constructor throws for out-of-range parts such as month 13 or day
                // 31 in April, and that becomes null. Valid parts come back as text formatted by
                // Conversions.ToString.
                System.DateTime fecha = new System.DateTime(anio, mes, dia);
                return Conversions.ToString(fecha);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /*Función que devuelve el nombre del mes*/
        public string NombreMes(int mes)
        {
            // Returns the Spanish name for 1–12 and an empty string for any other number.
            switch (mes)
            {
                case 1:
                    // 1 ( Enero )
                    return "Enero";

                case 2:
                    // 2 (Febrero)
                    return "Febrero";

                case 3:
                    // 3 (Marzo)
                    return "Marzo";

                case 4:
                    // 4 (Abril)
                    return "Abril";

                case 5:
                    // 5 (Mayo)
                    return "Mayo";

                case 6:
                    // 6 (Junio)
                    return "Junio";

                case 7:
                    // 7 (Julio)
                    return "Julio";

                case 8:
                    //  8 (Agosto)
                return "Agosto";

                case 9:
                    // 9 (Septiembre)
                    return "Septiembre";

                case 10:
                    // 10 (Octubre)
                    return "Octubre";

                case 11:
                    // 11 (Noviembre)
                    return "Noviembre";

                case 12:
                    // 12 (Diciembre)
                    return "Diciembre";
                default:
                    return "";
            }
        }

        /*Función que llena combo con los meses*/
        public void Combo_Con_Meses(ref ComboBox cmb, int con_todos)
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("ID", Type.GetType("System.String"));
                dt.Columns.Add("DESCRIPCION", Type.GetType("System.String"));
                if (con_todos == 1)
                    dt.Rows.Add(new object[] { "0", "Todos" });
                dt.Rows.Add(new object[] { "1", "Enero"});
                dt.Rows.Add(new object[] { "2", "Febrero" });
                dt.Rows.Add(new object[] { "3", "Marzo" });
                dt.Rows.Add(new object[] { "4", "Abril" });
                dt.Rows.Add(new object[] { "5", "Mayo" });
                dt.Rows.Add(new object[] { "6", "Junio" });
                dt.Rows.Add(new object[] { "7", "Julio" });
                dt.Rows.Add(new object[] { "8", "Agosto" });
                dt.Rows.Add(new object[] { "9", "Septiembre" });
                dt.Rows.Add(new object[] { "10", "Octubre" });
                dt.Rows.Add(new object[] { "11", "Noviembre" });
                dt.Rows.Add(new object[] { "12", "Diciembre" });

                cmb.DataSource = dt;
                if (con_todos == 1)
                {
                    cmb.SelectedIndex = 0;
                }
                else
                {
                    cmb.SelectedValue = DateAndTime.Now.Month;
                }
            }
            catch (Exception ex)
            {
                
                    
            }
        }

        /*Función que llena combo con los años*/
        public void Combo_Con_Año(ref ComboBox cmb, int con_todos, int tope_inferior)
        {
            try
            {
                int i;
                int tope_superior = DateAndTime.Now.Year;
                DataTable dt = new DataTable();
                dt.Columns.Add("ID", Type.GetType("System.String"));
                dt.Columns.Add("DESCRIPCION", Type.GetType("System.String"));
                if (con_todos == 1)
                    dt.Rows.Add(new object[] { "0", "Todos" });
                // Years run upward from the current year minus tope_inferior to the current year,
                // so a tope_inferior of 3 lists four years and a negative one lists none. The ID
                // and the label are both the year as text.
                for (i = DateAndTime.Now.Year - tope_inferior; i <= tope_superior; i++)
                    dt.Rows.Add(new object[] { i.ToString(), i.ToString() });
                cmb.DataSource = dt;
                if (con_todos == 1)
                {
                    cmb.SelectedIndex = 0;
                }
                else
                {
                    cmb.SelectedValue = DateAndTime.Now.Year;
                }
            }
            catch (Exception ex)
            {
                 
            }
        }


        /*Función que hace TAB*/
        public void tab(KeyEventArgs e)
        {
            // Suppressing the key press keeps the original key, such as Enter, from reaching the
            // control, and SendKeys then moves focus as if Tab were pressed.
            e.SuppressKeyPress = true;
            SendKeys.Send("{TAB}");
        }

    }
}
