using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlbumMaker.Utils;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// The customer's program as Program.Main starts it: CommonData(false) and the main form,
	/// initialized but not shown. CommonData reads its settings from Application.StartupPath, which
	/// under dotnet test is the test host's folder: the shipped settings are put there for the
	/// job tests and taken away (or put back) after them. The settings' folders point at the
	/// shipped content in the test output folder, the album base folder at a temp folder.
	/// </summary>
	public sealed class JobsFixture : IDisposable
	{
		private readonly Dictionary<string, byte[]> m_replaced = new Dictionary<string, byte[]>();
		public readonly string Output = AppDomain.CurrentDomain.BaseDirectory;
		public readonly string Temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		public readonly CommonData CommonData;
		public readonly MainForm MainForm;
		public readonly bool Initialized;

		public JobsFixture()
		{
			Directory.CreateDirectory(Temp);
			try
			{
				// A folder that the content ships is taken from the output folder, another is made in Temp.
				Put("LabConfig.ini", Regex.Replace(File.ReadAllText(Path.Combine(Output, "LabConfig.ini")), @"^(\w+Folder)=(.+?)\s*$", m =>
				{
					string folder = m.Groups[2].Value.Replace('\\', '/');
					return m.Groups[1].Value + "=" + Path.Combine(Directory.Exists(Path.Combine(Output, folder)) ? Output : Temp, folder);
				}, RegexOptions.Multiline));
				Put("AlbumMaker.ini", Regex.Replace(File.ReadAllText(Path.Combine(Output, "AlbumMaker.ini")),
					@"^BASE_FOLDER=.*$", "BASE_FOLDER=" + Path.Combine(Temp, "Albums"), RegexOptions.Multiline));
				foreach (string name in new string[] { "Prices.dat", "fonts.ini" })
				{
					Put(name, File.ReadAllBytes(Path.Combine(Output, name)));
				}
				using (NoModalBox())
				{
					CommonData = new CommonData(false);
					if (CommonData.Initialized)
					{
						// MainForm.OnLoad's start.
						MainForm = new MainForm(CommonData);
						MainForm.SetApplicationTexts();
						Initialized = MainForm.Init();
					}
				}
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Closes the message boxes and other modal dialogs that a job shows on this thread (one
		/// left open would hang the test run) and fails the test when one was shown.
		/// </summary>
		public IDisposable NoModalBox()
		{
			return new BoxCloser();
		}

		private sealed class BoxCloser : IDisposable
		{
			private readonly Timer m_timer = new Timer { Interval = 200 };
			private readonly List<string> m_shown = new List<string>();

			public BoxCloser()
			{
				m_timer.Tick += delegate
				{
					foreach (Form form in new List<Form>(System.Linq.Enumerable.OfType<Form>(Application.OpenForms)))
					{
						if (form.Modal)
						{
							FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
							m_shown.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
							form.Close();
						}
					}
				};
				m_timer.Start();
			}

			public void Dispose()
			{
				m_timer.Dispose();
				Assert.Empty(m_shown);
			}
		}

		/// <summary>
		/// The lab's CommonData(true): its start stops at the licence check, whose box is closed.
		/// </summary>
		public static CommonData StartLab()
		{
			using (Timer closer = new Timer { Interval = 200 })
			{
				closer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form.Modal)
						{
							form.Close();
							break;
						}
					}
				};
				closer.Start();
				return new CommonData(true);
			}
		}

		/// <summary>
		/// Runs test with the plug-in name, which the program loads from Application.StartupPath (under
		/// dotnet test the test host's folder), put there with config as its settings, and takes it
		/// away (or puts the shipped settings back) after it.
		/// </summary>
		public static void WithPlugin(string name, string config, Action test)
		{
			string output = AppDomain.CurrentDomain.BaseDirectory, plugin = Path.Combine(Application.StartupPath, name);
			bool away = Path.GetFullPath(Application.StartupPath).TrimEnd('/') != Path.GetFullPath(output).TrimEnd('/');
			string shipped = File.ReadAllText(Path.Combine(output, name + ".config"));
			if (away)
			{
				File.Copy(Path.Combine(output, name), plugin, true);
			}
			try
			{
				File.WriteAllText(plugin + ".config", config);
				test();
			}
			finally
			{
				if (away)
				{
					File.Delete(plugin);
					File.Delete(plugin + ".config");
				}
				else
				{
					File.WriteAllText(plugin + ".config", shipped);
				}
			}
		}

		private void Put(string name, string text)
		{
			Put(name, Encoding.UTF8.GetBytes(text));
		}

		/// <summary>Writes a file into the program folder, keeping what it replaces.</summary>
		private void Put(string name, byte[] content)
		{
			string path = Path.Combine(Application.StartupPath, name);
			if (!m_replaced.ContainsKey(path))
			{
				m_replaced[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
			}
			File.WriteAllBytes(path, content);
		}

		public void Dispose()
		{
			if (MainForm != null)
			{
				MainForm.Dispose();
			}
			foreach (KeyValuePair<string, byte[]> file in m_replaced)
			{
				if (file.Value == null)
				{
					File.Delete(file.Key);
				}
				else
				{
					File.WriteAllBytes(file.Key, file.Value);
				}
			}
			Directory.Delete(Temp, true);
		}
	}

	/// <summary>The job tests share the started program and run alone.</summary>
	[CollectionDefinition("Jobs", DisableParallelization = true)]
	public class JobsCollection : ICollectionFixture<JobsFixture>
	{
	}
}
