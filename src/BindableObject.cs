using System;
using System.ComponentModel;

namespace TubeBox
{
    /// <summary>
    /// Base for objects shown in bound views. The event is not serialized, so saving an object
    /// does not drag its listeners (forms) along.
    /// </summary>
    [Serializable]
    public abstract class BindableObject : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
