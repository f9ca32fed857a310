using System;
using System.ComponentModel;

namespace AIDA64.Data
{
    /// <summary>
    /// One line of an info page: a field and its value, optionally in a group.
    /// The value of some lines (battery, uptime, sensors) is updated live, so it notifies its changes.
    /// </summary>
    public class SampleDataItem : INotifyPropertyChanged
    {
        private String _value;

        public SampleDataItem(String group, String field, String value, int id)
        {
            this.Group = group;
            this.Field = field;
            this._value = value;
            this.ID = id;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public String Group { get; private set; }
        public String Field { get; private set; }
        public int ID { get; private set; }

        public String Value
        {
            get { return this._value; }
            set
            {
                if (this._value == value) return;
                this._value = value;
                if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }
}
