// Example of selroTo.Windows.Forms: one form showing its controls on a dimension of a database opened through Factory.Databases.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using selroTo.Api;
using selroTo.Excel.garroRen;
using selroTo.ReportingObjects;
using selroTo.Windows.Forms;

namespace FormsExample
{
    static class Program
    {
        /// <summary>
        /// FormsExample.exe HOST:PORT DATABASE DIMENSION [USER PASSWORD], e.g. 127.0.0.1:34323 Sales Product
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: FormsExample.exe HOST:PORT DATABASE DIMENSION [USER PASSWORD]");
                return 2;
            }
            Database db = Factory.Databases.Open(Provider.selroTo, args[0], args[1], args.Length > 3 ? args[3] : "", args.Length > 4 ? args[4] : "");
            Dimension dimension = db.Dimensions[args[2]];
            // the pivot of the first cube holding the dimension, as the slice wizard starts it
            Cube cube = db.Cubes.FirstOrDefault(c => c.Dimensions.Contains(dimension.Id));
            Application.Run(new ExampleForm(dimension, cube == null ? null : new selroTo.Excel.garroRen.Slice(db, cube.Id).pPivot));
            db.Close();
            return 0;
        }
    }

    /// <summary>
    /// ucMemberSelection and ucMultipleMemberSelection on one dimension, ucSliceDimMemberSetup on the pivot of a
    /// cube, and what each hands to its caller.
    /// </summary>
    class ExampleForm : Form
    {
        private readonly ucMemberSelection m_ucMember = new ucMemberSelection();
        private readonly ucMultipleMemberSelection m_ucList = new ucMultipleMemberSelection();
        private readonly ucSliceDimMemberSetup m_ucPivot = new ucSliceDimMemberSetup();
        private readonly Label m_lblSelection = new Label { Dock = DockStyle.Bottom, Height = 44,
            Text = "Right-click a row or column dimension of the pivot for its members, drag dimensions between its lists." };

        public ExampleForm(Dimension dimension, Pivot pivot)
        {
            Text = "selroTo.Windows.Forms: " + dimension.Name;
            ClientSize = new Size(1250, 940);
            m_ucMember.dDimension = m_ucList.dDimension = dimension;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel.Controls.Add(Box("ucMemberSelection: " + dimension.Name, m_ucMember));
            if (pivot != null)
            {
                m_ucPivot.pPivot = pivot;
                m_ucPivot.ShowPivotButtons = true;
                panel.Controls.Add(Box("ucSliceDimMemberSetup: pivot of cube " + pivot.Cube.Name, m_ucPivot));
                Load += (s, e) => m_ucPivot.RefreshPivotDisplay();
            }
            panel.Controls.Add(Box("ucMultipleMemberSelection: " + dimension.Name, m_ucList));
            Button show = new Button { Text = "Show selection", Dock = DockStyle.Bottom };
            show.Click += (s, e) => ShowSelection(pivot != null);
            Controls.Add(panel);
            Controls.Add(show);
            Controls.Add(m_lblSelection);
        }

        private static GroupBox Box(string title, Control control)
        {
            control.Location = new Point(6, 18);
            return new GroupBox { Text = title, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Controls = { control } };
        }

        private void ShowSelection(bool withPivot)
        {
            m_lblSelection.Text = "member: " + (m_ucMember.SelectedMember == null ? "-" : m_ucMember.SelectedMember.Name)
                + "    list: " + string.Join(";", m_ucList.SelectedMembers.Select(m => m.Name));
            if (withPivot)
                m_lblSelection.Text += Environment.NewLine + "pivot: " + string.Join("    ", m_ucPivot.pPivot.Dimensions.Select(d => d.Name + " "
                    + d.Position + (d.Position == ReportDimensionType.Page ? "" : "(" + d.iStackedIndex + ")") + " " + ReportDimension.FormatMemberSelection(d, true)));
        }
    }
}
