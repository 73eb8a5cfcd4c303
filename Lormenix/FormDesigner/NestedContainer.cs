/*
 * Keeps the components nested under one owning component. Each one is registered both in its own
 * dictionary and in the designer host's main container, so it is sited and named there while this
 * object can still list which components belong to the owner.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

namespace Lormenix.FormDesigner
{
	internal class NestedContainer : System.ComponentModel.INestedContainer
	{
		IContainer container;
		IComponent owner;
        Dictionary<IComponent, string> components;

		public NestedContainer(IComponent owner, IDesignerHost host) {
			this.owner = owner;
			this.container = (IContainer)host.GetService(typeof(IContainer));
			components = new Dictionary<IComponent, string>();
		}
		
		public IComponent Owner {
			get { return owner; }
		}
		
		public void Add(IComponent component, String name) {
			// A duplicate or null component throws here, before the host's container is touched.
			components.Add(component, name);
			container.Add(component, name);
		}
		
		public void Add(IComponent component) {
			Add(component, null);
		}
		
		public ComponentCollection Components {
			get {
				// Each read returns a fresh snapshot array, so later Add or Remove calls do not
				// change a collection already handed out.
				IComponent[] comps = new IComponent[components.Count];
				components.Keys.CopyTo(comps, 0);
                ComponentCollection cc = new ComponentCollection(comps);
				return cc;
			}
		}
		
		public void Remove(IComponent component) {
			components.Remove(component);
			container.Remove(component);
		}
		
		public void Dispose() {
		}
	}
}
