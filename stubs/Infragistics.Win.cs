// Stand-in for the Infragistics Windows Forms controls that frmMaster uses (a commercial
// library that no registry here serves). Only the members that frmMaster calls; each hands
// on to Windows Forms. Look settings that nothing reads back are kept and not drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum UIElementBorderStyle { Solid, Dotted }
    public enum DefaultableBoolean { False }
    public enum GradientStyle { Vertical, Horizontal }
    public enum GradientAlignment { Element }
    public enum TextTrimming { EllipsisCharacter }
    public enum HeaderStyle { WindowsXPCommand }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum CellClickAction { EditAndSelectText }
    public enum HeaderClickAction { SortMulti }
    public enum ScrollBounds { ScrollToFill }
    public enum ScrollStyle { Immediate }
    public enum ViewStyleBand { OutlookGroupBy }

    /// <summary>A grid that shows the rows of its DataSource.</summary>
    public class UltraGrid : DataGridView
    {
        /// <summary>
        /// Unlike the Infragistics UltraGrid, which is its own control and not a DataGridView, this
        /// grid is a read-only DataGridView with no new-row line, whatever CellClickAction is
        /// stored in DisplayLayout.Override.
        /// </summary>
        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        public UltraGridLayout DisplayLayout { get; private set; }
    }

    public class UltraGridLayout
    {
        private readonly UltraGrid grid;

        public UltraGridLayout(UltraGrid grid)
        {
            this.grid = grid;
            GroupByBox = new GroupByBox();
            Override = new UltraGridOverride();
        }

        /// <summary>The grid has one band: its DataSource's table.</summary>
        public UltraGridBand[] Bands { get { return new[] { new UltraGridBand(grid) }; } }

        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; private set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; private set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public class UltraGridBand
    {
        private readonly UltraGrid grid;

        public UltraGridBand(UltraGrid grid)
        {
            this.grid = grid;
        }

        public ColumnsCollection Columns { get { return new ColumnsCollection(grid); } }
    }

    public class ColumnsCollection
    {
        private readonly UltraGrid grid;

        public ColumnsCollection(UltraGrid grid)
        {
            this.grid = grid;
        }

        public UltraGridColumn this[string key] { get { return new UltraGridColumn(grid.Columns[key]); } }
    }

    public class UltraGridColumn
    {
        private readonly DataGridViewColumn column;

        public UltraGridColumn(DataGridViewColumn column)
        {
            this.column = column;
        }

        public bool Hidden
        {
            get { return !column.Visible; }
            set { column.Visible = !value; }
        }

        public int Width
        {
            get { return column.Width; }
            set { column.Width = value; }
        }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : ProgressBar
    {
    }
}

namespace Infragistics.Win.Misc
{
    public enum AnimationSpeed { Medium }
    public enum AnimationStyle { Scroll }
    public enum MultipleWindowDisplayStyle { Tiled }
    public enum DesktopAlertStyle { WindowsLive }

    public class DesktopAlertLinkClickedEventArgs : EventArgs
    {
    }

    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

    /// <summary>Shows a small alert window at the corner of the screen; a click on its text raises DesktopAlertLinkClicked.</summary>
    public class UltraDesktopAlert : Component, ISupportInitialize
    {
        public UltraDesktopAlert(IContainer container)
        {
            container.Add(this);
        }

        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;

        public AnimationSpeed AnimationSpeed { get; set; }
        public AnimationStyle AnimationStyleAutoClose { get; set; }
        public AnimationStyle AnimationStyleShow { get; set; }
        public MultipleWindowDisplayStyle MultipleWindowDisplayStyle { get; set; }
        public float Opacity { get; set; }
        public DesktopAlertStyle Style { get; set; }

        /// <summary>
        /// Unlike the Infragistics UltraDesktopAlert, this opens a plain top-most tool window at
        /// the bottom right of the primary screen's working area, with no animation, opacity or
        /// automatic closing; it stays open until it is closed or its link is clicked.
        /// </summary>
        public void Show(string caption, string text)
        {
            Form window = new Form();
            window.Text = caption;
            window.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            window.ShowInTaskbar = false;
            window.TopMost = true;
            window.StartPosition = FormStartPosition.Manual;
            window.Size = new Size(260, 90);
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            window.Location = new Point(screen.Right - window.Width, screen.Bottom - window.Height);

            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.Dock = DockStyle.Fill;
            link.LinkClicked += delegate
            {
                if (DesktopAlertLinkClicked != null)
                    DesktopAlertLinkClicked(this, new DesktopAlertLinkClickedEventArgs());
                window.Close();
            };
            window.Controls.Add(link);
            window.Show();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
