/*
 * Gives each designed component its site, meaning the name, designer and container the component
 * sees, plus a layered service lookup. Requests for a dictionary service or a nested container are
 * answered by objects created lazily on first request and kept for the life of this site. Any
 * other request goes to the site's own service container and then to the designer host.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Lormenix.FormDesigner
{
	internal class DesignerSite : ISite, IServiceContainer
	{
        DictionaryService dictionaryService;

		DesignerHost designerHost;
		IComponent component;
		IDesigner designer;
		string name;
		bool designMode;
		
		NestedContainer nestedContainer;

        ServiceContainer serviceContainer;
		
		public DesignerSite (DesignerHost designer, IComponent component)
		{
			this.designerHost = designer;
			this.component = component;
			// Services added with promote set to true can be handed up to the host, which is the
			// parent provider; the others stay local to this site.
			this.serviceContainer = new ServiceContainer (designer);
            this.designMode = true;
		}
		
		public IComponent Component {
			get { return component; }
		}
		
		public IContainer Container {
			get { return designerHost.Container; }
		}
		
		public bool DesignMode {
			get
			{
                bool res = designMode;
                designMode = true;
				return res;
			}
            set {
                designMode = value;
            }			
		}
		
		public string Name {
			get { return name; }
			set { name = value; }
		}
		
		public IDesigner Designer {
			get { return designer; }
			set { designer = value; }
		}
		
		#region IServiceContainer Implementation
		public object GetService (Type serviceType)
		{
            if (serviceType == typeof(IDictionaryService)) {
                if (this.dictionaryService == null)
                    this.dictionaryService = new DictionaryService();
                return this.dictionaryService;
            }

            if (serviceType == typeof(INestedContainer)) { 
				if(nestedContainer == null) {
					// It is built with this site's component as owner, so everything added to it
					// is nested under that component.
					nestedContainer = new NestedContainer (component, designerHost);
				}
                return nestedContainer;
            }
			
			object o = serviceContainer.GetService (serviceType);
			if (o != null)
				return o;
				
			return designerHost.GetService (serviceType);
		}

		public void AddService (Type serviceType, ServiceCreatorCallback callback)
		{
            // The shorter overloads always pass promote as false, keeping the service on this site
            // only.
            AddService(serviceType, callback, false);
		}

		public void RemoveService (Type serviceType)
		{
            RemoveService(serviceType, false);
		}

		public void AddService (Type serviceType, object serviceInstance)
		{
            AddService(serviceType, serviceInstance, false);

		}

		public void RemoveService (Type serviceType, bool promote)
		{
			serviceContainer.RemoveService (serviceType, promote);
		}

		public void AddService (Type serviceType, ServiceCreatorCallback callback, bool promote)
		{
			serviceContainer.AddService (serviceType, callback, promote);
		}

		public void AddService (Type serviceType, object serviceInstance, bool promote)
		{
			serviceContainer.AddService (serviceType, serviceInstance, promote);
		}
		#endregion
	}
}
