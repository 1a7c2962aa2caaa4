/*
 * Designer collection editor shared by both menu collections. EditValue and CreateCollectionForm
 * take the Site of the component being edited, give the editor form and its inner PropertyGrid
 * that site, and add an Events tab. After items are committed, SetItems tells the owning menu or
 * row to rebuild so the design surface shows the change.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZenriBex
{
    class RalberiaMenuItemCollectionEditor : CollectionEditor
    {
        private ISite _site;

        public RalberiaMenuItemCollectionEditor(Type type)
            : base(type)
        {

        }

        protected override CollectionForm CreateCollectionForm()
        {
            // The site is read again here and assigned to the form and grid only if a PropertyGrid
            // is found.
            _site = (Context.Instance as IComponent).Site;

            CollectionEditor.CollectionForm cl = base.CreateCollectionForm();

            PropertyGrid Grid = FindGrid(cl.Controls);

            if (Grid != null)
            {
                cl.Site = _site;
                Grid.Site = _site;
                Grid.PropertyTabs.AddTabType(typeof(System.Windows.Forms.Design.EventsTab), PropertyTabScope.Global);
            }
            return cl;
        }

        /// <summary>
        /// Depth-first search through nested controls that returns the first PropertyGrid found, or
        /// null when there is none.
        /// </summary>
        PropertyGrid FindGrid(Control.ControlCollection ctl)
        {
            if (ctl != null)
            {
                foreach (Control ctrl in ctl)
                {
                    if (ctrl is PropertyGrid)
                    {
                        return (PropertyGrid)ctrl;
                    }
                    PropertyGrid tmp = FindGrid(ctrl.Controls);
                    if (tmp != null)
                    {
                        return tmp;
                    }
                }
            }

            return null;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Called before CreateCollectionForm
            _site = (context.Instance as IComponent).Site;

            return base.EditValue(context, provider, value);
        }

        protected override object SetItems(object editValue, object[] value)
        {
            // The base call runs first so the collection already holds the new items when the
            // owner rebuilds from it.
            object result = base.SetItems(editValue, value);

            var mic = editValue as RalberiaMenuItemCollection;
            if (mic != null && mic.Owner != null)
            {
                mic.Owner.ItemsChanged();
            }

            var micI = editValue as RalberiaMenuItemICollection;
            if (micI != null && micI.Owner != null)
            {
                micI.Owner.ItemsChanged();
            }


            return result;
        }
    }
}
