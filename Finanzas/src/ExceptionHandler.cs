/*
 * Shows the message of an unhandled thread exception in a message box, unless the exception's
 * Source contains one particular library name.
 */
using System;
using System.Windows.Forms;

namespace Finanzas
{
    class ExceptionHandler
    {
        /// <summary>Constructor
        /// </summary>
        public ExceptionHandler()
        {
        }

        /// <summary>Manejador de errores no controlados por el método estándar de manejo de excepciones.
        /// </summary>
        public void OnThreadException(System.Object Sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Exceptions from that library are dropped with no message, log or rethrow, so the
            // application carries on as if nothing happened.
            if (!e.Exception.Source.Contains("Stimulsoft")) MessageBox.Show(e.Exception.Message.ToString());
        }
    }
}
