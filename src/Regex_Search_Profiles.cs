/*
 * Lets the user tick named groups of patterns and, when the window closes, builds a line-separated
 * list of the matching regular expressions in ReturnText for the search form to append to its
 * pattern box.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Resources;
using SwiftToolkit;

namespace Swift_Toolkit
{
    public partial class Regex_Search_Profiles : XtraForm
    {
        public Regex_Search_Profiles()
        {
            InitializeComponent();
        }

        public string ReturnText { get; set; }

        private void Regex_Search_Profiles_Load(object sender, EventArgs e)
        {

        }

        private void Regex_Search_Profiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Starting with a line break keeps the first added pattern off the end of any existing
            // text; if nothing is ticked, ReturnText is just that line break.
            string returnProfiles = Environment.NewLine;
            // The indexes follow the designer's item order, with Dates at 0 through URLs at 6, so
            // reordering or inserting items there changes which patterns are returned.
            if (RegexList.Items[0].CheckState == CheckState.Checked)
            {
                // Six date layouts are added, and the extra "\r\n" leaves a blank line after this
                // group.
                returnProfiles += @"\d{2}/\d{2}/\d{4}" + Environment.NewLine + @"\d{4}-\d{2}-\d{2}" + Environment.NewLine + @"[A-Za-z]{3}\s\d{2},\s\d{4}" + Environment.NewLine + @"\d{2}\-\s?[A-Za-z]{3}\-\s?\d{4}" + Environment.NewLine + @"\d{2}\s[A-Za-z]{3}\.\s\d{4}" + Environment.NewLine + @"\d{1,2}\s(?:January|February|March|April|May|June|July|August|September|October|November|December)\s\d{4}" + "\r\n" + Environment.NewLine;
            }
            if (RegexList.Items[1].CheckState == CheckState.Checked)
            {
                // The second ID pattern only adds a _N suffix, so text matching it also contains a
                // match for the first pattern and produces two rows in the search.
                returnProfiles += @"[A-Z]{3}.[0-9]{3,4}.[0-9]{3,4}.[0-9]{3,4}" + Environment.NewLine + @"[A-Z]{3}.[0-9]{3,4}.[0-9]{3,4}.[0-9]{3,4}_N" + Environment.NewLine;
            }
            if (RegexList.Items[2].CheckState == CheckState.Checked)
            {
                returnProfiles += @"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b" + Environment.NewLine;
            }
            if (RegexList.Items[3].CheckState == CheckState.Checked)
            {
                returnProfiles += @"\b[A-Z][a-z]+\s[A-Z][a-z]+\b" + Environment.NewLine;
            }
            if (RegexList.Items[4].CheckState == CheckState.Checked)
            {
                returnProfiles += @"\d+\s[A-Za-z]+\s[A-Za-z]+\s(?:Street|Str|Rd|Road|Ave|Avenue)\b" + Environment.NewLine;
            }
            if (RegexList.Items[5].CheckState == CheckState.Checked)
            {
                // The pattern matches a leading +61 or 0, then one digit from 2 to 9, then eight
                // digits; the form starting with 0 is ten digits long.
                returnProfiles += @"(?:\+61|0)[2-9]\d{8}\b" + Environment.NewLine;
            }
            if (RegexList.Items[6].CheckState == CheckState.Checked)
            {
                returnProfiles += @"\b(?:https?://|www\.)\S+\b" + Environment.NewLine;
            }
            ReturnText = returnProfiles;
        }

        private void Regex_Search_Profiles_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
