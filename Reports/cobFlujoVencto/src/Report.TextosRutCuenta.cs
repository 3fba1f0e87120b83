using System;
using System.Drawing;
using System.Drawing.Printing;
using Stimulsoft.Base;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Base.Json;
using Stimulsoft.Report;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Events;
using Stimulsoft.Report.Options;
using Stimulsoft.Report.Print;
using Stimulsoft.Report.Components;

namespace Reports
{
    public partial class Report : StiReport
    {

        public string Text67_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text67.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text67_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text102__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }

        public string Text102_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text102.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text102_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text103__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }

        public string Text103_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text103.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text103_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text104__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }

        public string Text104_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text104.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text104_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text109__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }

        public string Text109_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text109.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text109_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text110__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }

        public string Text110_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text110.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text110_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text111__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }

        public string Text111_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text111.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text111_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text112__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }

        public string Text112_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text112.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text112_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text94__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text94.TextFormat.Format(CheckExcelValue(sender, Format("{0:N0}", sp_conAnalisisCtaCte.rut)+"-"+sp_conAnalisisCtaCte.dv));
        }
        public void Text129__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, sp_conAnalisisCtaCte.nomcte, true);
        }
        public void Text137__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }

        public string Text137_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text137.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text137_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text113__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text113.TextFormat.Format(CheckExcelValue(sender, "Total Cobrador"));
        }
        public void Text114__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }

        public string Text114_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text114.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text114_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text115__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }

        public string Text115_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text115.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text115_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text116__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }

        public string Text116_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text116.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text116_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text117__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }

        public string Text117_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text117.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text117_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text118__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }

        public string Text118_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text118.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text118_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text119__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }

        public string Text119_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text119.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text119_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text120__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }

        public string Text120_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text120.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text120_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text138__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand3,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }

        public string Text138_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text138.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text138_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text121__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text121.TextFormat.Format(CheckExcelValue(sender, "Total Informe"));
        }
        public void Text122__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }

        public string Text122_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text122.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text122_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text123__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }

        public string Text123_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text123.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text123_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text124__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }

        public string Text124_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text124.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text124_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text125__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.tramo3)}";
            e.StoreToPrinted = true;
        }

        public string Text125_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text125.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text125_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text126__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.tramo4)}";
            e.StoreToPrinted = true;
        }

        public string Text126_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text126.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text126_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text127__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.tramo5)}";
            e.StoreToPrinted = true;
        }

        public string Text127_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text127.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text127_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text128__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.tramo6)}";
            e.StoreToPrinted = true;
        }

        public string Text128_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text128.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text128_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text142__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{SumRunning(DataBand1,sp_conAnalisisCtaCte.vencido)}";
            e.StoreToPrinted = true;
        }

        public string Text142_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text142.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text142_Sum)).GetValue(), typeof(decimal), true)));
        }
        private void Por_Cuenta_Conditions(object sender, EventArgs e)
        {
            if ((Condicion != 3))
            {
                ((IStiBrush)(sender)).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush(System.Drawing.Color.Transparent);
                ((IStiBorder)(sender)).Border = (Stimulsoft.Base.Drawing.StiBorder)((IStiBorder)(sender)).Border.Clone();
                ((IStiBorder)(sender)).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)(sender)).Enabled = false;
            }
        }
        public void Text39__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Flujo de Vencimientos de Documentos\r\n";
        }
        public void Text40__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, sp_Registro_Sel.nombre_fantasia,  true);
        }
        public void Text130__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text130.TextFormat.Format(CheckExcelValue(sender, Today));
        }
        public void Text193__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Por Cuenta Contable";
        }
        public void Text10__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Fecha Control:";
        }
        public void Text132__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text132.TextFormat.Format(CheckExcelValue(sender, FECINI));
        }
        public void Text134__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Rut :";
        }
        public void Text135__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text135.TextFormat.Format(CheckExcelValue(sender, RUTINI + " al " + RUTFIN));
        }
        public void Text8__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text8.TextFormat.Format(CheckExcelValue(sender, "T.Flujo: " + StiFunctionsProgrammingShortcut.Switch((VENCIMIENTO == 1), "VENCIDOS", (VENCIMIENTO == 2), "POR VENCER", (VENCIMIENTO == 0), "TODOS")));
        }
        public void Text139__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#Pág: {PageNumber} de {TotalPageCount}";
            e.StoreToPrinted = true;
        }

        public string Text139_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return "Pág: " + ToString(sender, PageNumber, true) + " de " + ToString(sender, TotalPageCount, true);
        }
        public void Text141__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Fecha Emisión: " + ToString(sender, Time, true);
        }
        public void GroupHeaderBand5__GetValue(object sender, StiValueEventArgs e)
        {
            e.Value = sp_conAnalisisCtaCte.codcob;
        }
        public void Text62__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text62.TextFormat.Format(CheckExcelValue(sender, "Cobrador:" + sp_conAnalisisCtaCte.codcob + "-" + sp_conAnalisisCtaCte.cobrador));
        }
        public void GroupHeaderBand6__GetValue(object sender, StiValueEventArgs e)
        {
            e.Value = sp_conAnalisisCtaCte.rut;
        }
        private void GroupHeaderBand6_Conditions(object sender, EventArgs e)
        {
            if ((Condicion == 3))
            {
                ((IStiBrush)(sender)).Brush = new Stimulsoft.Base.Drawing.StiSolidBrush( System.Drawing.Color.Transparent);
                ((IStiBorder)(sender)).Border = (Stimulsoft.Base.Drawing.StiBorder)((IStiBorder)(sender)).Border.Clone();
                ((IStiBorder)(sender)).Border.Side = Stimulsoft.Base.Drawing.StiBorderSides.None;
                ((Stimulsoft.Report.Components.StiComponent)(sender)).Enabled = false;
            }
        }
        public void Text143__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Rut:";
        }
        public void Text144__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text144.TextFormat.Format(CheckExcelValue(sender, Format("{0:N0}", sp_conAnalisisCtaCte.rut)+"-"+sp_conAnalisisCtaCte.dv));
        }
        public void Text145__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, sp_conAnalisisCtaCte.nomcte, true);
        }
        public void Text146__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Cuenta Contable";
        }
        public void Text148__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Sobre " + ToString(sender,T1+T2+T3+T4+T5, true) + "\r\n";
        }
        public void Text149__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Monto";
        }
        public void Text150__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "0 a " + ToString(sender, T1, true) + "\r\n";
        }
        public void Text151__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, T1+1, true) + " a " + ToString(sender, T1+T2, true) + "\r\n";
        }
        public void Text152__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, T1+T2+1, true) + " a " + ToString(sender, T1+T2+T3, true) + "\r\n";
        }
        public void Text153__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, T1+T2+T3+1, true) + " a " + ToString(sender, T1+T2+T3+T4, true) + "\r\n";
        }
        public void Text154__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, T1+T2+T3+T4+1, true) + " a " + ToString(sender, T1+T2+T3+T4+T5, true) + "\r\n";
        }
        public void Text194__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "Vencido\r\n";
        }
        public void Text155__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text155.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.fechaven));
        }
        public void Text156__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, sp_conAnalisisCtaCte.numero, true);
        }
        public void Text157__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender, sp_conAnalisisCtaCte.tipo, true);
        }
        public void Text157__GetToolTip(object sender, StiValueEventArgs e)
        {
            e.Value = ToString(sender,sp_conAnalisisCtaCte.nomdoc, false);
        }
        public void Text158__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = ToString(sender,sp_conAnalisisCtaCte.glosa_linea,true);
        }
        public void Text159__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text159.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.tramo6));
        }
        public void Text160__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand4,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }

        public string Text160_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text160.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text160_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text161__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text161.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.tramo1));
        }
        public void Text162__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text162.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.tramo2));
        }
        public void Text163__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text163.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.tramo3));
        }
        public void Text164__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text164.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.tramo4));
        }
        public void Text165__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text165.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.tramo5));
        }
        public void Text195__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value =  Text195.TextFormat.Format(CheckExcelValue(sender, sp_conAnalisisCtaCte.vencido));
        }
        public void Text166__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.saldo)}";
            e.StoreToPrinted = true;
        }

        public string Text166_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text166.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text166_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text167__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.tramo1)}";
            e.StoreToPrinted = true;
        }

        public string Text167_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text167.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text167_Sum)).GetValue(), typeof(decimal), true)));
        }
        public void Text168__GetValue(object sender, StiGetValueEventArgs e)
        {
            e.Value = "#%#{Sum(GroupHeaderBand6,sp_conAnalisisCtaCte.tramo2)}";
            e.StoreToPrinted = true;
        }

        public string Text168_GetValue_End(Stimulsoft.Report.Components.StiComponent sender)
        {
            return  Text168.TextFormat.Format(CheckExcelValue(sender, ChangeType(((StiAggregateFunctionService)(Text168_Sum)).GetValue(), typeof(decimal), true)));
        }
    }
}
