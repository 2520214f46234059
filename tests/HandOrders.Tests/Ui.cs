using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HandOrders.Tests
{
	/// <summary>
	/// Runs the program's forms on one UI thread and answers its modal windows: each message box
	/// is recorded in Messages and answered with the next DialogResult of the script (OK when
	/// none); each modal form of the program gets the next Action of the script, or is closed.
	/// </summary>
	public static class Ui
	{
		static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
		public static readonly List<string> Messages = new List<string>();
		static readonly Queue<object> Script = new Queue<object>();
		static readonly HashSet<Form> Seen = new HashSet<Form>();
		static System.Windows.Forms.Timer Timer;
		static Exception Failure;

		static Ui()
		{
			Application.ThreadException += (s, e) => { if (Failure == null) Failure = e.Exception; };
			Thread t = new Thread(() => { foreach (Action a in Work.GetConsumingEnumerable()) a(); });
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
		}

		public static void Run(Action body)
		{
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				Work.Add(() =>
				{
					try
					{
						if (Timer == null)
						{
							Timer = new System.Windows.Forms.Timer { Interval = 30 };
							Timer.Tick += (s, e) => Tick();
							Timer.Start();
						}
						Failure = null;
						Messages.Clear();
						Script.Clear();
						body();
					}
					catch (Exception e) { error = e; }
					finally
					{
						foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
							f.Close();
						Pump();
						if (error == null)
							error = Failure;
						done.Set();
					}
				});
				done.Wait();
			}
			if (error != null)
				throw new Exception("UI test failed", error);
		}

		/// <summary>Queues answers: a DialogResult for a message box, an Action&lt;Form&gt; for a modal form.</summary>
		public static void Answer(params object[] steps)
		{
			foreach (object s in steps)
				Script.Enqueue(s);
		}

		static void Tick()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				// Once the program has failed, its dialogs are closed, not answered, so that the
				// test ends and reports it.
				if (f.Modal && Failure != null)
				{
					f.Close();
					continue;
				}
				if (!f.Modal || Seen.Contains(f))
					continue;
				Seen.Add(f);
				object step = Script.Count > 0 ? Script.Peek() : null;
				if (f.GetType().Name == "MessageBoxForm")
				{
					Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
					if (step is DialogResult)
						Script.Dequeue();
					f.DialogResult = step is DialogResult ? (DialogResult)step : DialogResult.OK;
				}
				else if (step is Action<Form>)
				{
					Script.Dequeue();
					// Run from the form's message loop, not inside Tick, so that the timer can
					// answer the message boxes that the step opens.
					// A step that fails closes its form, so that the test ends and reports it.
					Action<Form> act = (Action<Form>)step;
					f.BeginInvoke(new Action(() =>
					{
						try { act(f); }
						catch (Exception e) { if (Failure == null) Failure = e; f.Close(); }
					}));
				}
				else
					f.Close();
			}
		}

		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
				Application.DoEvents();
		}

		/// <summary>Folder of the program, where its XML files live.</summary>
		public static string DataPath
		{
			get { return Path.GetDirectoryName(typeof(UAbertura.Abertura).Assembly.Location); }
		}

		public static string DataFile(string name)
		{
			return Path.Combine(DataPath, name + ".xml");
		}

		/// <summary>
		/// Starts the program as its Main does, on empty data but for the data files given as
		/// table and rows pairs, written as another copy of the program would have saved them.
		/// </summary>
		public static UAbertura.Abertura Start(params string[] tableAndRows)
		{
			foreach (string f in Directory.GetFiles(DataPath, "*.xml").Concat(Directory.GetFiles(DataPath, "*.xsd")))
				File.Delete(f);
			for (int i = 0; i < tableAndRows.Length; i += 2)
				File.WriteAllText(DataFile(tableAndRows[i]), "<HandOrders>" + tableAndRows[i + 1] + "</HandOrders>");
			foreach (FieldInfo f in typeof(UDados.Units.UDados).GetFields(BindingFlags.Public | BindingFlags.Static))
				if (!f.IsInitOnly && !f.FieldType.IsValueType)
					f.SetValue(null, null);
			Seen.Clear();
			UAbertura.Abertura main = new UAbertura.Abertura();
			main.Show();
			Pump();
			return main;
		}

		public static T Get<T>(object owner, string name)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
					return (T)f.GetValue(owner);
			}
			throw new ArgumentException(name);
		}

		public static void Click(object owner, string button)
		{
			Get<Button>(owner, button).PerformClick();
			Pump();
		}

		public static void Menu(object owner, string item)
		{
			Get<MenuItem>(owner, item).PerformClick();
			Pump();
		}

		/// <summary>Clicks a row of a grid, as the user's tap does.</summary>
		public static void ClickRow(object owner, string grid, int row)
		{
			DataGrid g = Get<DataGrid>(owner, grid);
			g.CurrentRowIndex = row;
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { EventArgs.Empty });
			Pump();
		}

		/// <summary>A modal form step that types the given box/text pairs, then clicks a button.</summary>
		public static Action<Form> Fill(string button, params string[] boxAndText)
		{
			return f =>
			{
				for (int i = 0; i < boxAndText.Length; i += 2)
					Type(f, boxAndText[i], boxAndText[i + 1]);
				Click(f, button);
				if (!f.IsDisposed && f.Visible)
					f.Close();
			};
		}

		/// <summary>Moves the focus from one box to another, which runs the first one's validation.</summary>
		public static void Leave(Form form, string box, string next)
		{
			form.ActiveControl = Get<Control>(form, box);
			form.ActiveControl = Get<Control>(form, next);
			Pump();
		}

		/// <summary>A data file as the program saved it.</summary>
		public static System.Data.DataSet Saved(string name)
		{
			System.Data.DataSet d = new System.Data.DataSet();
			d.ReadXml(DataFile(name));
			return d;
		}

		/// <summary>A modal form step that reads a box and closes the form.</summary>
		public static Action<Form> Read(string box, Action<string> seen)
		{
			return f => { seen(Get<Control>(f, box).Text); f.Close(); };
		}

		public static void Type(object owner, string box, string text)
		{
			Get<Control>(owner, box).Text = text;
		}

		public static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Last();
		}
	}
}
