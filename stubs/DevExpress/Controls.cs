// Stand-in for DevExpress.XtraEditors.Controls and Repository (editor buttons, list items, editor properties): holders of what the designer code sets.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum TextEditStyles
    {
        DisableTextEditor
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
        }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    /// <summary>
    /// One item of a CheckedListBoxControl; its CheckState is the list box's own check state for it.
    /// </summary>
    public class CheckedListBoxItem
    {
        internal CheckedListBox Owner;

        public CheckedListBoxItem(object value, string description)
        {
            Description = description;
        }

        public string Description { get; }

        public CheckState CheckState
        {
            get { return Owner == null ? CheckState.Unchecked : Owner.GetItemCheckState(Owner.Items.IndexOf(this)); }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class MaskSettings
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Set(string name, object value)
        {
            values[name] = value;
        }

        /// <summary>
        /// True for the numeric mask "d": whole numbers only.
        /// </summary>
        internal bool DigitsOnly
        {
            get { return values.TryGetValue("mask", out object mask) && "d".Equals(mask); }
        }
    }

    public class RepositoryItem : ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public bool UseMaskAsDisplayFormat { get; set; }
        public DevExpress.XtraEditors.Controls.EditorButtonCollection Buttons { get; } = new DevExpress.XtraEditors.Controls.EditorButtonCollection();
    }
}
