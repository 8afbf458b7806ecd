/*
 * An exception for conversion failures that can carry the Entry being converted. Only the
 * two-argument constructor sets that entry; otherwise it stays null unless assigned.
 */
using System;

namespace TubeBox.ExceptionHandling
{
    class ConversionException : Exception
    {
        private Entry mEntry;
        public Entry Entry
        {
            get { return mEntry; }
            set { mEntry = value; }
        }

        public ConversionException()
            : base()
        {
        }

        public ConversionException(string message)
            : base(message)
        {
        }

        public ConversionException(Entry entry, string message)
            : base(message)
        {
            this.mEntry = entry;
        }
    }
}
