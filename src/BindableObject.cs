using System;
using System.ComponentModel;
using System.Threading;

namespace TubeBox
{
    /// <summary>
    /// Base for objects shown in bound views. The event is not serialized, so saving an object
    /// does not drag its listeners (forms) along. Once the UI thread has handed over its context,
    /// a change raised on another thread is posted to the UI thread, so bound views only hear of
    /// changes there and the worker that made the change never waits for them.
    /// </summary>
    [Serializable]
    public abstract class BindableObject : INotifyPropertyChanged
    {
        private static SynchronizationContext _uiContext;
        private static Thread _uiThread;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Called on the UI thread, with that thread's context.</summary>
        public static void DeliverChangesTo(SynchronizationContext uiContext)
        {
            _uiContext = uiContext;
            _uiThread = Thread.CurrentThread;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
                if (_uiContext == null || Thread.CurrentThread == _uiThread)
                {
                    handler(this, args);
                }
                else
                {
                    _uiContext.Post(unusedObj => handler(this, args), null);
                }
            }
        }

        /// <summary>A shallow copy that starts without the original's listeners.</summary>
        protected object MemberwiseCloneWithoutListeners()
        {
            BindableObject copy = (BindableObject)MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }
    }
}
