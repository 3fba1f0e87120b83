using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualBasic;

namespace Finanzas
{
	public class ClsGeneradorTxtPagosBancoChile
	{
		private StringBuilder escritor;

		public ClsGeneradorTxtPagosBancoChile()
		{
			escritor = new StringBuilder(220);
		}

		/// <summary>
		/// Returns the accumulated error text, which is empty when every record was written.
		/// </summary>
		public string ConstruirArchivo(ref List<ClsGeneradorTxtPagosBancoChileDatos> datos, ref string pathDestino, [Optional, DefaultParameterValue("ArchivoImportarcionBancoChile")] ref string nombreArchivo)
		{
			int cantDatos = datos.Count;
			string strErrores = "";
			int numReg = 0;
			escritor = new StringBuilder(220);
			//eliminar los archivos anteriores
			int i = 0;
			// Removes the output files numbered 0 to 20, or up to the last number this batch writes,
			// so that the appends below start from empty files.
			do
			{
				if (File.Exists(Path.Combine(pathDestino, string.Format("{0}{1}.txt", nombreArchivo, i))))
					File.Delete(Path.Combine(pathDestino, string.Format("{0}{1}.txt", nombreArchivo, i)));
				i += 1;
			} while (!(i > Math.Max(20, cantDatos / 31)));
			foreach (ClsGeneradorTxtPagosBancoChileDatos oCB in datos)
			{
				// Counted before the check so that skipped records keep their position both in the
				// error message and in the file split.
				numReg += 1;
				if (!oCB.DatosOk)
				{
					strErrores += string.Format("{0}- Error al construir la linea {1}.", "\r\n", numReg);
					continue;
				}

				escritor.Clear();
				escritor.Append(oCB.TipoOperacion);
				escritor.Append(oCB.RutCliente);
				escritor.Append(oCB.CuentaCargo);
				escritor.Append(oCB.RutBeneficiario);
				escritor.Append(oCB.NombreBeneficiario);
				escritor.Append(oCB.CuentaBeneficiario);
				escritor.Append(oCB.RutBancoBeneficiario);
				escritor.Append(oCB.MontoTransferencia);
				escritor.Append(oCB.AbonoInmediato);
				escritor.Append(oCB.MotivoTransferencia);
				escritor.Append(oCB.NotificacionViaEmail);
				escritor.Append(oCB.AsuntoEmail);
				escritor.Append(oCB.DireccionEmail);
				// TEC records end without the account type field.
				if (oCB.TipoOperacion.Equals("TEC"))
					escritor.Append("");
				else
				{
					escritor.Append(oCB.TipoCuenta);
				}

				// si no es el ultimo escribe un retorno de carro y escribe
				if (numReg != cantDatos)
					escritor.AppendLine();
				//establecer en que archivo escribir
				int cantArchivos = (int)(numReg / 31d);

				File.AppendAllText(Path.Combine(pathDestino, string.Format("{0}{1}.txt", nombreArchivo, cantArchivos)), escritor.ToString());
			}

			return strErrores;
		}
	}
}
