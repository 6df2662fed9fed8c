// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, a report renderer no package serves): it lays out
// no report definition (.rdlc); RefreshReport shows the report's parameters and, one tab each, the data sources
// as they were handed to it.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// 报表参数
    /// </summary>
    public class ReportParameter
    {
        /// <summary>
        /// Holds one string in Value, set only by this constructor, whereas the library's class
        /// keeps a collection of values in Values.
        /// </summary>
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>
    /// 报表数据源:名称与数据表
    /// </summary>
    public class ReportDataSource
    {
        /// <summary>
        /// Takes only a DataTable, and Value cannot be changed afterwards, whereas the library's
        /// Value is a settable object that also accepts other kinds of data.
        /// </summary>
        public ReportDataSource(string name, DataTable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public DataTable Value { get; private set; }
    }

    /// <summary>
    /// 本地报表:报表名、参数(后设的值替换先设的)与数据源
    /// </summary>
    public class LocalReport
    {
        private readonly List<ReportParameter> m_Parameters = new List<ReportParameter>();
        private readonly Collection<ReportDataSource> m_DataSources = new Collection<ReportDataSource>();

        /// <summary>
        /// 报表定义的资源名(此处只显示,不读取)
        /// </summary>
        public string ReportEmbeddedResource { get; set; }

        /// <summary>
        /// 数据源;同名的数据源取最先加入的一个
        /// </summary>
        public Collection<ReportDataSource> DataSources
        {
            get { return m_DataSources; }
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                int index = m_Parameters.FindIndex(o => o.Name == p.Name);
                if (index >= 0)
                    m_Parameters[index] = p;
                else
                    m_Parameters.Add(p);
            }
        }

        internal IEnumerable<ReportParameter> Parameters
        {
            get { return m_Parameters; }
        }
    }

    /// <summary>
    /// 报表查看器:上方列出参数,下方每个数据源一页表格(刷新时的数据)
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly LocalReport m_LocalReport = new LocalReport();
        private readonly TextBox m_Parameters = new TextBox();
        private readonly TabControl m_Tables = new TabControl();

        public ReportViewer()
        {
            m_Parameters.Multiline = true;
            m_Parameters.ReadOnly = true;
            m_Parameters.ScrollBars = ScrollBars.Vertical;
            m_Parameters.Dock = DockStyle.Top;
            m_Tables.Dock = DockStyle.Fill;
            Controls.Add(m_Tables);
            Controls.Add(m_Parameters);
        }

        public LocalReport LocalReport
        {
            get { return m_LocalReport; }
        }

        /// <summary>
        /// These flags are only stored and change nothing on screen, whereas in the library they
        /// show or hide parts of the viewer and its prompts.
        /// </summary>
        public bool ShowBackButton { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }

        /// <summary>
        /// 按当前参数与数据源重新显示(表格绑定数据源本身:如真报表在返回后才渲染,刷新之后填入的行也显示)
        /// </summary>
        public void RefreshReport()
        {
            List<string> lines = new List<string> { m_LocalReport.ReportEmbeddedResource };
            lines.AddRange(m_LocalReport.Parameters.Select(p => p.Name + ": " + p.Value));
            m_Parameters.Lines = lines.ToArray();
            m_Parameters.Height = (m_Parameters.Font.Height + 2) * System.Math.Min(lines.Count, 8) + 8;

            m_Tables.TabPages.Clear();
            foreach (ReportDataSource ds in m_LocalReport.DataSources.GroupBy(o => o.Name).Select(g => g.First()))
            {
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.DataSource = ds.Value;
                TabPage page = new TabPage(ds.Name);
                page.Controls.Add(grid);
                m_Tables.TabPages.Add(page);
            }
        }
    }
}
