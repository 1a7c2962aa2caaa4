/*
 * Holds a RalberiaMenu's top-level rows together with a reference to that menu, which the
 * collection editor uses to make it rebuild after edits.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace ZenriBex
{
    [ListBindable(false)]
    [Editor(typeof(RalberiaMenuItemCollectionEditor), typeof(UITypeEditor))]
    class RalberiaMenuItemCollection : System.Collections.ObjectModel.Collection<RalberiaMenuItem>
    {
        private RalberiaMenu _owner;
        public RalberiaMenu Owner
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _owner; }
        }

        public RalberiaMenuItemCollection(RalberiaMenu owner)
        {
            _owner = owner;
        }
    }
}
