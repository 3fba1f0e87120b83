/*
 * Holds one payment record as fixed-width text fields and checks that every field has its exact
 * width. Most setters normalize input as it arrives: identifiers and amounts are trimmed and
 * zero-filled on the left, while free text is trimmed and space-padded on the right. Depending on
 * the field, over-long input is either cut down or rejected with an exception. TipoOperacion,
 * AbonoInmediato and NotificacionViaEmail are stored exactly as given, so their width depends on
 * the caller. After filling every property, read DatosOk to run the full width check.
 */
using System;
using System.Windows.Forms;

namespace Finanzas
{
    public class ClsGeneradorTxtPagosBancoChileDatos
    {
        /// <summary>
        /// IMPORTANTE: Los datos ingresados al momento de crear un objeto
        /// deben estar sin puntos, guiones ni espacios en blanco. Las propiedades
        /// que postean esta información se encargan de trabajar los datos de entregados
        /// para que queden con el largo correcto. En caso de datos posteados con largo
        /// errados la propidad levanta una exceptión.
        /// </summary>
        public ClsGeneradorTxtPagosBancoChileDatos()
        {
            // Every field starts as an empty string, so getters never return null and DatosOk
            // stays false until each property holds a value of the right width.
            _TipoOperacion = "";
            _RutCliente = "";
            _CuentaCargo = "";
            _RutBeneficiario = "";
            _NombreBeneficiario = "";
            _CuentaBeneficiario = "";
            _RutBancoBeneficiario = "";
            _MontoTransferencia = "";
            _AbonoInmediato = "";
            _MotivoTransferencia = "";
            _NotificacionViaEmail = "";
            _AsuntoEmail = "";
            _DireccionEmail = "";
            _TipoCuenta = "";
        }//ClsGeneradorTxtPagosBancoChileDatos

        /// <summary>
        /// Not cached: each read reruns the check, so it reflects any assignment made later.
        /// </summary>
        public Boolean DatosOk
        {
            get
            {
                return ValidarDatos();
            }
        }//DatosOk

        /// <summary>
        /// Se valida que cada propiedad tenga el largo requerido.
        /// </summary>
        private Boolean ValidarDatos()
        {
            // All fourteen checks run without stopping at the first failure, and the result is
            // true only if each field has exactly its width, e.g. RutCliente 10,
            // NombreBeneficiario 30, DireccionEmail 50.
            Boolean blnOk = true;
            if (TipoOperacion.Length != 3) blnOk = false;
            if (RutCliente.Length != 10) blnOk = false;
            if (CuentaCargo.Length != 12) blnOk = false;
            if (RutBeneficiario.Length != 10) blnOk = false;
            if (NombreBeneficiario.Length != 30) blnOk = false;
            if (CuentaBeneficiario.Length != 18) blnOk = false;
            if (RutBancoBeneficiario.Length != 10) blnOk = false;
            if (MontoTransferencia.Length != 11) blnOk = false;
            if (AbonoInmediato.Length != 1) blnOk = false;
            if (MotivoTransferencia.Length != 30) blnOk = false;
            if (NotificacionViaEmail.Length != 1) blnOk = false;
            if (AsuntoEmail.Length != 30) blnOk = false;
            if (DireccionEmail.Length != 50) blnOk = false;
            if (TipoCuenta.Length != 3) blnOk = false;
            return blnOk;
        }//ValidarDatos

        private String _TipoOperacion;
        public String TipoOperacion
        {
            get
            {
                return _TipoOperacion;
            }
            set
            {
                // Stored untouched, with no trim or padding, so ValidarDatos fails unless the
                // caller passes exactly three characters.
                _TipoOperacion = value;
            }

        }//TipoOperacion

        private String _RutCliente;
        public String RutCliente
        {
            get
            {
                return _RutCliente;
            }
            set
            {
                // Length is tested before Trim, so a value over 10 characters is rejected even if
                // it is mostly spaces, and a null value throws when Length is read. Example:
                // "123456789" becomes "0123456789".
                if (value.Length > 10) throw new System.Exception("Error con el rut cliente. Debe ser menor o igual a 10 digitos.");
                _RutCliente = value.Trim().PadLeft(10, '0');
            }
        }//RutCliente

        private String _CuentaCargo;
        public String CuentaCargo
        {
            get
            {
                return _CuentaCargo;
            }
            set
            {
                // Unlike the RUT fields, an over-long account is cut to its first 12 characters
                // rather than rejected, and shorter input is zero-filled on the left, so the
                // stored value is always 12 characters.
                if (value.Length > 12) value = value.Substring(0, 12);
                _CuentaCargo = value.Trim().PadLeft(12, '0');
            }
        }//CuentaCargo

