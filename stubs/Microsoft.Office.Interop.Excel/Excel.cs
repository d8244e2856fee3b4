// A stand-in for Excel's automation interface, which needs Excel itself and COM. It holds only the
// members that Excel2CSPro calls, and reads the workbook file itself through ExcelDataReader.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks = new Workbooks();

        // Nothing runs beside the program that reads the file, so there is nothing to end.
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads every worksheet of an .xlsx, .xlsm, .xlsb or .xls file. The further arguments
        /// (read-only and the like) change nothing, since the file is only read.
        /// </summary>
        public Workbook Open(string filename, params object[] arguments)
        {
            List<Worksheet> worksheets = new List<Worksheet>();

            // The file is released as soon as it has been read.
            using ( FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) )
            using ( IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream) )
            {
                do
                {
                    List<object[]> rows = new List<object[]>();

                    while ( reader.Read() )
                    {
                        object[] row = new object[reader.FieldCount];

                        for ( int i = 0; i < row.Length; ++i )
                            row[i] = Value2(reader.GetValue(i));

                        rows.Add(row);
                    }

                    worksheets.Add(new Worksheet(rows));
                } while ( reader.NextResult() );
            }

            return new Workbook(new Sheets(worksheets));
        }

        // As Excel gives Value2: a date as its serial number and every other number as a double.
        private static object Value2(object value)
        {
            if ( value is DateTime )
                return ((DateTime) value).ToOADate();

            if ( value == null || value is string || value is bool )
                return value;

            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    public class Workbook
    {
        public Sheets Worksheets;
        public bool Saved;

        internal Workbook(Sheets worksheets)
        {
            this.Worksheets = worksheets;
        }

        // Open has already released the file, so there is nothing left to close.
        public void Close(params object[] arguments)
        {
        }
    }

    public class Sheets
    {
        private List<Worksheet> worksheets;

        internal Sheets(List<Worksheet> worksheets)
        {
            this.worksheets = worksheets;
        }

        public int Count
        {
            get { return this.worksheets.Count; }
        }

        // Worksheet numbers are 1-based.
        public Worksheet this[int index]
        {
            get { return this.worksheets[index - 1]; }
        }
    }

    public class Worksheet
    {
        private List<object[]> rows;

        internal Worksheet(List<object[]> rows)
        {
            this.rows = rows;
        }

        /// <summary>
        /// The rectangle from the first to the last non-empty row and column. An empty sheet's is
        /// the one cell A1.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;

                for ( int row = 0; row < this.rows.Count; ++row )
                {
                    for ( int column = 0; column < this.rows[row].Length; ++column )
                    {
                        if ( this.rows[row][column] != null )
                        {
                            top = Math.Min(top, row);
                            left = Math.Min(left, column);
                            bottom = row;
                            right = Math.Max(right, column);
                        }
                    }
                }

                if ( top == int.MaxValue )
                    return new Range(this.rows, 0, 0, 1, 1);

                return new Range(this.rows, top, left, bottom - top + 1, right - left + 1);
            }
        }
    }

    public class Range
    {
        private List<object[]> rows;
        private int top;
        private int left;
        private int height;
        private int width;

        // top and left count from 0; the sheet's cell A1 is 0, 0.
        internal Range(List<object[]> rows, int top, int left, int height, int width)
        {
            this.rows = rows;
            this.top = top;
            this.left = left;
            this.height = height;
            this.width = width;
        }

        public int Count
        {
            get { return this.height * this.width; }
        }

        // Only their Count is read: one column as high as this range, one row as wide.
        public Range Rows
        {
            get { return new Range(this.rows, this.top, this.left, this.height, 1); }
        }

        public Range Columns
        {
            get { return new Range(this.rows, this.top, this.left, 1, this.width); }
        }

        public Range Cells
        {
            get { return this; }
        }

        // The cell counted 1-based from this range's top-left cell.
        public Range this[int row, int column]
        {
            get { return new Range(this.rows, this.top + row - 1, this.left + column - 1, 1, 1); }
        }

        // The top-left cell's value: null when it is empty.
        public object Value2
        {
            get
            {
                if ( this.top < this.rows.Count && this.left < this.rows[this.top].Length )
                    return this.rows[this.top][this.left];

                return null;
            }
        }
    }
}
