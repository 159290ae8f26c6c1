// Stand-in for the DSkin members that part 003's screens use (the bid-check launcher, progress, summary and
// result windows): the skinned form's caption settings, panel, base control, tab control, list box, grid list,
// scroll bars, gradient brush, and the tree view whose rows are node templates; and the DirectUI controls. Each
// one is the WinForms control it imitates. A tree view stacks one row per visible node, the row holding an
// instance of the node's template; a DirectUI control raises its click with DuiMouseEventArgs, also when one of
// its children is clicked (OriginalSource is the child).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Forms
{
    public partial class DSkinForm
    {
        public Color CaptionColor { get; set; }
        public Font CaptionFont { get; set; }
        public int CaptionHeight { get; set; }
        public Point CaptionOffset { get; set; }
        public bool DrawIcon { get; set; }
        public Color ShadowColor { get; set; }
        public bool ShowShadow { get; set; }

        /// <summary>The skinned form draws its caption text inside its own top area.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (CaptionFont != null && !string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, CaptionFont, CaptionOffset, CaptionColor);
            }
        }
    }
}

namespace DSkin.Common
{
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinToolTip
    {
        public DSkinToolTip(IContainer container) : this()
        {
            container.Add(this);
        }

        public DSkinToolTip()
        {
            // An owner-drawn tip draws itself: background, border and text.
            Draw += (s, e) => { e.DrawBackground(); e.DrawBorder(); e.DrawText(); };
        }

        public TextRenderingHint TextRenderingHint { get; set; }
        public Color Border { get; set; }
    }

