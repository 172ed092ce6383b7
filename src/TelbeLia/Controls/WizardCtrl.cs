using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A wizard: shows one of its panels at a time and steps through them with GoTo, GoToNext and
	/// GoToPrev (or its Next and Prev buttons). Each change asks PanelChanging first and reports
	/// PanelChanged after; Next on the last panel, when allowed, raises Finish.
	/// </summary>
	[Designer(typeof(WizardCtrlDesinger))]
	public class WizardCtrl : UserControl
	{
		#region Event args and delegates
		/// <summary>
		/// Asks whether the wizard may leave panel CurrentPanelIndex for NewPanelIndex (the two
		/// are equal for Next on the last panel). Returning false keeps the current panel.
		/// </summary>
		public delegate bool PanelChangingEventHanler(WizardCtrl sender, PanelChangingEventArgs eventArgs);

		/// <summary>
		/// Reports that panel CurrentPanelIndex is now shown.
		/// </summary>
		public delegate void PanelChangedEventHanler(WizardCtrl sender, PanelChangedEventArgs eventArgs);

		/// <summary>
		/// Reports that Next was pressed on the last panel and allowed.
		/// </summary>
		public delegate void FinishEventHanler(WizardCtrl sender, FinishEventArgs eventArgs);

		/// <summary>
		/// Data of PanelChanging.
		/// </summary>
		public class PanelChangingEventArgs : EventArgs
		{
			private readonly int m_currentPanelIndex;
			private readonly int m_newPanelIndex;

			/// <summary>
			/// Creates the data of a change from one panel index to another.
			/// </summary>
			public PanelChangingEventArgs(int currentPanelIndex, int newPanelIndex)
			{
				m_currentPanelIndex = currentPanelIndex;
				m_newPanelIndex = newPanelIndex;
			}

			/// <summary>
			/// The index of the panel shown now.
			/// </summary>
			public int CurrentPanelIndex
			{
				get { return m_currentPanelIndex; }
			}

			/// <summary>
			/// The index of the panel asked for.
			/// </summary>
			public int NewPanelIndex
			{
				get { return m_newPanelIndex; }
			}
		}

		/// <summary>
		/// Data of PanelChanged.
		/// </summary>
		public class PanelChangedEventArgs : EventArgs
		{
			private readonly int m_currentPanelIndex;

			/// <summary>
			/// Creates the data for the panel now shown.
			/// </summary>
			public PanelChangedEventArgs(int currentPanelIndex)
			{
				m_currentPanelIndex = currentPanelIndex;
			}

			/// <summary>
			/// The index of the panel now shown.
			/// </summary>
			public int CurrentPanelIndex
			{
				get { return m_currentPanelIndex; }
			}
		}

		/// <summary>
		/// Data of Finish.
		/// </summary>
		public class FinishEventArgs : EventArgs
		{
		}
		#endregion

		#region Fields
		private readonly ObservableCollection<WizardCtrlPanel> m_panels = new ObservableCollection<WizardCtrlPanel>();
		private WizardCtrlPanel m_current = null;
		private int m_index = 0;
		private Control m_nextButton = null;
		private Control m_prevButton = null;
		#endregion

		#region Events
		/// <summary>
		/// Raised before the shown panel changes; every handler must return true for the change.
		/// </summary>
		public event PanelChangingEventHanler PanelChanging;

		/// <summary>
		/// Raised after another panel is shown.
		/// </summary>
		public event PanelChangedEventHanler PanelChanged;

		/// <summary>
		/// Raised when Next is pressed on the last panel and PanelChanging allows it.
		/// </summary>
		public event FinishEventHanler Finish;
		#endregion

		/// <summary>
		/// Creates an empty wizard.
		/// </summary>
		public WizardCtrl()
		{
			m_panels.CollectionChanged += new NotifyCollectionChangedEventHandler(OnPanelsChanged);
		}

		#region Properties
		/// <summary>
		/// The wizard's panels in their order. The shown panel stays shown while panels are added
		/// or removed; when it is removed, the panel now at its index (or the last) is shown.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ObservableCollection<WizardCtrlPanel> Panels
		{
			get { return m_panels; }
		}

		/// <summary>
		/// The index of the shown panel.
		/// </summary>
		[Browsable(false)]
		public int Index
		{
			get { return m_index; }
		}

		/// <summary>
		/// The button whose click calls GoToNext.
		/// </summary>
		[Category("WizardCtrl"), DefaultValue(null)]
		public Control NextButton
		{
			get { return m_nextButton; }
			set
			{
				if (m_nextButton != null)
				{
					m_nextButton.Click -= new EventHandler(OnNextButtonClick);
				}
				m_nextButton = value;
				if (m_nextButton != null)
				{
					m_nextButton.Click += new EventHandler(OnNextButtonClick);
				}
			}
		}

		/// <summary>
		/// The button whose click calls GoToPrev.
		/// </summary>
		[Category("WizardCtrl"), DefaultValue(null)]
		public Control PrevButton
		{
			get { return m_prevButton; }
			set
			{
				if (m_prevButton != null)
				{
					m_prevButton.Click -= new EventHandler(OnPrevButtonClick);
				}
				m_prevButton = value;
				if (m_prevButton != null)
				{
					m_prevButton.Click += new EventHandler(OnPrevButtonClick);
				}
			}
		}
		#endregion

		#region Navigation
		/// <summary>
		/// Shows the panel at index if PanelChanging allows it. An index outside the panels is
		/// ignored. Returns the index of the panel shown afterwards.
		/// </summary>
		public int GoTo(int index)
		{
			return ChangePanel(index, false);
		}

		/// <summary>
		/// Shows the next panel; on the last panel it asks PanelChanging with equal indexes and,
		/// if allowed, raises Finish. Returns the index of the panel shown afterwards.
		/// </summary>
		public int GoToNext()
		{
			bool last = m_index == m_panels.Count - 1;
			return ChangePanel(last ? m_index : m_index + 1, last);
		}

		/// <summary>
		/// Shows the previous panel; nothing happens on the first. Returns the index of the panel
		/// shown afterwards.
		/// </summary>
		public int GoToPrev()
		{
			return m_index > 0 ? ChangePanel(m_index - 1, false) : m_index;
		}

		private int ChangePanel(int index, bool finish)
		{
			if (index < 0 || index >= m_panels.Count)
			{
				return m_index;
			}

			if (CanChangePanel(new PanelChangingEventArgs(m_index, index)))
			{
				if (index != m_index)
				{
					m_index = index;
					ShowCurrentPanel();
					if (PanelChanged != null)
					{
						PanelChanged(this, new PanelChangedEventArgs(m_index));
					}
				}
				else if (finish && Finish != null)
				{
					Finish(this, new FinishEventArgs());
				}
			}
			return m_index;
		}

		/// <summary>
		/// True when no PanelChanging handler refuses the change.
		/// </summary>
		private bool CanChangePanel(PanelChangingEventArgs eventArgs)
		{
			if (PanelChanging != null)
			{
				foreach (PanelChangingEventHanler handler in PanelChanging.GetInvocationList())
				{
					if (!handler(this, eventArgs))
					{
						return false;
					}
				}
			}
			return true;
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Shows the panel at the current index over the whole wizard and hides the others.
		/// </summary>
		private void ShowCurrentPanel()
		{
			m_current = m_index < m_panels.Count ? m_panels[m_index] : null;
			SuspendLayout();
			if (m_current != null && m_current.Parent != this)
			{
				Controls.Add(m_current);
			}
			foreach (Control control in Controls)
			{
				if (control is WizardCtrlPanel)
				{
					control.Visible = object.ReferenceEquals(control, m_current);
				}
			}
			if (m_current != null)
			{
				m_current.Bounds = DisplayRectangle;
				m_current.BringToFront();
			}
			ResumeLayout(true);
		}

		private void OnPanelsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			int index = m_current != null ? m_panels.IndexOf(m_current) : -1;
			if (index < 0)
			{
				index = Math.Max(0, Math.Min(m_index, m_panels.Count - 1));
			}
			m_index = index;
			ShowCurrentPanel();
		}

		private void OnNextButtonClick(object sender, EventArgs e)
		{
			GoToNext();
		}

		private void OnPrevButtonClick(object sender, EventArgs e)
		{
			GoToPrev();
		}
		#endregion

		#region Overrides
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (m_current != null)
			{
				m_current.Bounds = DisplayRectangle;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// A panel added to the controls but not (yet) the shown one stays hidden.
			if (e.Control is WizardCtrlPanel && !object.ReferenceEquals(e.Control, m_current))
			{
				e.Control.Visible = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				NextButton = null;
				PrevButton = null;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
