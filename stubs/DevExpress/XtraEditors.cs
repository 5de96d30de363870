// Stand-in for DevExpress.XtraEditors (forms, buttons, labels and editors): each control is the Windows Forms control it stands for, with the members that the forms set.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor whose value is set as EditValue.
    /// </summary>
    public interface BaseEdit
    {
        /// <summary>
        /// EditValue can only be written here; in DevExpress, BaseEdit is a control class whose
        /// EditValue can also be read.
        /// </summary>
        object EditValue { set; }
    }

    public class FormIconOptions
    {
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class XtraForm : Form
    {
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            // Mono draws no caption that is taller than the button's inner area; the designer's
            // buttons are 19 to 22 pixels high, so the caption may use the border's room.
            Padding = new Padding(0, -3, 0, -3);
        }

        /// <summary>
        /// This setting is stored and ignored, so the button draws its focus rectangle as Windows
        /// Forms decides, not as DevExpress would by this setting.
        /// </summary>
        public DefaultBoolean ShowFocusRectangle { get; set; }
    }

    public class LabelControl : Label
    {
        /// <summary>
        /// This Appearance is not tied to the label, so settings made on it leave the text's font
        /// and colours as they are, unlike in DevExpress.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox, BaseEdit
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();

        public object EditValue
        {
            set { Text = value?.ToString() ?? ""; }
        }

        /// <summary>
        /// With the numeric mask "d" the box takes digits only, and an emptied box reads 0.
        /// </summary>
        public override string Text
        {
            get { return Properties.MaskSettings.DigitsOnly && base.Text.Length == 0 ? "0" : base.Text; }
            set { base.Text = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled |= Properties.MaskSettings.DigitsOnly && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (Properties.MaskSettings.DigitsOnly && !base.Text.All(char.IsDigit))
            {
                Text = new string(base.Text.Where(char.IsDigit).ToArray());
                return;
            }
            base.OnTextChanged(e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            AcceptsReturn = true;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal CheckEdit Owner;

        public string Caption
        {
            set { Owner.Text = value; }
        }
    }

    public class CheckEdit : CheckBox, BaseEdit
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { Owner = this };
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            set { Checked = Convert.ToBoolean(value); }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        internal SpinEdit Owner;

        /// <summary>
        /// This setting is only stored and DecimalPlaces stays 0, so fractions are shown rounded,
        /// while DevExpress takes fractional values when this is true.
        /// </summary>
        public bool IsFloatValue { get; set; }

        public decimal MinValue
        {
            set { Owner.Minimum = Math.Min(value, Owner.Value); }
        }

        /// <summary>
        /// The upper limit; a value already set above it is kept, as the editor keeps its EditValue.
        /// </summary>
        public decimal MaxValue
        {
            set { Owner.Maximum = Math.Max(value, Owner.Value); }
        }
    }

    public class SpinEdit : NumericUpDown, BaseEdit
    {
        public SpinEdit()
        {
            Maximum = decimal.MaxValue;
            Minimum = decimal.MinValue;
            Properties = new RepositoryItemSpinEdit { Owner = this };
        }

        public RepositoryItemSpinEdit Properties { get; }

        public object EditValue
        {
            set { Value = Convert.ToDecimal(value); }
        }
    }

    public class ComboBoxItemCollection
    {
        private readonly ComboBoxEdit owner;

        internal ComboBoxItemCollection(ComboBoxEdit owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Adds the items; an EditValue set before them selects its item.
        /// </summary>
        public void AddRange(object[] items)
        {
            string text = owner.Text;
            owner.Items.AddRange(items);
            owner.EditValue = text;
        }
    }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        internal ComboBoxEdit Owner;

        public ComboBoxItemCollection Items { get; internal set; }

        /// <summary>
        /// DisableTextEditor, the one style the forms set: a list to choose from, with no typing.
        /// </summary>
        public TextEditStyles TextEditStyle
        {
            set
            {
                string text = Owner.Text;
                Owner.DropDownStyle = ComboBoxStyle.DropDownList;
                Owner.EditValue = text;
            }
        }
    }

    public class ComboBoxEdit : ComboBox, BaseEdit
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox { Owner = this };
            Properties.Items = new ComboBoxItemCollection(this);
        }

        public RepositoryItemComboBox Properties { get; }

        /// <summary>
        /// The value shown: selects the item that equals it, else (when typing is allowed) shows it as text.
        /// </summary>
        public object EditValue
        {
            set
            {
                // An unlisted value is dropped once the list is choose-only, whereas a DevExpress
                // ComboBoxEdit keeps and shows any EditValue.
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
                else if (DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    Text = value?.ToString() ?? "";
                }
            }
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemTextEdit
    {
    }

    /// <summary>
    /// A colour picker: the button shows the colour, and a click opens the colour dialog.
    /// </summary>
    public class ColorEdit : Button, BaseEdit
    {
        private Color color = Color.Black;

        public RepositoryItemColorEdit Properties { get; } = new RepositoryItemColorEdit();

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                BackColor = value;
                Text = value.Name;
                ForeColor = value.GetBrightness() < 0.5f ? Color.White : Color.Black;
            }
        }

        public object EditValue
        {
            set { Color = (Color)value; }
        }

        /// <summary>
        /// A click opens the system colour dialog, where the DevExpress ColorEdit is a text editor
        /// that drops down its own palette.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = Color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Color = dialog.Color;
                }
            }
        }
    }

    public class CheckedListBoxItemCollection
    {
        private readonly CheckedListBoxControl owner;

        internal CheckedListBoxItemCollection(CheckedListBoxControl owner)
        {
            this.owner = owner;
        }

        public CheckedListBoxItem this[int index]
        {
            get { return (CheckedListBoxItem)owner.BaseItems[index]; }
        }

        public void AddRange(CheckedListBoxItem[] items)
        {
            foreach (CheckedListBoxItem item in items)
            {
                item.Owner = owner;
                owner.BaseItems.Add(item);
            }
        }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public new CheckedListBoxItemCollection Items { get; }

        internal ObjectCollection BaseItems
        {
            get { return base.Items; }
        }
    }

    public class StepProgressBarItemContentBlock
    {
        internal StepProgressBarItem Owner;

        public string Caption
        {
            set { Owner.Label.Text = value; }
        }
    }

    public class StepProgressBarItem : Component
    {
        internal readonly Label Label = new Label { AutoSize = true };

        public StepProgressBarItem()
        {
            ContentBlock2 = new StepProgressBarItemContentBlock { Owner = this };
        }

        public StepProgressBarItemContentBlock ContentBlock2 { get; }
        public string Name { get; set; }
    }

    public class StepProgressBarItemCollection
    {
        private readonly StepProgressBar owner;

        internal StepProgressBarItemCollection(StepProgressBar owner)
        {
            this.owner = owner;
        }

        public void Add(StepProgressBarItem item)
        {
            owner.AddItem(item);
        }
    }

    /// <summary>
    /// A list of steps, one label each; the steps up to the selected one are shown done, the selected one in bold.
    /// </summary>
    public class StepProgressBar : FlowLayoutPanel, ISupportInitialize
    {
        private readonly System.Collections.Generic.List<StepProgressBarItem> items = new System.Collections.Generic.List<StepProgressBarItem>();

        public StepProgressBar()
        {
            Items = new StepProgressBarItemCollection(this);
        }

        public StepProgressBarItemCollection Items { get; }

        public Orientation Orientation
        {
            set { FlowDirection = value == Orientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        }

        /// <summary>
        /// Set on the control's own thread.
        /// </summary>
        public int SelectedItemIndex
        {
            set
            {
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].Label.ForeColor = i <= value ? Color.FromArgb(4, 13, 225) : Color.Gray;
                    items[i].Label.Font = new Font(Font, i == value ? FontStyle.Bold : FontStyle.Regular);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void AddItem(StepProgressBarItem item)
        {
            items.Add(item);
            item.Label.ForeColor = Color.Gray;
            item.Label.Margin = new Padding(3, 8, 3, 8);
            Controls.Add(item.Label);
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// A wait indicator: shows its Caption above its Description.
    /// </summary>
    public class ProgressPanel : Panel
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(SystemFonts.DefaultFont.FontFamily, 10f, FontStyle.Bold) };
        private readonly Label description = new Label { Dock = DockStyle.Fill, AutoEllipsis = true };

        public ProgressPanel()
        {
            Controls.Add(description);
            Controls.Add(caption);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// This setting is only stored and no animation is drawn, unlike the DevExpress panel,
        /// which animates a wait indicator of this type.
        /// </summary>
        public DevExpress.Utils.Animation.WaitingAnimatorType WaitAnimationType { get; set; }

        public string Caption
        {
            set { caption.Text = value; }
        }

        public string Description
        {
            set { description.Text = value; }
        }
    }
}
