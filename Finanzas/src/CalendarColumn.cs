using System;
using System.Windows.Forms;

namespace Finanzas
{
    /// <summary>
    /// Date column for DataGridView: a text cell holding a short-date string, edited with a DateTimePicker.
    /// </summary>
    public class CalendarColumn : DataGridViewTextBoxColumn
    {
        public CalendarColumn()
        {
            CellTemplate = new CalendarCell();
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text-box cell puts its own TextBox in as the editing control, so its base is skipped there.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var ctl = DataGridView.EditingControl as CalendarEditingControl;
            if (ctl == null) return;
            object valor = GetValue(rowIndex);
            DateTime fecha;
            if (valor is DateTime)
                fecha = (DateTime)valor;
            else if (valor == null || valor is DBNull || !DateTime.TryParse(valor.ToString(), out fecha))
                fecha = DateTime.Today;
            ctl.Value = fecha.Date;
        }
    }

    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool cambiado;

        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool RepositionEditingControlOnValueChange { get { return false; } }
        public Cursor EditingPanelCursor { get { return Cursor; } }

        public bool EditingControlValueChanged
        {
            get { return cambiado; }
            set { cambiado = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            set
            {
                DateTime fecha;
                if (value is string && DateTime.TryParse((string)value, out fecha)) Value = fecha;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right:
                case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            cambiado = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