        private String _RutBeneficiario;
        public String RutBeneficiario
        {
            get
            {
                return _RutBeneficiario;
            }
            set
            {
                // Same rule as RutCliente: reject more than 10 characters, then trim and zero-fill
                // to exactly 10.
                if (value.Length > 10) throw new System.Exception("Error con el rut del beneficiario. Debe ser máximo de 10 digitos.");
                _RutBeneficiario = value.Trim().PadLeft(10, '0');
            }
        }//RutBeneficiario

        private String _NombreBeneficiario;
        public String NombreBeneficiario
        {
            get
            {
                return _NombreBeneficiario;
            }
            set
            {
                // Long text is truncated, not rejected, then trimmed and space-padded on the
                // right, e.g. "Ana" becomes "Ana" followed by 27 spaces.
                if (value.Length > 30) value = value.Substring(0, 30);
                _NombreBeneficiario = value.Trim().PadRight(30, ' ');
            }
        }//NombreBeneficiario

        private String _CuentaBeneficiario;
        public String CuentaBeneficiario
        {
            get
            {
                return _CuentaBeneficiario;
            }
            set
            {
                // Rejected above 18 characters, then padded with trailing spaces rather than
                // leading zeros, so "12345" is stored as "12345" plus 13 spaces.
                if (value.Length > 18) throw new System.Exception("Error con la cuenta del beneficiario. Debe ser máximo de 18 digitos.");
                _CuentaBeneficiario = value.Trim().PadRight(18, ' ');
            }
        }//CuentaBeneficiario

        private String _RutBancoBeneficiario;
        public String RutBancoBeneficiario
        {
            get
            {
                return _RutBancoBeneficiario;
            }
            set
            {
                // Rejected above 10 characters, then zero-filled on the left to 10, like the other
                // RUT fields.
                if (value.Length > 10) throw new System.Exception("Error en rut del beneficiario. Debe ser máximo 10 digitos.");
                _RutBancoBeneficiario = value.Trim().PadLeft(10, '0');
            }
        }//RutBancoBeneficiario

        private String _MontoTransferencia;
        public String MontoTransferencia
        {
            get
            {
                return _MontoTransferencia;
            }
            set
            {
                // The amount is handled purely as text: "15000" becomes "00000015000", and input
                // longer than 11 characters throws instead of being cut.
                if (value.Length > 11) throw new System.Exception("Error en el monto de la transferencia. Debe ser máximo 11 digitos.");
                _MontoTransferencia = value.Trim().PadLeft(11, '0');
            }
        }//MontoTransferencia

        private String _AbonoInmediato;
        public String AbonoInmediato
        {
            get
            {
                return _AbonoInmediato;
            }
            set
            {
                // Stored as given; ValidarDatos expects exactly one character.
                _AbonoInmediato = value;
            }
        }//AbonoInmediato

        private String _MotivoTransferencia;
        public String MotivoTransferencia
        {
            get
            {
                return _MotivoTransferencia;
            }
            set
            {
                // Input over 30 characters is cut to 30, then trimmed and right-padded with spaces
                // to exactly 30.
                if (value.Length > 30) value = value.Substring(0, 30);
                _MotivoTransferencia = value.Trim().PadRight(30, ' ');
            }
        }//MotivoTransferencia

        private String _NotificacionViaEmail;
        public String NotificacionViaEmail
        {
            get
            {
                return _NotificacionViaEmail;
            }
            set
            {
                // Stored as given, with no padding; ValidarDatos expects exactly one character.
                _NotificacionViaEmail = value;
            }
        }//NotificacionViaEmail

        private String _AsuntoEmail;
        public String AsuntoEmail
        {
            get
            {
                return _AsuntoEmail;
            }
            set
            {
                // Same truncate, trim and right-pad rule as MotivoTransferencia, giving exactly 30
                // characters.
                if (value.Length > 30) value = value.Substring(0, 30);
                _AsuntoEmail = value.Trim().PadRight(30, ' ');
            }
        }//AsuntoEmail

        private String _DireccionEmail;
        public String DireccionEmail
        {
            get
            {
                return _DireccionEmail;
            }
            set
            {
                // Unlike the other text fields, an address over 50 characters throws rather than
                // being truncated; shorter ones are trimmed and right-padded with spaces to 50.
                if (value.Length > 50) throw new System.Exception("Error con el largo del email. Este debe ser de máximo 50 caracteres.");
                _DireccionEmail = value.Trim().PadRight(50, ' ');
            }
        }//DireccionEmail

        private String _TipoCuenta;
        public String TipoCuenta
        {
            get
            {
                return _TipoCuenta;
            }
            set
            {
                // Exactly three characters are required before trimming, and the trim-then-pad
                // step keeps the width at three, so " AB" is stored as "AB ".
                if (value.Length != 3) throw new System.Exception("Error en el largo del del tipo de Cuenta, Este debe ser de 3 caracteres.");
                _TipoCuenta = value.Trim().PadRight(3, ' ');
            }
        }//TipoCuenta
    }
}
