using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using selroTo.Api;

namespace selroTo.Windows.Forms
{
    /// <summary>
    /// Shows the cache dump of the open databases, at the cache level chosen in the combo.
    /// </summary>
    public partial class fmDumpView : Form
    {
        private IList<Database> m_lDatabases;

        public fmDumpView(IList<Database> lDatabases)
        {
            InitializeComponent();
            m_lDatabases = lDatabases;
            foreach (CacheLevel level in Enum.GetValues(typeof(CacheLevel)))
            {
                cbLevel.Items.Add(level);
            }
            // Selecting the first level runs the first dump.
            cbLevel.SelectedIndex = 0;
        }

        private void cbLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextDumpWriter writer = new TextDumpWriter();
            foreach (Database db in m_lDatabases)
            {
                // A level the database cannot dump is reported in place of its dump.
                try
                {
                    db.Dump(writer, (CacheLevel)cbLevel.SelectedItem);
                }
                catch (Exception ex)
                {
                    writer.WriteLine(db.Name + ": " + ex.Message);
                }
            }
            txtDump.Text = writer.ToString();
        }

        /// <summary>
        /// Collects the dump as text; each call returns the number of characters written.
        /// </summary>
        private class TextDumpWriter : IDumpWriter
        {
            private StringBuilder m_sbText = new StringBuilder();

            public int WriteLine(string str)
            {
                m_sbText.Append(str).Append(Environment.NewLine);
                return str.Length + Environment.NewLine.Length;
            }

            public int Write(string str)
            {
                m_sbText.Append(str);
                return str.Length;
            }

            public int Write(char ch, int repeat)
            {
                m_sbText.Append(ch, repeat);
                return repeat;
            }

            public override string ToString()
            {
                return m_sbText.ToString();
            }
        }
    }
}
