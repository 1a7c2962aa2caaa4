/*
 * A sub-menu row and the collection holding a RalberiaMenuItem's sub-items with a reference back
 * to that row. The row's tint has no selected state: alpha 180 under the pointer and 100
 * otherwise, read from the pointer position at paint time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;

namespace ZenriBex
{
    [Serializable]
    class RalberiaMenuItemI : RalberiaButton
    {
        protected override int CalculateOpacity()
        {
            Point ss = PointToClient(MousePosition);
            if (ClientRectangle.Contains(ss))
                return 180;

            return 100;
        }
    }

    [ListBindable(false)]
    [Editor(typeof(RalberiaMenuItemCollectionEditor), typeof(UITypeEditor))]
    class RalberiaMenuItemICollection : System.Collections.ObjectModel.Collection<RalberiaMenuItemI>
    {
        /// <summary>
        /// The owning row, whose ItemsChanged the collection editor calls after edits.
        /// </summary>
        private RalberiaMenuItem _owner;
        public RalberiaMenuItem Owner
        {
            get { return _owner; }
        }

        public RalberiaMenuItemICollection(RalberiaMenuItem owner)
        {
            _owner = owner;
        }
    }
}
