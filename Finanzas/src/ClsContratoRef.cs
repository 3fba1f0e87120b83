/*
 * Stores one line that links a contract number to an IdBien value with its rent amount, currency,
 * parity and total. It writes through a BD helper built from the constructor's connection string.
 * GrabarContratoRef sends the line to a stored procedure, EliminarContratoRef removes every line
 * of NumContrato, and ActualizarEstadoPropiedad changes the estado column of the acfbienes row
 * whose id is IdBien.
 */
using Prixus.Framework.Componentes;
using System;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using System.Data.SqlClient;
using CifraSol;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Printing;



namespace Finanzas
{
    public class ClsContratoRef
    {
        private int _idLinea;
        private int _numContrato;
        private int _idBien;
        private string _valorArriendo;
        private int _monedaArriendo;
        private string _paridad;
        private string _montoTotal;

        private BD _bd;
        private bool _isondatabase;

        public ClsContratoRef(string strCon) 
        { _bd = new BD(strCon); }

        /// <summary>
        /// Same quoting as ClsContrato's Numero: single quotes are doubled and the result is
        /// wrapped in quotes. For example, "1.5" becomes '1.5' and null becomes ''.
        /// </summary>
        private static string Numero(string valor)
        {
            return "'" + (valor == null ? null : valor.Replace("'", "''")) + "'";
        }

        public int IdLinea
        {
            set { _idLinea = value; }
            get { return _idLinea; }
        }
        public int NumContrato
        {
            set { _numContrato = value; }
            get { return _numContrato; }
        }
        public int IdBien
        {
            set { _idBien = value; }
            get { return _idBien; }
        }
        public string ValorArriendo
        {
            set { _valorArriendo = value; }
            get { return _valorArriendo; }
        }
        public int MonedaArriendo
        {
            set { _monedaArriendo = value; }
            get { return _monedaArriendo; }
        }
        public string Paridad
        {
            set { _paridad = value; }
            get { return _paridad; }
        }
        public string MontoTotal
        {
            set { _montoTotal = value; }
            get { return _montoTotal; }
        }
        /// <summary>
        /// Función para grabar un contrato consulte si el contrato_ref seleccionado existe , sino manda a crearlo
        /// </summary>
        /// <returns></returns>
        public object GrabarContratoRef(int nuevo)
        {
            object resultado = true;


            string sql = "sp_arrContratoRef_ins_upd " + Convert.ToString(nuevo);
            sql = sql + ",   " + _numContrato;
            sql = sql + ",   " + _idLinea;
            sql = sql + ",   " + _idBien;
            sql = sql + ",   " + Numero(_valorArriendo);
            sql = sql + ",   " + _monedaArriendo;
            sql = sql + ",   " + Numero(_paridad);
            sql = sql + ",   " + Numero(_montoTotal);
            resultado = _bd.EjecutarSQL(sql);

            return resultado;
        }
        /// <summary>
        /// Función que actualiza el estado de la propiedad , si se elimina un contrato ej
        /// </summary>
        /// <returns></returns>
        public object ActualizarEstadoPropiedad(int estado)
        {

            string sql = " update acfbienes set estado=" + estado + " where id=" + _idBien;

            return _bd.EjecutarSQL(sql);
        }
        /// <summary>
        /// Función que Elimina contrato ref
        /// </summary>
        /// <returns></returns>
        public object EliminarContratoRef()
        {
            object resultado = true;

            string sql = "DELETE FROM arrContratosRef WHERE numeroContrato = " + _numContrato;

            resultado = _bd.EjecutarSQL(sql);
            return resultado;
        }
    }
}