    public partial class DSkinButton
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A pure-colour skin button is filled with its base colour.
            if (IsPureColor && BaseColor.A == 255)
            {
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 0;
                BackColor = BaseColor;
            }
        }
    }

    public partial class DSkinBorders
    {
        public int AllWidth { get; set; }
        public int BottomWidth { get; set; }
        public int TopWidth { get; set; }
    }

    public partial class DuiBackgroundRender
    {
        public Color BorderColor { get; set; }
        public int Radius { get; set; }
        public bool RenderBorders { get; set; }
    }

    public partial class DSkinProgressBar
    {
        public DuiBackgroundRender DuiBackgroundRender { get; } = new DuiBackgroundRender();
        public ContentAlignment TextAlign { get; set; }
        public TextEffects TextEffect { get; set; }
    }

    public partial class DSkinPanel : Panel
    {
        public DSkinBorders Borders { get; } = new DSkinBorders();
        public Image RightBottom { get; set; }
    }

    public class DSkinUserControl : UserControl
    {
    }

    /// <summary>The colours a skinned tab control draws its parts with.</summary>
    public class DSkinTabSkin
    {
        public DSkinTabBorder Border { get; } = new DSkinTabBorder();
    }

    public class DSkinTabBorder
    {
        public DSkinTabBorderColors Normal { get; } = new DSkinTabBorderColors();
    }

    public class DSkinTabBorderColors
    {
        public Color Left { get; set; } = Color.White;
    }

    public partial class DSkinTabControl : TabControl
    {
        public DSkinTabSkin Skin { get; } = new DSkinTabSkin();
    }

    public partial class DSkinTabPage : TabPage
    {
    }

    /// <summary>A skinned list box: a scrolling panel that stacks its item controls from the top, in order.</summary>
    public class DSkinListBox : Panel, ISupportInitialize
    {
        public DSkinListBox()
        {
            AutoScroll = true;
            Items = new DuiControlCollection(this);
        }

        public DuiControlCollection Items { get; }
        public DuiScrollBar InnerScrollBar { get; } = new DuiScrollBar();
        public int ScrollBarWidth { get; set; }
        public bool SmoothScroll { get; set; }
        public double Value { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BlendColor
    {
        public Color Color { get; set; }
        public float Position { get; set; }
    }

    public partial class DSkinLinearGradientBrush : Component
    {
        public DSkin.Common.Collection<BlendColor> BlendColors { get; } = new DSkin.Common.Collection<BlendColor>();
        public bool GammaCorrection { get; set; }
        public int Width { get; set; }
        public WrapMode WrapMode { get; set; }
    }

    public partial class DSkinGridListColumn
    {
        /// <summary>A skinned column takes any width; the WinForms column under it is at least its minimum wide.</summary>
        public new int Width
        {
            get { return base.Width; }
            set { base.Width = Math.Max(value, MinimumWidth); }
        }
    }

    public partial class DSkinGridList
    {
        private object dataSource;

        public DuiScrollBar VScrollBar { get; } = new DuiScrollBar();
        public DuiScrollBar HScrollBar { get; } = new DuiScrollBar();
        public DuiBaseControl InnerDuiControl { get; } = new DuiBaseControl();
        public DuiBaseControl InnerColumnHeadBaseControl { get; } = new DuiBaseControl();
        public DSkinButton LastPageButton { get; } = new DSkinButton();
        public DSkinButton NextPageButton { get; } = new DSkinButton();
        public object SelectedItem { get; set; }
        public bool ColumnFill { get; set; }
        public int PageSize { get; set; }
        public bool Sortable { get; set; }

        public int HeaderHeight
        {
            get { return ColumnHeadersHeight; }
            set { ColumnHeadersHeight = value; }
        }

        public Color HeaderForeColor
        {
            get { return ColumnHeadersDefaultCellStyle.ForeColor; }
            set { ColumnHeadersDefaultCellStyle.ForeColor = value; }
        }

        /// <summary>Any object: a list's rows are shown, anything else shows no rows.</summary>
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                base.DataSource = value is IList || value is IListSource ? value : null;
            }
        }

        /// <summary>The named property of the selected row's object, or null when no row is selected.</summary>
        public object GetSelectedRowPropertyValue(string propertyName)
        {
            if (CurrentRow == null || CurrentRow.DataBoundItem == null)
            {
                return null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(CurrentRow.DataBoundItem)[propertyName];
            return property == null ? null : property.GetValue(CurrentRow.DataBoundItem);
        }
    }

    /// <summary>A tree whose rows are node templates, stacked from the top: one row per node whose parents are all open.</summary>
    public class DSkinTreeView : Panel
    {
        public DSkinTreeView()
        {
            AutoScroll = true;
            Nodes = new DSkinTreeViewNodeCollection(this);
        }

        public DSkinTreeViewNodeCollection Nodes { get; }

        /// <summary>Gives the node and its children their rows (raising each template's Load) and lays the rows out.</summary>
        internal void Attach(DSkinTreeViewNode node)
        {
            if (node.Item == null)
            {
                Type type = node.RowTemplate ?? node.Template ?? typeof(DSkinTreeViewNodeTemplate);
                DSkinTreeViewNodeTemplate template = (DSkinTreeViewNodeTemplate)Activator.CreateInstance(type);
                template.Node = node;
                DuiBaseControl item = new DuiBaseControl();
                item.Height = template.Height;
                item.Controls.Add(template);
                node.Item = item;
                Controls.Add(item);
                template.RaiseLoad();
            }
            foreach (DSkinTreeViewNode child in node.Nodes)
            {
                Attach(child);
            }
            LayoutRows();
        }

        internal void LayoutRows()
        {
            int y = AutoScrollPosition.Y;
            foreach (DSkinTreeViewNode node in Nodes)
            {
                y = LayoutRow(node, y, true, 0);
            }
        }

        private int LayoutRow(DSkinTreeViewNode node, int y, bool visible, int depth)
        {
            if (node.Item != null)
            {
                node.Item.Visible = visible;
                if (visible)
                {
                    DSkinTreeViewNodeTemplate template = node.Control;
                    template.Left = template.AutoOffset ? depth * 16 : 0;
                    node.Item.SetBounds(0, y, Math.Max(ClientSize.Width, template.Right), template.Height);
                    y += template.Height;
                }
            }
            foreach (DSkinTreeViewNode child in node.Nodes)
            {
                y = LayoutRow(child, y, visible && node.IsOpen, depth + 1);
            }
            return y;
        }
    }

    public class DSkinTreeViewNodeCollection : System.Collections.ObjectModel.Collection<DSkinTreeViewNode>
    {
        private readonly object owner;

        public DSkinTreeViewNodeCollection(object owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, DSkinTreeViewNode item)
        {
            base.InsertItem(index, item);
            item.ParentNode = owner;
            DSkinTreeView tree = item.TreeView;
            if (tree != null)
            {
                tree.Attach(item);
            }
        }
    }

    public class DSkinTreeViewNode
    {
        public DSkinTreeViewNode()
        {
            Nodes = new DSkinTreeViewNodeCollection(this);
        }

        public DSkinTreeViewNode(string text) : this()
        {
            Text = text;
        }

        public string Text { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int Level { get; set; }
        /// <summary>The template of the node's row.</summary>
        public Type Template { get; set; }
        public Type RowTemplate { get; set; }
        public DSkinTreeViewNodeCollection Nodes { get; }
        /// <summary>The node's parent node, or the tree view for a root node.</summary>
        public object ParentNode { get; internal set; }
        public bool IsOpen { get; private set; }
        /// <summary>The row: its first control is the node's template.</summary>
        public DuiBaseControl Item { get; internal set; }

        public DSkinTreeViewNodeTemplate Control
        {
            get { return Item == null ? null : (DSkinTreeViewNodeTemplate)Item.Controls[0]; }
        }

        public DSkinTreeView TreeView
        {
            get
            {
                object parent = ParentNode;
                while (parent is DSkinTreeViewNode)
                {
                    parent = ((DSkinTreeViewNode)parent).ParentNode;
                }
                return parent as DSkinTreeView;
            }
        }

        public void Open()
        {
            IsOpen = true;
            TreeView?.LayoutRows();
        }

        public void Close()
        {
            IsOpen = false;
            TreeView?.LayoutRows();
        }

        public void Expand()
        {
            Open();
        }
    }

    /// <summary>A tree row's control; the plain template shows the node's text.</summary>
    public class DSkinTreeViewNodeTemplate : DuiBaseControl
    {
        public DSkinTreeViewNodeTemplate()
        {
            Size = new Size(200, 24);
        }

        public DSkinTreeViewNode Node { get; internal set; }
        public bool AutoOffset { get; set; } = true;

        public DSkinTreeView TreeView
        {
            get { return Node == null ? null : Node.TreeView; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (GetType() == typeof(DSkinTreeViewNodeTemplate) && Node != null)
            {
                TextRenderer.DrawText(e.Graphics, Node.Text, Font, new Point(4, 4), ForeColor);
            }
        }
    }
}

namespace DSkin.DirectUI
{
    public enum TextEffects
    {
        None,
        Shadow,
        Glow
    }

    public partial class Borders
    {
        public Color AllColor { get; set; }
        public int AllWidth { get; set; }
        public Color BottomColor { get; set; }
        public int BottomWidth { get; set; }
        public Color TopColor { get; set; }
    }

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseEventArgs e, object originalSource) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            OriginalSource = originalSource;
        }

        /// <summary>The control that was clicked: this control or one of its children.</summary>
        public object OriginalSource { get; }
    }

    /// <summary>A DirectUI control: a WinForms control hosting its children. A click on it or on a child raises its MouseClick.</summary>
    public class DuiBaseControl : Control
    {
        public DuiBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Borders Borders { get; } = new Borders();
        public bool BitmapCache { get; set; }
        public bool DesignModeCanResize { get; set; }

        public new event EventHandler<DuiMouseEventArgs> MouseClick;
        public event EventHandler Load;

        internal void RaiseLoad()
        {
            Load?.Invoke(this, EventArgs.Empty);
        }

        private bool laidOut;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // It starts with no size: its anchored children take their distances to its edges once it has one,
            // so they stay where the designer puts them.
            if (!laidOut && !Size.IsEmpty)
            {
                laidOut = true;
                foreach (Control child in Controls)
                {
                    AnchorStyles anchor = child.Anchor;
                    child.Anchor = AnchorStyles.None;
                    child.Anchor = anchor;
                }
            }
            base.OnLayout(levent);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            MouseClick?.Invoke(this, new DuiMouseEventArgs(e, this));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // A child's click reaches its parent too.
            e.Control.MouseClick += ChildMouseClick;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.MouseClick -= ChildMouseClick;
            base.OnControlRemoved(e);
        }

        private void ChildMouseClick(object sender, MouseEventArgs e)
        {
            MouseClick?.Invoke(this, new DuiMouseEventArgs(e, sender));
        }
    }

    public class DuiScrollBar : DuiBaseControl
    {
        public bool ShowArrow { get; set; }
        public bool Fillet { get; set; }
        public Color ArrowNormalColor { get; set; }
        public Color ArrowHoverColor { get; set; }
        public Color ArrowPressColor { get; set; }
        public Color ScrollBarNormalColor { get; set; }
        public Color ScrollBarHoverColor { get; set; }
        public Color ScrollBarPressColor { get; set; }
        public Orientation Orientation { get; set; }
        public Padding ScrollBarPartitionWidth { get; set; }
        public int LargeChange { get; set; }
        public int Maximum { get; set; }
        public int SmallChange { get; set; }
    }

    /// <summary>The items of a list box: each control is stacked under the ones before it.</summary>
    public class DuiControlCollection : System.Collections.ObjectModel.Collection<Control>
    {
        private readonly Control owner;

        public DuiControlCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Control item)
        {
            base.InsertItem(index, item);
            owner.Controls.Add(item);
            // Docked controls are laid out from the back of the z-order, so the newest goes to the front to sit last.
            item.BringToFront();
        }

        protected override void RemoveItem(int index)
        {
            owner.Controls.Remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            owner.Controls.Clear();
            base.ClearItems();
        }
    }

    public class DuiLabel : Label
    {
        private static readonly ToolTip Tip = new ToolTip();
        private string toolTip;

        public bool DesignModeCanResize { get; set; }
        public Color EffectColor { get; set; }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; Tip.SetToolTip(this, value); }
        }
    }
}
