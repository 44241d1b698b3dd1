/*
 * Writes a report as plain text through a TextWriter. Every Add method first calls Flush, which
 * writes out any table still collecting rows and then clears it, so a table's rows appear in the
 * text just before the element added after it. Headings take their depth from a level that
 * IncHeadingLevel and DecHeadingLevel change. The caller has to call Flush after the last element,
 * or a table added last is never written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace FW.DocumentOutputLib
{
    /// <summary>
    /// The program's plain-text report: a heading is a line marked with one '#' per level, a text
    /// is its own line, a table is written as rows aligned in columns once the next element starts
    /// (or on Flush), and a graphic is one line naming it. Formatting (bold, colour, distances) has
    /// no plain-text form and is ignored.
    /// </summary>
    public class CTextDocumentOutput : IDocumentOutput
    {
        private TextWriter fWriter;
        /// <summary>
        /// Starts at 0, where a heading gets one '#'; DecHeadingLevel never takes it below 0.
        /// </summary>
        private int fLevel;
        /// <summary>
        /// The table whose rows are being collected, null when none is open; only Flush writes it
        /// out and clears it.
        /// </summary>
        private CTable fTable;

        public CTextDocumentOutput(TextWriter aWriter)
        {
            fWriter = aWriter;
        }

        public IHeading AddHeading(string aText)
        {
            Flush();
            fWriter.WriteLine();
            // With fLevel 2 and aText "Loads" this writes "### Loads", after an empty line that
            // sets it apart from what came before.
            fWriter.WriteLine(new string('#', fLevel + 1) + " " + aText);
            return new CElement();
        }

        public IText AddText(string aText)
        {
            Flush();
            fWriter.WriteLine(aText);
            return new CElement();
        }

        public ITable AddTable(int aColumns, string aCaption)
        {
            Flush();
            // The column count and the column widths come from the rows when the table is written.
            fTable = new CTable(aCaption);
            return fTable;
        }

        public IGraphic AddGraphic(Bitmap aGraphic, string aCaption = "")
        {
            Flush();
            // A null or empty caption gives "[Graphic]"; the bitmap itself never reaches the text.
            fWriter.WriteLine(string.IsNullOrEmpty(aCaption) ? "[Graphic]" : "[Graphic: " + aCaption + "]");
            return new CElement();
        }

        public int IncHeadingLevel()
        {
            return ++fLevel;
        }

        public int DecHeadingLevel()
        {
            if (fLevel > 0)
                fLevel--;
            return fLevel;
        }

        public void SetGroupId(string aGroupId)
        { }

        public void SetTabs(double[] aTabs)
        { }

        /// <summary>
        /// Writes the table still open, if any.
        /// </summary>
        public void Flush()
        {
            if (fTable != null)
            {
                fTable.Write(fWriter);
                // Cleared so that a second Flush does not write the same table again.
                fTable = null;
            }
            fWriter.Flush();
        }

        /// <summary>
        /// Each setter returns the same object so that calls can be chained; the explicit
        /// IContentElement versions are needed because IText redeclares those setters with new
        /// return types.
        /// </summary>
        private class CElement : IText, IHeading, IGraphic
        {
            public IText SetBold(bool aBold = true) { return this; }
            public IText SetUnderline(bool aUnderline = true) { return this; }
            public IText SetColor(Color aColor) { return this; }
            public IText SetDistanceBefore(double aDistance) { return this; }
            public IText SetDistanceAfter(double aDistance) { return this; }
            public IText SetFontSize(double aSize) { return this; }
            IContentElement IContentElement.SetBold(bool aBold) { return this; }
            IContentElement IContentElement.SetUnderline(bool aUnderline) { return this; }
            IContentElement IContentElement.SetColor(Color aColor) { return this; }
            IContentElement IContentElement.SetDistanceBefore(double aDistance) { return this; }
            IContentElement IContentElement.SetDistanceAfter(double aDistance) { return this; }
        }

        private class CTable : ITable
        {
            private string fCaption;
            private List<string[]> fRows = new List<string[]>();

            public CTable(string aCaption)
            {
                fCaption = aCaption;
            }

            /// <summary>
            /// Left at 0, no dashed line is written, since r never equals -1.
            /// </summary>
            public int HeaderRowCount { get; set; }

            public void AddRow(params object[] aCells)
            {
                // A null array gives an empty row, and a null cell becomes an empty string.
                // Numbers use the invariant culture, so 1.5 stays "1.5" in any locale. Line breaks
                // are removed, so "a\r\nb" becomes "a b" and the row stays on one line.
                fRows.Add((aCells ?? new object[0]).Select(c => Convert.ToString(c, CultureInfo.InvariantCulture).Replace("\r", "").Replace('\n', ' ')).ToArray());
            }

            public void SetWrapTypes(params WrapType[] aWrapTypes)
            { }

            /// <summary>
            /// Each column is as wide as its widest cell; a dashed line follows the header rows.
            /// </summary>
            public void Write(TextWriter aWriter)
            {
                if (!string.IsNullOrEmpty(fCaption))
                    aWriter.WriteLine(fCaption);
                // A table without rows has no columns and writes only its caption.
                int nCols = fRows.Count == 0 ? 0 : fRows.Max(r => r.Length);
                int[] widths = new int[nCols];
                // Rows may differ in length; a short row leaves the later widths to the longer
                // rows.
                foreach (string[] row in fRows)
                    for (int i = 0; i < row.Length; i++)
                        widths[i] = Math.Max(widths[i], row[i].Length);
                for (int r = 0; r < fRows.Count; r++)
                {
                    // Cells are padded to their column width and joined by two spaces. With widths
                    // 3 and 5, the row "ab", "c" becomes "ab   c" once TrimEnd drops the trailing
                    // padding.
                    aWriter.WriteLine(string.Join("  ", fRows[r].Select((c, i) => c.PadRight(widths[i]))).TrimEnd());
                    // The line matches the full width: widths 3 and 5 give 3 + 5 + 2 = 10 dashes.
                    // A HeaderRowCount larger than the row count writes no line at all.
                    if (r == HeaderRowCount - 1)
                        aWriter.WriteLine(new string('-', widths.Sum() + 2 * Math.Max(0, nCols - 1)));
                }
            }
        }
    }
}
