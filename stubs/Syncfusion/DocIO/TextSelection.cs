// Stand-in for Syncfusion.DocIO.DLS's found text (TextSelection, WTextRange, its character format): DocumentFormat.OpenXml runs do the work.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
    public enum UnderlineStyle
    {
        Single
    }

    /// <summary>
    /// One match of a search: the whole runs it covers, in order.
    /// </summary>
    public class TextSelection
    {
        private List<Run> runs;

        internal TextSelection(List<Run> runs)
        {
            this.runs = runs;
        }

        /// <summary>
        /// Merges the match's runs into its first, which keeps its formatting and takes the
        /// match's whole text.
        /// </summary>
        public WTextRange GetAsOneRange()
        {
            WTextRange range = new WTextRange(runs[0]);
            range.Text = string.Concat(runs.Select(run => new WTextRange(run).Text));
            foreach (Run run in runs.Skip(1))
            {
                run.Remove();
            }
            runs = new List<Run> { runs[0] };
            return range;
        }
    }

    public class WTextRange
    {
        internal readonly Run Run;

        internal WTextRange(Run run)
        {
            Run = run;
            CharacterFormat = new WCharacterFormat(run);
        }

        public string Text
        {
            get { return string.Concat(Run.ChildElements.Select(WordDocument.ValueOf)); }
            set
            {
                foreach (OpenXmlElement piece in Run.ChildElements.Where(e => WordDocument.ValueOf(e) != null).ToList())
                {
                    piece.Remove();
                }
                Run.Append(new Text(value) { Space = SpaceProcessingModeValues.Preserve });
            }
        }

        public WCharacterFormat CharacterFormat { get; }
    }

    /// <summary>
    /// The run's own formatting. The tools only set it, so there is nothing to read back.
    /// </summary>
    public class WCharacterFormat
    {
        private readonly Run run;

        internal WCharacterFormat(Run run)
        {
            this.run = run;
        }

        private RunProperties Properties
        {
            get { return run.RunProperties ?? run.PrependChild(new RunProperties()); }
        }

        public bool Bold
        {
            set { Properties.Bold = new DocumentFormat.OpenXml.Wordprocessing.Bold { Val = value }; }
        }

        public bool Italic
        {
            set { Properties.Italic = new DocumentFormat.OpenXml.Wordprocessing.Italic { Val = value }; }
        }

        public bool Strikeout
        {
            set { Properties.Strike = new Strike { Val = value }; }
        }

        /// <summary>
        /// Single, the one style the tools set.
        /// </summary>
        public UnderlineStyle UnderlineStyle
        {
            set { Properties.Underline = new Underline { Val = UnderlineValues.Single }; }
        }

        /// <summary>
        /// Shades the text with the exact colour, where Word's highlight offers only a few.
        /// </summary>
        public System.Drawing.Color HighlightColor
        {
            set { Properties.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2") }; }
        }
    }
}
