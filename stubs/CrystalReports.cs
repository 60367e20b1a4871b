// Stand-in for the Crystal Reports runtime (a report renderer that no registry serves): the
// ReportDocument and CrystalReportViewer members that viewReport and report_detail call. It
// renders nothing; the viewer lists the template's file name and each parameter with its value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        public string FileName = "";
        public readonly Dictionary<string, object> ParameterValues = new Dictionary<string, object>();

        /// <summary>Opens the template file; a missing or unreadable file fails the load.</summary>
        public void Load(string filename)
        {
            try
            {
                using (File.OpenRead(filename)) { }
            }
            catch (Exception ex)
            {
                throw new Exception("Load report failed: " + ex.Message, ex);
            }
            FileName = filename;
        }

        public void SetParameterValue(string name, object val)
        {
            ParameterValues[name] = val;
        }

        public void Dispose()
        {
            ParameterValues.Clear();
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : TextBox
    {
        private object reportSource;

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        public string SelectionFormula { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        public CrystalReportViewer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                StringBuilder text = new StringBuilder();
                CrystalDecisions.CrystalReports.Engine.ReportDocument rd = value as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                if (rd != null)
                {
                    text.Append(Path.GetFileName(rd.FileName.Replace('\\', '/'))).Append("\r\n");
                    foreach (KeyValuePair<string, object> p in rd.ParameterValues)
                    {
                        text.Append(p.Key).Append(" = ").Append(p.Value).Append("\r\n");
                    }
                }
                Text = text.ToString();
            }
        }
    }
}
