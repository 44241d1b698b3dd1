/*
 * Turns a sequence of items into a table of object arrays. Callers first register columns with
 * AddColumn, each with up to two header functions, a value selector and formatting options.
 * GetRows then yields the non-empty header rows followed by one row per item, replacing nulls and
 * NaNs and formatting values by column settings, with the table-wide defaults as fallback. Column
 * order is registration order unless addToFront inserts a column at the start. When Transpose is
 * set, every row is buffered and emitted column by column after the data is consumed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RALDATIA.Library.Helper
{
    public class TableOutput<T>
    {
        /// <summary>
        ///     Double NaN (not a number).
        /// </summary>
        private const double NaN = double.NaN;

        /// <summary>
        ///     Default null value.
        /// </summary>
        public const string DefaultNullValue = "";

        /// <summary>
        /// Columns in output order; both GetHeaders and GetRows walk this list by index.
        /// </summary>
        private readonly List<ColumnDefinition<T>> _columns;
        private IFormatProvider _formatProvider;
        /// <summary>
        /// Starts as null, so a NaN double stays a NaN double unless a column or table value is
        /// set.
        /// </summary>
        private object _nanValue;
        private object _nullValue;

        private bool _transpose;
        /// <summary>
        /// Raw, unformatted values of the last data row, compared against to blank repeated cells.
        /// </summary>
        private object[] _previousRow;

        public TableOutput()
        {
            _columns = new List<ColumnDefinition<T>>();
            // Null cells become empty strings unless NullValue is changed.
            _nullValue = DefaultNullValue;
        }

        /// <summary>
        /// If the rows are converted to string, ToString() is called on each element. The format provider determines how to format dates and numbers etc. Default is <code>CultureInfo.CurrentCulture</code>.
        /// </summary>
        public IFormatProvider FormatProvider
        {
            get { return _formatProvider; }
            set { _formatProvider = value; }
        }

        /// <summary>
        /// The value for <code>null</code> elements in the columns.
        /// </summary>
        public object NullValue
        {
            get { return _nullValue; }
            set { _nullValue = value; }
        }

        /// <summary>
        /// The value is used for double.NaN values of double typed columns. Allowed types are numbers and strings like "N/A".
        /// </summary>
        public object NaNValue
        {
            get { return _nanValue; }
            set { _nanValue = value; }
        }

        /// <summary>
        /// Gets the amount of columns.
        /// </summary>
        public int ColumnCount
        {
            get { return _columns.Count; }
        }

        /// <summary>
        /// Gets the amount of header rows.
        /// </summary>
        public int HeaderRowCount
        {
            // Re-evaluates every header function on each call. With no columns, Max in GetHeaders
            // throws InvalidOperationException.
            get { return GetHeaders().Count(); }
        }

        /// <summary>
        /// If true, the columns will be rows and the rows columns. Default is false.
        /// </summary>
        public bool Transpose
        {
            get { return _transpose; }
            set { _transpose = value; }
        }

        public void AddColumn(object header, Func<T, object> valueFunc, string valueFormat = null, double valueFactor = NaN, object nullValue = null, object nanValue = null, bool cellEmptyIfSameAsRowAbove = false, bool addToFront = false)
        {
            // The constant is wrapped in a function. Through the single-header overload, the
            // second header function ends up null.
            AddColumn(() => header, valueFunc, valueFormat, valueFactor, nullValue, nanValue, cellEmptyIfSameAsRowAbove, addToFront);
        }

        public void AddColumn(object firstHeader, object secondHeader, Func<T, object> valueFunc, string valueFormat = null, double valueFactor = NaN, object nullValue = null, object nanValue = null, bool cellEmptyIfSameAsRowAbove = false, bool addToFront = false)
        {
            AddColumn(() => firstHeader, () => secondHeader, valueFunc, valueFormat, valueFactor, nullValue, nanValue, cellEmptyIfSameAsRowAbove, addToFront);
        }

        public void AddColumn(Func<object> headerFunc, Func<T, object> valueFunc, string valueFormat = null, double valueFactor = NaN, object nullValue = null, object nanValue = null, bool cellEmptyIfSameAsRowAbove = false, bool addToFront = false)
        {
            AddColumn(headerFunc, null, valueFunc, valueFormat, valueFactor, nullValue, nanValue, cellEmptyIfSameAsRowAbove, addToFront);
        }

        public void AddColumn(Func<object> firstHeaderFunc, Func<object> secondHeaderFunc, Func<T, object> valueFunc, string valueFormat = null, double valueFactor = NaN, object nullValue = null, object nanValue = null, bool cellEmptyIfSameAsRowAbove = false, bool addToFront = false)
        {
            // Every column gets exactly two header slots, so there are at most two header rows.
            var column = new ColumnDefinition<T>(new[] { firstHeaderFunc, secondHeaderFunc }, valueFunc, valueFormat, valueFactor, nullValue, nanValue, cellEmptyIfSameAsRowAbove);
            // Repeated addToFront calls leave the columns in reverse order of the calls.
            if (!addToFront)
                _columns.Add(column);
            else
                _columns.Insert(0, column);
        }

        /// <summary>
        ///     Converts the columns to rows.
        /// </summary>
        public IEnumerable<object[]> GetRows(IEnumerable<T> data)
        {
            // Computed once per enumeration, so columns added during enumeration are not
            // considered.
            var checkRowAbove = _columns.Any(col => col.CellEmptyIfSameAsRowAbove);
            var rows = new List<object[]>();

            // GetRows is an iterator, so nothing runs until it is enumerated, and each enumeration
            // calls the header and value functions again.
            foreach (var header in GetHeaders())
            {
                if (_transpose)
                    rows.Add(header);
                else
                    yield return header;
            }

            // Reset so the first data row of each enumeration is never blanked.
            _previousRow = null;
            foreach (var element in data)
            {
                // values keeps raw results for the next row's comparison, and row keeps the
                // converted output.
                var values = new object[_columns.Count];
                var row = new object[_columns.Count];
                for (var columnIndex = 0; columnIndex < _columns.Count; ++columnIndex)
                {
                    var column = _columns[columnIndex];
                    var value = column.ValueFunc(element);
                    values[columnIndex] = value;

                    // Comparison uses object.Equals on raw values, before any formatting. A
                    // blanked cell is null, not NullValue.
                    if (checkRowAbove && column.CellEmptyIfSameAsRowAbove && _previousRow != null && Equals(_previousRow[columnIndex], value))
                    {
                        row[columnIndex] = null;
                        continue;
                    }

                    if (value == null)
                    {
                        // The column's setting takes precedence over the table-wide one.
                        value = column.NullValue ?? _nullValue;
                    }
                    else if (value is double)
                    {
                        var number = (double)value;
                        if (double.IsNaN(number))
                        {
                            // Falls back to the NaN double itself when neither a column nor a
                            // table NaN value is set.
                            value = column.NaNValue ?? _nanValue ?? number;
                        }
                        else
                        {
                            // A NaN factor means no scaling. For example, 0.25 with factor 100 and
                            // format "0.0" becomes "25.0" under the invariant culture.
                            if (!double.IsNaN(column.ValueFactor))
                                number *= column.ValueFactor;
                            // Without ValueFormat, the scaled number stays a double rather than a
                            // string.
                            value = column.ValueFormat != null ? number.ToString(column.ValueFormat, _formatProvider ?? CultureInfo.CurrentCulture) : (object)number;
                        }
                    }
                    else if (column.ValueFormat != null && value is IFormattable)
                    {
                        // Other formattable values, such as ints and DateTimes, are formatted only
                        // when ValueFormat is given, and ValueFactor is not applied to them.
                        value = ((IFormattable)value).ToString(column.ValueFormat, _formatProvider ?? CultureInfo.CurrentCulture);
                    }

                    row[columnIndex] = value;
                }

                // Raw values are stored even for cells just blanked, so a run of equal values
                // stays blank after its first occurrence.
                _previousRow = values;

                if (_transpose)
                    rows.Add(row);
                else
                    yield return row;
            }

            if (!_transpose)
                yield break;

            // Output row i gathers cell i of every buffered row, headers first. For example, 2
            // columns, 1 header row and 3 items give 2 rows of 4 entries.
            for (var index = 0; index < _columns.Count; ++index)
            {
                yield return rows.Select(rowValues => rowValues[index]).ToArray();
            }
        }

        private IEnumerable<object[]> GetHeaders()
        {
            // Max is re-evaluated each iteration. Every column has two header slots, so this loops
            // twice.
            for (var index = 0; index < _columns.Max(col => col.HeaderFuncs.Length); ++index)
            {
                // A null header function is replaced by one returning null, and each function is
                // invoked once per header row.
                var header = _columns.Select(col => col.HeaderFuncs[index] ?? (() => null)).ToArray().Select(func => func()).ToArray();

                // A header row whose cells are all null is skipped, so single-header tables get
                // one header row.
                if (!header.Any(elem => elem != null))
                    continue;

                yield return header;
            }
        }

        /// <summary>
        /// Per-column settings, with T1 bound to the outer table's T.
        /// </summary>
        private class ColumnDefinition<T1>
        {
            public Func<object>[] HeaderFuncs;
            public Func<T1, object> ValueFunc;
            public string ValueFormat;
            public double ValueFactor;
            public object NullValue;
            public object NaNValue;
            public bool CellEmptyIfSameAsRowAbove;

            public ColumnDefinition(IEnumerable<Func<object>> headerFuncs, Func<T1, object> valueFunc, string valueFormat, double valueFactor, object nullValue, object nanValue, bool cellEmptyIfSameAsRowAbove)
            {
                // A null valueFunc throws here, at AddColumn time, rather than during GetRows.
                if (headerFuncs == null)
                    throw new ArgumentNullException("headerFuncs");

                if (valueFunc == null)
                    throw new ArgumentNullException("valueFunc");

                HeaderFuncs = headerFuncs.ToArray();
                ValueFunc = valueFunc;
                ValueFormat = valueFormat;
                ValueFactor = valueFactor;
                NullValue = nullValue;
                NaNValue = nanValue;
                CellEmptyIfSameAsRowAbove = cellEmptyIfSameAsRowAbove;
            }
        }
    }

    public static class TableOutputExt
    {
        /// <summary>
        /// The elements serve only to infer T; they are neither enumerated nor stored.
        /// </summary>
        public static TableOutput<T> CreateTableOutput<T>(this IEnumerable<T> elements)
        {
            return new TableOutput<T>();
        }
    }
}
