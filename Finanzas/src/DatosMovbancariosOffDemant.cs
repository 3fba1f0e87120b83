/*
 * Holds one bank movement record as eleven settable properties, ten strings and one decimal
 * amount, with no logic of its own. Each property reads and writes its own private backing field
 * directly, so no value is checked, trimmed or converted. Dates such as BookingDateTime and
 * FechaTransaccion stay as raw text, and any parsing or validation falls to the code that fills or
 * reads the object. No order of assignment is required, and instances share no state.
 */
using System;

namespace Finanzas
{
    public class DatosMovbancariosOffDemant
    {
        /// <summary>
        /// Leaves every string property null and Amount at zero until a caller sets them, so
        /// readers must cope with unset values.
        /// </summary>
        public DatosMovbancariosOffDemant()
        {
        }

        /// <summary>
        /// Each backing field is hidden from the debugger, so a watch window lists only the public
        /// properties rather than every value twice.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _BookingDateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Cuenta;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Transaccion;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CreditDebitIndicator;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TransactionInformation;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _RutOrigen;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Decimal _Amount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _NumeroDocumento;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FechaTransaccion;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CreditorId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TransactionReference;

        /// <summary>
        /// Both date properties are plain strings, so an empty or malformed date is stored as
        /// given, and comparing two of them orders them as text, not as points in time.
        /// </summary>
        public string BookingDateTime
        {
            get
            {
                return _BookingDateTime;
            }
            set
            {
                _BookingDateTime = value;
            }
        }

        public string Cuenta
        {
            get
            {
                return _Cuenta;
            }
            set
            {
                _Cuenta = value;
            }
        }

        public string Transaccion
        {
            get
            {
                return _Transaccion;
            }
            set
            {
                _Transaccion = value;
            }
        }

        /// <summary>
        /// Accepts any text, since nothing limits it to a fixed set of values.
        /// </summary>
        public string CreditDebitIndicator
        {
            get
            {
                return _CreditDebitIndicator;
            }
            set
            {
                _CreditDebitIndicator = value;
            }
        }

        public string TransactionInformation
        {
            get
            {
                return _TransactionInformation;
            }
            set
            {
                _TransactionInformation = value;
            }
        }

        public string RutOrigen
        {
            get
            {
                return _RutOrigen;
            }
            set
            {
                _RutOrigen = value;
            }
        }

        /// <summary>
        /// Decimal keeps the amount exact in base ten, so 0.1 plus 0.2 sums to exactly 0.3. The
        /// setter accepts any value, negative included, and does not check it against
        /// CreditDebitIndicator.
        /// </summary>
        public Decimal Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }

        public string NumeroDocumento
        {
            get
            {
                return _NumeroDocumento;
            }
            set
            {
                _NumeroDocumento = value;
            }
        }

        public string FechaTransaccion
        {
            get
            {
                return _FechaTransaccion;
            }
            set
            {
                _FechaTransaccion = value;
            }
        }

        public string CreditorId
        {
            get
            {
                return _CreditorId;
            }
            set
            {
                _CreditorId = value;
            }
        }

        public string TransactionReference
        {
            get
            {
                return _TransactionReference;
            }
            set
            {
                _TransactionReference = value;
            }
        }
    }
}
