using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

// The tests change the working directory, so none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyDataManager.Tests {
	/// <summary>
	/// A test in a folder of its own, made the working directory, with a fresh MyDataManager.mdb
	/// made from the program's schema; the helpers reach the forms' private parts as the forms do.
	/// </summary>
	public abstract class DatabaseTest : IDisposable {
		private readonly string previous = Environment.CurrentDirectory;
		protected readonly string folder = Path.Combine(Path.GetTempPath(), "mdm-" + Guid.NewGuid().ToString("N"));
		// The texts of the message boxes shown during Modal, in order.
		protected readonly List<string> messages = new List<string>();

		protected DatabaseTest() {
			Directory.CreateDirectory(folder);
			Environment.CurrentDirectory = folder;
			Sql(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DatabaseTest).Assembly.Location), "MyDataManager.sql")));
		}

		public virtual void Dispose() {
			Environment.CurrentDirectory = previous;
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Runs SQL on the test's database and returns the rows it reads.
		/// </summary>
		protected static List<object[]> Sql(string sql) {
			List<object[]> rows = new List<object[]>();
			using(SqliteConnection connection = new SqliteConnection("Data Source=MyDataManager.mdb")) {
				connection.Open();
				using(SqliteCommand command = new SqliteCommand(sql, connection))
				using(SqliteDataReader reader = command.ExecuteReader()) {
					while(reader.Read()) {
						object[] row = new object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}
				}
			}
			return rows;
		}

		/// <summary>
		/// Runs action; each modal form that it opens is handed to answer, but a message box is
		/// recorded in messages, marked when a thread other than the test's shows it, and answered
		/// Yes.
		/// </summary>
		protected void Modal(Action action, Action<Form> answer = null) {
			HashSet<Form> seen = new HashSet<Form>();
			using(Timer timer = new Timer()) {
				timer.Interval = 50;
				timer.Tick += delegate {
					foreach(Form form in Application.OpenForms.Cast<Form>().ToList()) {
						if(!form.Visible || !form.Modal || !seen.Add(form)) {
							continue;
						}
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
						if(text != null) {
							messages.Add((form.InvokeRequired ? "(other thread) " : "") + (string)text.GetValue(form));
							form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = DialogResult.Yes; });
						}
						else {
							form.BeginInvoke((MethodInvoker)delegate { answer(form); });
						}
					}
				};
				timer.Start();
				action();
			}
		}

		/// <summary>
		/// Pumps messages until done is true, for work that another thread finishes.
		/// </summary>
		protected static void WaitFor(Func<bool> done) {
			DateTime limit = DateTime.Now.AddSeconds(20);
			while(!done()) {
				Assert.True(DateTime.Now < limit, "timed out");
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		protected static object Call(object target, string method, params object[] args) {
			MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.First(m => m.Name == method && m.GetParameters().Length == args.Length);
			try {
				return info.Invoke(target, args);
			}
			catch(TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Raises a form's event handler as a click does.
		/// </summary>
		protected static void Click(object target, string handler) {
			Call(target, handler, null, EventArgs.Empty);
		}

		protected static T Get<T>(object target, string field) {
			return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		protected static void Set(object target, string field, object value) {
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}
	}

	/// <summary>
	/// A test of the main window, opened on the rows that the given SQL adds.
	/// </summary>
	public abstract class MainWindowTest : DatabaseTest {
		protected frmMain form;
		protected DirectoryTreeView tree;

		protected MainWindowTest(string sql) {
			Sql(sql);
			form = new frmMain();
			form.Show();
			tree = Get<DirectoryTreeView>(form, "treeDirectory");
		}

		public override void Dispose() {
			form.Dispose();
			base.Dispose();
		}

		protected static string[] Names(TreeNodeCollection nodes) {
			return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		// As a right click on the node does.
		protected void Choose(TreeNode node) {
			Set(form, "mySelectedNode", node);
			tree.SelectedNode = node;
		}
	}
}
