using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace TelbeLia.Controls.FileBrowser
{
	/// <summary>
	/// A folder tree: the start-up folder and the file system roots, each folder's subfolders read
	/// when it is first expanded. Hidden and system folders are left out.
	/// </summary>
	public class FolderBrowser : UserControl
	{
		#region Fields
		/// <summary>
		/// Paths compare as the file system does: without case on Windows, with case elsewhere.
		/// </summary>
		private static readonly StringComparison m_pathComparison =
			Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
		private static readonly char[] m_separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };

		private readonly TreeView m_tree;
		private SpecialFolders m_startUpDirectory = SpecialFolders.Desktop;
		private View m_listViewMode = View.Details;
		#endregion

		/// <summary>
		/// Raised when another folder is selected, by the user or by SelectPath.
		/// </summary>
		public event SelectedFolderChangedEventHandler SelectedFolderChanged;

		/// <summary>
		/// Creates the tree, starting at the desktop.
		/// </summary>
		public FolderBrowser()
		{
			m_tree = new TreeView();
			m_tree.Dock = DockStyle.Fill;
			m_tree.BorderStyle = BorderStyle.None;
			m_tree.HideSelection = false;
			m_tree.BeforeExpand += new TreeViewCancelEventHandler(OnTreeBeforeExpand);
			m_tree.AfterSelect += new TreeViewEventHandler(OnTreeAfterSelect);
			Controls.Add(m_tree);
			BuildRoots();
		}

		#region Properties
		/// <summary>
		/// The view a file list beside the tree would use; the browser itself shows only folders.
		/// </summary>
		[Category("FolderBrowser"), DefaultValue(View.Details)]
		public View ListViewMode
		{
			get { return m_listViewMode; }
			set { m_listViewMode = value; }
		}

		/// <summary>
		/// The folder shown first in the tree. When it does not exist the home folder is shown.
		/// </summary>
		[Category("FolderBrowser"), DefaultValue(SpecialFolders.Desktop)]
		public SpecialFolders StartUpDirectory
		{
			get { return m_startUpDirectory; }
			set
			{
				m_startUpDirectory = value;
				BuildRoots();
			}
		}

		/// <summary>
		/// The selected folder, or null.
		/// </summary>
		[Browsable(false)]
		public ShellItem SelectedItem
		{
			get { return m_tree.SelectedNode != null ? m_tree.SelectedNode.Tag as ShellItem : null; }
		}

		/// <summary>
		/// The tree node of the selected folder, or null.
		/// </summary>
		[Browsable(false)]
		public TreeNode SelectedNode
		{
			get { return m_tree.SelectedNode; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Selects the folder at path, re-reading the folders along the way so that new folders
		/// appear, and expands it when expand is true. A path that is empty or no folder is
		/// ignored.
		/// </summary>
		public void SelectPath(string path, bool expand)
		{
			if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
			{
				return;
			}

			string fullPath = NormalizePath(path);
			TreeNode node = null;
			foreach (TreeNode root in m_tree.Nodes)
			{
				string rootPath = ((ShellItem)root.Tag).Path;
				if (IsSameOrBelow(fullPath, rootPath) && (node == null || rootPath.Length > ((ShellItem)node.Tag).Path.Length))
				{
					node = root;
				}
			}
			if (node == null)
			{
				return;
			}

			string rest = fullPath.Substring(((ShellItem)node.Tag).Path.Length);
			foreach (string name in rest.Split(m_separators, StringSplitOptions.RemoveEmptyEntries))
			{
				LoadChildren(node);
				string childPath = Path.Combine(((ShellItem)node.Tag).Path, name);
				TreeNode child = null;
				foreach (TreeNode candidate in node.Nodes)
				{
					if (string.Equals(((ShellItem)candidate.Tag).Path, childPath, m_pathComparison))
					{
						child = candidate;
						break;
					}
				}
				// A hidden folder asked for by path is shown all the same.
				if (child == null)
				{
					child = CreateNode(childPath, name);
					node.Nodes.Add(child);
				}
				node = child;
			}

			if (expand)
			{
				LoadChildren(node);
				node.Expand();
			}
			m_tree.SelectedNode = node;
			node.EnsureVisible();
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Puts the start-up folder and the file system roots at the top of the tree.
		/// </summary>
		private void BuildRoots()
		{
			m_tree.BeginUpdate();
			m_tree.Nodes.Clear();
			string startUp = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			if (string.IsNullOrEmpty(startUp) || !Directory.Exists(startUp))
			{
				startUp = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			}
			if (!string.IsNullOrEmpty(startUp) && Directory.Exists(startUp))
			{
				startUp = NormalizePath(startUp);
				m_tree.Nodes.Add(CreateNode(startUp, Path.GetFileName(startUp)));
			}

			string[] drives = Path.DirectorySeparatorChar == '\\' ? Directory.GetLogicalDrives() : new string[] { "/" };
			foreach (string drive in drives)
			{
				m_tree.Nodes.Add(CreateNode(drive, drive));
			}
			m_tree.EndUpdate();
		}

		private TreeNode CreateNode(string path, string text)
		{
			TreeNode node = new TreeNode(text);
			node.Tag = new ShellItem(path);
			// A placeholder child shows the expand box until the subfolders are read.
			if (GetSubfolders(path, true).Count > 0)
			{
				node.Nodes.Add(new TreeNode());
			}
			return node;
		}

		/// <summary>
		/// Makes the children of node the folder's visible subfolders, keeping the nodes of the
		/// subfolders that are still there.
		/// </summary>
		private void LoadChildren(TreeNode node)
		{
			List<string> folders = GetSubfolders(((ShellItem)node.Tag).Path, false);
			m_tree.BeginUpdate();
			for (int i = node.Nodes.Count - 1; i >= 0; i--)
			{
				ShellItem item = node.Nodes[i].Tag as ShellItem;
				if (item == null || !folders.Contains(item.Path))
				{
					node.Nodes.RemoveAt(i);
				}
			}
			// The nodes left are in folder order, so each missing folder goes in at its index.
			for (int i = 0; i < folders.Count; i++)
			{
				if (i >= node.Nodes.Count || ((ShellItem)node.Nodes[i].Tag).Path != folders[i])
				{
					node.Nodes.Insert(i, CreateNode(folders[i], Path.GetFileName(folders[i])));
				}
			}
			m_tree.EndUpdate();
		}

		/// <summary>
		/// The full paths of the folder's subfolders that are neither hidden nor system folders,
		/// by name; only the first when firstOnly. An unreadable folder has none.
		/// </summary>
		private static List<string> GetSubfolders(string path, bool firstOnly)
		{
			List<string> folders = new List<string>();
			try
			{
				foreach (DirectoryInfo folder in new DirectoryInfo(path).EnumerateDirectories())
				{
					if ((folder.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0 && !folder.Name.StartsWith("."))
					{
						folders.Add(folder.FullName);
						if (firstOnly)
						{
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			folders.Sort(StringComparer.CurrentCultureIgnoreCase);
			return folders;
		}

		/// <summary>
		/// The full path without a trailing separator, except for a root.
		/// </summary>
		private static string NormalizePath(string path)
		{
			string fullPath = Path.GetFullPath(path);
			string root = Path.GetPathRoot(fullPath);
			return fullPath.Length > root.Length ? fullPath.TrimEnd(m_separators) : fullPath;
		}

		private static bool IsSameOrBelow(string path, string folder)
		{
			if (string.Equals(path, folder, m_pathComparison))
			{
				return true;
			}
			string prefix = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
			return path.StartsWith(prefix, m_pathComparison);
		}

		private void OnTreeBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.Nodes.Count > 0 && e.Node.Nodes[0].Tag == null)
			{
				LoadChildren(e.Node);
			}
		}

		private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			ShellItem item = e.Node != null ? e.Node.Tag as ShellItem : null;
			if (item != null && SelectedFolderChanged != null)
			{
				SelectedFolderChanged(this, new SelectedFolderChangedEventArgs(item));
			}
		}
		#endregion

		#region Overrides
		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			m_tree.BackColor = BackColor;
		}
		#endregion
	}
}
