using System.Drawing;

namespace FW.DocumentOutputLib
{
    /// <summary>
    /// A report document that calculations write to: headings on nested levels, text, tables and
    /// graphics, in the order they are added.
    /// </summary>
    public interface IDocumentOutput
    {
        IHeading AddHeading(string aText);
        IText AddText(string aText);
        ITable AddTable(int aColumns, string aCaption);
        IGraphic AddGraphic(Bitmap aGraphic, string aCaption = "");
        /// <summary>
        /// Headings added after this call go one level deeper; returns the new level.
        /// </summary>
        int IncHeadingLevel();
        int DecHeadingLevel();
        void SetGroupId(string aGroupId);
        void SetTabs(double[] aTabs);
    }

    public interface IContentElement
    {
        IContentElement SetBold(bool aBold = true);
        IContentElement SetUnderline(bool aUnderline = true);
        IContentElement SetColor(Color aColor);
        IContentElement SetDistanceBefore(double aDistance);
        IContentElement SetDistanceAfter(double aDistance);
    }

    public interface IText : IContentElement
    {
        new IText SetBold(bool aBold = true);
        new IText SetUnderline(bool aUnderline = true);
        new IText SetColor(Color aColor);
        new IText SetDistanceBefore(double aDistance);
        new IText SetDistanceAfter(double aDistance);
        IText SetFontSize(double aSize);
    }

    public interface IHeading : IContentElement
    {
    }

    public interface IGraphic : IContentElement
    {
    }

    public interface ITable
    {
        /// <summary>
        /// The first rows that are column headers.
        /// </summary>
        int HeaderRowCount { get; set; }
        void AddRow(params object[] aCells);
        void SetWrapTypes(params WrapType[] aWrapTypes);
    }

    /// <summary>
    /// How a table column breaks its text; spellings of one meaning share one value.
    /// </summary>
    public enum WrapType
    {
        Undefined = 0,
        None = Undefined,
        none = Undefined,
        Normal = 1,
        Wrap = 2,
        AlwaysWrap = Wrap,
        PreferWrap = Wrap,
        NoWrap = 3,
        noBreak = NoWrap,
        ForbiddenBreak = NoWrap,
        ThisColumn = 4,
        FullLine = 5,
        Fixed = 6,
        Scientific = 7
    }

    /// <summary>
    /// Markers that start a table cell: a constant value, and an equals sign between two values.
    /// </summary>
    public static class ReportText
    {
        public const string RowInfo_Constant = "";
        public const string RowInfo_Equals = "=";
    }
}
