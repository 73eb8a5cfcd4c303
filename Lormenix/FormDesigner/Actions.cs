/*
 * Holds undo and redo steps for a design surface. Each step remembers its component by site name
 * rather than by reference, so it can find the component again after it has been deleted and
 * recreated. Change steps reapply saved property tables, add steps delete or recreate a component
 * under its parent, and remove steps run the add logic reversed. Property tables are captured and
 * applied through the owning MegaAction. FDTransaction reports commit and cancel to the designer
 * host and cancels itself if disposed while still open.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

namespace Lormenix.FormDesigner
{
	internal abstract class DesignerAction
	{
		protected string name;
		protected IDesignerHost host;
		protected MegaAction owner;
		
		public abstract void Undo();
		
		public abstract void Redo();
		
		public DesignerAction(IDesignerHost h, object control, MegaAction owner)
		{
			this.host = h;
			// The name is read once here, so if the component is later renamed this step still
			// looks up the old name.
			this.name = ComponentName(control as Component);
			this.owner = owner;
		}

        public virtual void Dispose()
        {
			this.host = null;
		}

        protected string ComponentName(Component control)
        {
            if (control == null || control.Site == null)
                return "";

            return control.Site.Name;
        }

        protected void SetProperties(Hashtable props)
        {
            IContainer c = (IContainer)host.GetService(typeof(IContainer));
            object component = c.Components[name];
            // The component may be gone, for example after its add was undone; in that case
            // nothing is applied.
            if (component == null)
                return;

            owner.LoadProperties(component, props, (DesignerHost)host);
        }
}

    internal class ChangeAction : DesignerAction
    {
        Hashtable oldValue = null;
        Hashtable newValue = null;

		public ChangeAction(IDesignerHost h, object item, Hashtable ov, Hashtable nv, MegaAction owner)
            : base(h, item, owner)
		{
            oldValue = new Hashtable();
            newValue = new Hashtable();

            // Only keys whose values differ are kept. With ov {Text:"a", Width:10} and nv
            // {Text:"b", Width:10, Top:5}, Text goes to both tables and Width is dropped. Top is
            // left over in nv and goes to newValue only, giving old {Text:"a"} and new {Text:"b",
            // Top:5}. A key in ov that is missing or null in nv lands in oldValue only. Matched
            // keys are removed from the caller's nv table.
            foreach (DictionaryEntry entry in ov)
            {
                object o=nv[entry.Key];

                if(o!=null)
                {
                    if(!o.Equals(entry.Value))
                    {
                        oldValue.Add(entry.Key,entry.Value);
                        newValue.Add(entry.Key,o);
                    }
                    nv.Remove(entry.Key);
                }
                else
                {
                    oldValue.Add(entry.Key,entry.Value);
                }
            }
			
            foreach (DictionaryEntry entry in nv)
            {
                newValue.Add(entry.Key, entry.Value);
            }
		}

        public override void Undo()
		{
            ISelectionService selectionService = (ISelectionService)host.GetService(typeof(ISelectionService));
            selectionService.SetSelectedComponents(null);

			SetProperties(oldValue);
		}
		
        public override void Redo()
		{
            ISelectionService selectionService = (ISelectionService)host.GetService(typeof(ISelectionService));
            selectionService.SetSelectedComponents(null);

			SetProperties(newValue);
		}
	
	}

    internal class AddAction : DesignerAction
    {
        protected string parentName = "";
		Control parent;
		Type type;
        protected Hashtable properties = null;

		public AddAction(IDesignerHost h, object component, MegaAction owner)
            : base(h, component, owner)
		{
			type = component.GetType();
			Control c = component as Control;
			if(c != null)
			{
				parent = c.Parent;
                this.parentName = ComponentName(parent);
            }

		}

        public override void Undo()
		{
            IContainer c = (IContainer)host.GetService(typeof(IContainer));

            object obj = c.Components[name];
            if (obj == null)
                return;

			Control c1 = obj as Control;
            if (parent == null && c1 != null) 
			{
				// Attemting to restore a control that must have been selected before its last overwriting.
				parent = c1.Parent;
                this.parentName = ComponentName(parent);
            }

            ISelectionService selectionService = (ISelectionService)host.GetService(typeof(ISelectionService));
            // Properties are saved before Remove and Dispose, while the component can still be
            // read, and Redo applies them to the recreated component.
            this.properties = owner.StoreProperties(obj, null, null);

			c.Remove((IComponent)obj);

            ((IComponent)obj).Dispose();

            selectionService.SetSelectedComponents(null);
		}

        public override void Redo()
		{
            ISelectionService selectionService = (ISelectionService)host.GetService(typeof(ISelectionService));
            selectionService.SetSelectedComponents(null);

			// The new component gets the same type and the saved name, so later steps that look up
			// this name find it.
			object o=host.CreateComponent(type, name);

            Control ctrl = o as Control;
            if (ctrl != null)
            {
                IContainer c = (IContainer)host.GetService(typeof(IContainer));

                // The parent is looked up again by name because the old parent object may itself
                // have been deleted and recreated; if nothing is found under that name, the
                // remembered parent reference is used.
                object back = parentName != "" ? c.Components[parentName] : null;
                Control newParent = back as Control;

                if (newParent != null && parent != newParent)
                    parent = newParent;

				ctrl.Parent=parent;
                ctrl.BringToFront();
			}

            if (this.properties != null)
            {
                this.SetProperties(this.properties);
            }
		}

    }

    /// <summary>
    /// The action for deleting a component/control
    /// </summary>
    internal class RemoveAction : AddAction
    {

		public RemoveAction(IDesignerHost h, object item, MegaAction owner) : base (h, item, owner)
		{
            IComponent oc = item as IComponent;

            if (oc != null)
            {
                IDesigner d = h.GetDesigner(oc);
                {
                    ComponentDesigner cd = d as ComponentDesigner;
                    if (cd != null)
                    {
                        ICollection ats = cd.AssociatedComponents;
                        foreach (object c in ats)
                        {
                            IComponent comp = (IComponent)c;
                        }
                    }
                }
            }

			// Need to catch all the properties to do the restore
            this.properties = owner.StoreProperties(item, null, null);
        }

        /// <summary>
        /// Undo and Redo are the add step's pair swapped: undoing a removal recreates the
        /// component, and redoing it deletes the component again.
        /// </summary>
        public override void Undo()
		{
			base.Redo();
		}
		
        public override void Redo()
		{
			base.Undo();
		}

        public string ParentName
        {
            set { this.parentName = value; }
        }
    }

    internal class FDTransaction : DesignerTransaction
    {
        DesignerHost host;

        public FDTransaction(DesignerHost h)
        {
            this.host = h;
        }

        public FDTransaction(DesignerHost h, string name)
            : base(name)
        {
            this.host = h;
        }

        protected override void Dispose(bool disposing)
        {
            // A transaction disposed without Commit or Cancel is cancelled here, so the host still
            // hears how it ended.
            if (!this.Committed && !this.Canceled)
            {
                Cancel();
            }
            base.Dispose(disposing);
        }

        protected override void OnCommit()
        {
            this.host.TransactionCommiting(this);
        }

        protected override void OnCancel()
        {
            this.host.TransactionCanceling(this);
        }
    }
}
