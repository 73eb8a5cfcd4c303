using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Tests
{
	/// <summary>
	/// Answers the modal windows that the code under test opens, as a user would: a timer on the
	/// test's thread finds the window while its modal loop runs.
	/// </summary>
	static class Ui
	{
		public static void WhenShown<T>(Func<Form, bool> isIt, Action<T> answer) where T : Form
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
					if (form is T && form.Visible && isIt(form))
					{
						timer.Dispose();
						answer((T)form);
						return;
					}
			};
			timer.Start();
		}

		/// <summary>
		/// Clicks the button of the next message box whose text is given; tells whether one was
		/// shown.
		/// </summary>
		public static Func<bool> AnswerMessageBox(string button)
		{
			bool shown = false;
			WhenShown<Form>(f => f.GetType().Name == "MessageBoxForm", form =>
			{
				shown = true;
				foreach (Control c in form.Controls)
					if (c is Button b && b.Text.Replace("&", "") == button)
						b.PerformClick();
			});
			return () => shown;
		}

		public static void Pump(int times = 20)
		{
			for (int i = 0; i < times; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
		}

		/// <summary>Pumps until done, for at most about ten seconds.</summary>
		public static void Until(Func<bool> done)
		{
			for (int i = 0; i < 1000 && !done(); i++)
				Pump(2);
		}

		/// <summary>Opens the property's editor as a designer does.</summary>
		public static object Edit(IComponent component, string property)
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component)[property];
			UITypeEditor editor = (UITypeEditor)descriptor.GetEditor(typeof(UITypeEditor));
			EditorContext context = new EditorContext(component, descriptor);
			return editor.EditValue(context, context, descriptor.GetValue(component));
		}

		public static T Find<T>(Control parent, Func<T, bool> which) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				T found = control as T;
				if (found != null && which(found))
					return found;
				found = Find(control, which);
				if (found != null)
					return found;
			}
			return null;
		}

		public static void Click(Form form, string text)
		{
			Find<Button>(form, b => b.Text.Replace("&", "") == text).PerformClick();
		}
	}

	/// <summary>
	/// What a designer hands an editor: the sited instance, the property, and the services of
	/// the site, with dialogs shown modally.
	/// </summary>
	class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		readonly IComponent instance;
		readonly PropertyDescriptor property;
		public EditorContext(IComponent instance, PropertyDescriptor property)
		{
			this.instance = instance;
			this.property = property;
		}
		public IContainer Container => instance.Site.Container;
		public object Instance => instance;
		public PropertyDescriptor PropertyDescriptor => property;
		public object GetService(Type type) => type == typeof(IWindowsFormsEditorService) ? this : instance.Site.GetService(type);
		public bool OnComponentChanging() => true;
		public void OnComponentChanged() { }
		public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog();
		public void DropDownControl(Control control) { }
		public void CloseDropDown() { }
	}
}
