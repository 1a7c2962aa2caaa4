/*
 * Carries a filter string for an event and hands it back with every newline sequence of the
 * current platform removed.
 */
using System;

namespace ZenriBex
{
    class FilterChangeEventArgs : System.EventArgs
    {
        public string Filter
        {
            get { return _filter.Replace(Environment.NewLine, ""); }
        }

        private string _filter = "";
        public FilterChangeEventArgs(string  filter)
        {
            _filter = filter;
        }
    }
}
