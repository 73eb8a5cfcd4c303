using System;
using System.Windows.Forms;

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

		/// <summary>Clicks the button of the next message box whose text is given.</summary>
		public static void AnswerMessageBox(string button)
		{
			WhenShown<Form>(f => f.GetType().Name == "MessageBoxForm", form =>
			{
				foreach (Control c in form.Controls)
					if (c is Button b && b.Text.Replace("&", "") == button)
						b.PerformClick();
			});
		}

		public static void Pump(int times = 20)
		{
			for (int i = 0; i < times; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
		}
	}
}
