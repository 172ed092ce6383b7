namespace TelbeLia.Objects
{
	/// <summary>
	/// A print job of a lab order, as the database holds it.
	/// </summary>
	public class JobData
	{
		protected long m_id = 0;
		protected long m_parentId = 0;
		protected long m_outputSetId = 0;
		protected string m_paperSurface = string.Empty;
		protected long m_machineId = 0;
		protected double m_machineWidth = 0;
		protected int m_copies = 0;

		/// <summary>Database id of the job.</summary>
		public long ID
		{
			get { return m_id; }
			set { m_id = value; }
		}
		/// <summary>Database id of the job this one was made from.</summary>
		public long ParentId
		{
			get { return m_parentId; }
			set { m_parentId = value; }
		}
		/// <summary>Database id of the output set (paper size) the job prints on.</summary>
		public long OutputSetId
		{
			get { return m_outputSetId; }
			set { m_outputSetId = value; }
		}
		/// <summary>Paper surface the job prints on.</summary>
		public string PaperSurface
		{
			get { return m_paperSurface; }
			set { m_paperSurface = value; }
		}
		/// <summary>Database id of the machine that prints the job.</summary>
		public long MachineId
		{
			get { return m_machineId; }
			set { m_machineId = value; }
		}
		/// <summary>Paper width of the machine used for the job.</summary>
		public double MachineWidth
		{
			get { return m_machineWidth; }
			set { m_machineWidth = value; }
		}
		/// <summary>Number of copies printed.</summary>
		public int Copies
		{
			get { return m_copies; }
			set { m_copies = value; }
		}
	}
}
