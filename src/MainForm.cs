/*
 * Converts the rows of an Excel worksheet into fixed-width CSPro data lines, using a dictionary
 * that has one level and one record. The form's controls hold every setting. Each change to them
 * rebuilds a command line that repeats those settings, and arguments given when the program starts
 * are copied back into the same controls, which can also start a conversion and close the form.
 * DoConversion checks the dictionary, builds one ItemInfo per item occurrence and maps them to
 * Excel columns with ProcessColumnText. It then reads the workbook through Excel interop, and
 * ItemInfo.Format turns each cell into the text written at that item's positions.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using CSPro;

namespace Excel2CSPro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Full path of the entry assembly, quoted at the start of the generated command line.
        /// </summary>
        private string assemblyName;
        /// <summary>
        /// These parameter names are shared by the argument parser in MainForm_Shown and by
        /// GenerateCommandLine, so renaming one changes both what is written and what is accepted.
        /// </summary>
        private readonly string ParameterRun = "run";
        private readonly string ParameterExcel = "excel";
        private readonly string ParameterDictionary = "dcf";
        private readonly string ParameterOutput = "output";
        private readonly string ParameterUTF8 = "utf8";
        private readonly string ParameterWorksheet = "worksheet";
        private readonly string ParameterStartingRow = "rowStart";
        private readonly string ParameterColumns = "columns";

        public MainForm()
        {
            InitializeComponent();
            // assemblyName must be set before GenerateCommandLine runs, because that method embeds
            // it in the label.
            this.assemblyName = Assembly.GetEntryAssembly().Location;
            GenerateCommandLine();
        }

        /// <summary>
        /// Runs after the form is visible, so a conversion started from the command line still
        /// shows the progress bar and any error message boxes.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // process the command line arguments (http://pleac.sourceforge.net/pleac_csharp/csharpism.html#csharpism_comment_4456)
            string[] args = Environment.GetCommandLineArgs();
            bool runConversion = false;

            // Starts at 1 because the first element returned by Environment.GetCommandLineArgs is
            // the program itself.
            for ( int i = 1; i < args.Length; ++i )
            {
                // The empty catch below drops any argument that fails to parse, such as "/utf8=x",
                // and the loop goes on with the remaining arguments.
                try
                {
                    // /excel="some filename" /dcf="another filename" /output="third filename"
                    string arg = args[i].Trim();

                    // Matches when "run" begins at the second character, as in "/run". This test
                    // comes before the '=' parsing, so such an argument is never treated as a
                    // parameter.
                    if ( arg.IndexOf(this.ParameterRun, StringComparison.InvariantCultureIgnoreCase) == 1 ) // allow a single slash or double slash ("//")
                        runConversion = true;
                    else
                    {
                        // Only text that starts with '/' and has an '=' after it is a parameter.
                        // For example "/dcf=a.dcf" gives the parameter "dcf" and the value
                        // "a.dcf". Everything after the first '=' is the value.
                        int indexSlash = arg.IndexOf('/');
                        int indexEqualSign = arg.IndexOf('=');

                        if ( indexSlash == 0 && indexEqualSign > 0 )
                        {
                            string parameter = arg.Substring(1, indexEqualSign - 1);
                            string value = arg.Substring(indexEqualSign + 1);
                            // An unknown name leaves this null. The check-box branch then either
                            // throws, which the outer catch swallows, or changes nothing.
                            Object control = null;

                            if ( parameter.Equals(this.ParameterExcel, StringComparison.InvariantCultureIgnoreCase) )
                                control = this.textBoxExcel;
                            else if ( parameter.Equals(this.ParameterDictionary, StringComparison.InvariantCultureIgnoreCase) )
                                control = this.textBoxDictionary;
                            else if ( parameter.Equals(this.ParameterOutput, StringComparison.InvariantCultureIgnoreCase) )
                                control = this.textBoxOutput;
                            else if ( parameter.Equals(this.ParameterUTF8, StringComparison.InvariantCultureIgnoreCase) )
                                control = this.checkBoxUTF8;
                            else if ( parameter.Equals(this.ParameterWorksheet, StringComparison.InvariantCultureIgnoreCase) )
                                control = this.textBoxWorksheet;
                            else if ( parameter.Equals(this.ParameterStartingRow, StringComparison.InvariantCultureIgnoreCase) )
                                control = this.textBoxStartingRow;
                            else if ( parameter.Equals(this.ParameterColumns, StringComparison.InvariantCultureIgnoreCase) )
                                control = this.textBoxColumns;

                            if ( control is TextBox )
                            {
                                TextBox textBox = control as TextBox;

                                // for filenames, try to resolve the filepath
                                if ( control != this.textBoxStartingRow && control != this.textBoxColumns )
                                {
                                    try
                                    {
                                        FileInfo file = new FileInfo(value);

                                        if ( file.Exists )
                                            value = file.FullName;
                                    }
                                    catch { }
                                }

                                // Setting Text raises textBox_TextChanged, which rebuilds the
                                // command-line label with the new value.
                                textBox.Text = value;
                            }
                            
                            else
                            {
                                CheckBox checkBox = control as CheckBox;
                                // Only 0 and 1 change the check box; other integers leave it as it
                                // is. Text that is not a number throws and is skipped.
                                int checkValue = int.Parse(value, CultureInfo.InvariantCulture);

                                if ( checkValue == 0 )
                                    checkBox.Checked = false;
                                else if ( checkValue == 1 )
                                    checkBox.Checked = true;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            // if asked to run the conversion from the command line, do so and exit
            if ( runConversion )
            {
                // Passing false suppresses the success box. Errors are still reported by
                // DoConversion's own message box, and the form closes either way.
                this.DoConversion(false);
                this.Close();
            }
        }

        private void buttonSelectExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Select Excel Worksheet";
            openFileDialog.Filter = "Excel Worksheets (*.xlsx;*.xlsm;*.xlsb;*.xls)|*.xlsx;*.xlsm;*.xlsb;*.xls";

            // Cancelling the dialog leaves the text box unchanged. A new file name raises
            // TextChanged, which refreshes the command line.
            if ( openFileDialog.ShowDialog() == DialogResult.OK )
                this.textBoxExcel.Text = openFileDialog.FileName;
        }

        private void buttonSelectDictionary_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Select CSPro Dictionary";
            openFileDialog.Filter = "CSPro Dictionary (*.dcf)|*.dcf";

            if ( openFileDialog.ShowDialog() == DialogResult.OK )
                this.textBoxDictionary.Text = openFileDialog.FileName;
        }

        private void buttonSelectOutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Select CSPro Output File";
            // The filter accepts any file name, because the output file usually does not exist
            // yet.
            saveFileDialog.Filter = "CSPro Data File (*.*)|*.*";

            if ( saveFileDialog.ShowDialog() == DialogResult.OK )
                this.textBoxOutput.Text = saveFileDialog.FileName;
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            // An interactive run reports how many records were written.
            this.DoConversion(true);
        }

        /// <summary>
        /// Every text box shares this handler, so each keystroke rebuilds the command line.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            this.GenerateCommandLine();
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            this.GenerateCommandLine();
        }

        /// <summary>
        /// Returns " /name="fullpath"" with a leading space, ready to be appended. It returns ""
        /// when the path cannot be parsed (for example an empty string, which makes FileInfo
        /// throw), names a directory, or must exist but does not. In each of those cases the whole
        /// parameter is left out of the command line.
        /// </summary>
        private string GenerateCommandLineFileString(string parameter, string filename, bool fileMustExist)
        {
            // first try to get the canonical path
            try
            {
                FileInfo info = new FileInfo(filename);

                if ( ( info.Exists || !fileMustExist ) && !Directory.Exists(info.FullName) )
                    return string.Format(" /{0}=\"{1}\"", parameter, info.FullName);
            }
            catch
            {
            }

            return "";
        }

        private void GenerateCommandLine()
        {
            // The three file parts bring their own leading space or are empty. The remaining
            // values are quoted exactly as typed, with no checks. With the default settings the
            // line ends in /utf8="1" /worksheet="1" /rowStart="2" /columns="1+", which
            // MainForm_Shown can read back.
            this.labelCommandLine.Text = string.Format("\"{0}\" /{1}{2}{3}{4} /{5}=\"{6}\" /{7}=\"{8}\" /{9}=\"{10}\" /{11}=\"{12}\"",
                                                       this.assemblyName,
                                                       this.ParameterRun,
                                                       this.GenerateCommandLineFileString(this.ParameterExcel, this.textBoxExcel.Text, true),
                                                       this.GenerateCommandLineFileString(this.ParameterDictionary, this.textBoxDictionary.Text, true),
                                                       this.GenerateCommandLineFileString(this.ParameterOutput, this.textBoxOutput.Text, false),
                                                       this.ParameterUTF8, this.checkBoxUTF8.Checked ? 1 : 0,
                                                       this.ParameterWorksheet, this.textBoxWorksheet.Text,
                                                       this.ParameterStartingRow, this.textBoxStartingRow.Text,
                                                       this.ParameterColumns, this.textBoxColumns.Text);
        }


        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // The label is rebuilt on every input change, so the copied text always matches the
            // current settings.
            Clipboard.SetText(this.labelCommandLine.Text);
        }

        /// <summary>
        /// Every failure, from dictionary checks to Excel reading, ends in a single message box
        /// here rather than propagating. This lets a command-line run still reach its Close call.
        /// </summary>
        private void DoConversion(bool displaySuccessMessage)
        {
            TextWriter writer = null;

            try
            {
                // open the dictionary (and validate it)
                DataDictionary dictionary = DataDictionaryReader.Load(this.textBoxDictionary.Text);

                // These checks make sure one record layout covers every data line, which is what
                // the single character buffer below relies on.
                if ( dictionary.Levels.Count != 1 )
                    throw new Exception("This tool only works with one-level dictionaries.");

                if ( dictionary.Levels[0].Records.Count != 1 )
                    throw new Exception("This tool only works with single record dictionaries.");

                Record record = dictionary.Levels[0].Records[0];

                foreach ( Item item in record.Items )
                {
                    if ( item.Subitem )
                        throw new Exception("This tool cannot handle records that contain subitems.");
                }

                // list the items to write out and determine the maximum record length
                List<ItemInfo> recordItems = new List<ItemInfo>();

                // ID items come first and then each occurrence of each record item. This list
                // order is the order in which ProcessColumnText assigns columns. For example, one
                // ID item plus an item with 3 occurrences gives 4 entries, so "1+" maps them to
                // columns 1 through 4.
                foreach ( Item item in dictionary.Levels[0].IDs.Items )
                    recordItems.Add(new ItemInfo(item, 0));

                foreach ( Item item in record.Items )
                {
                    for ( int i = 0; i < item.Occurrences; ++i )
                        recordItems.Add(new ItemInfo(item, i));
                }

                // The record length is the largest 1-based end position over the record type and
                // all items. For example, a record type at 1 with length 1, plus an item at 2 with
                // length 5, gives 6.
                int recordLength = dictionary.RecTypeStart + dictionary.RecTypeLen - 1;

                foreach ( ItemInfo recordItem in recordItems )
                    recordLength = Math.Max(recordLength, recordItem.Start + recordItem.Len - 1);

                // there is one character array that is maintained as the output record and copied to the file for each record
                char[] recordText = new char[recordLength];

                // Positions no item covers stay blank for every row. Each covered position is
                // overwritten on every row, so nothing carries over from the previous row.
                for ( int i = 0; i < recordLength; ++i )
                    recordText[i] = ' ';

                // convert the starting worksheet, starting row, and column text
                int startingWorksheet = this.ParsePositiveNumber("worksheet", this.textBoxWorksheet.Text);
                int startingRow = this.ParsePositiveNumber("starting row", this.textBoxStartingRow.Text);
                ProcessColumnText(recordItems, this.textBoxColumns.Text);

                foreach ( ItemInfo recordItem in recordItems )
                {
                    // int.MinValue marks an item that got no column. For example, "1-2" with four
                    // items leaves two unassigned, and "0+" gives column 0, which is rejected by
                    // the next check.
                    if ( recordItem.ColumnIndex == int.MinValue )
                        throw new Exception("All of the column indices were not specified.");

                    if ( recordItem.ColumnIndex < 1 )
                        throw new Exception("Column indices cannot be less than 1.");
                }

                // open the output file
                writer = new StreamWriter(this.textBoxOutput.Text, false, this.checkBoxUTF8.Checked ? Encoding.UTF8 : Encoding.ASCII);

                // and read in the Excel worksheet
                Microsoft.Office.Interop.Excel.Workbook workbook = null;
                int totalCasesWritten = 0;

                Microsoft.Office.Interop.Excel.Application excelApplication = null;
                Microsoft.Office.Interop.Excel.Worksheet worksheet;
                Microsoft.Office.Interop.Excel.Range usedRange;

                try
                {
                    // open the file and validate the number of rows

                    excelApplication = new Microsoft.Office.Interop.Excel.Application();

                    // The third argument opens the workbook read-only.
                    workbook = excelApplication.Workbooks.Open(this.textBoxExcel.Text, Type.Missing, true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                    // Worksheets are numbered from 1 in the interop collection, matching the
                    // positive number parsed above.
                    if ( startingWorksheet > workbook.Worksheets.Count )
                        throw new Exception(string.Format("There are only {0} worksheets in the file so it is not possible to use worksheet {1}.", workbook.Worksheets.Count, startingWorksheet));

                    worksheet = workbook.Worksheets[startingWorksheet];
                    // Row and column numbers used below are counted from the first cell of the
                    // used range, not necessarily from A1.
                    usedRange = worksheet.UsedRange;

                    // There is one step per row to read. For example, 10 used rows starting at row
                    // 2 gives 9 steps. A starting row past the end gives a maximum of 1, and the
                    // loop does not run.
                    this.progressBar.Maximum = Math.Max(0, usedRange.Rows.Count - startingRow) + 1;
                    Cursor.Current = Cursors.WaitCursor;

                    // loop through all the rows starting at startingRow ...
                    for ( int rowIndex = startingRow; rowIndex <= usedRange.Rows.Count; ++rowIndex )
                    {
                        // A row whose mapped cells are all empty is skipped, and reading continues
                        // with the next row.
                        bool allCellsWereEmpty = true;

                        //copy the record type
                        if ( dictionary.RecTypeLen > 0 )
                            record.RecordType.CopyTo(0, recordText, dictionary.RecTypeStart - 1, dictionary.RecTypeLen);

                        for ( int itemIndex = 0; itemIndex < recordItems.Count; ++itemIndex )
                        {
                            // ... and get the value of each of its cells / columns
                            object dynamicValue = null;

                            // A column past the used range is read as empty, so that item is
                            // written as blanks.
                            if ( recordItems[itemIndex].ColumnIndex <= usedRange.Columns.Count )
                                dynamicValue = (usedRange.Cells[rowIndex, recordItems[itemIndex].ColumnIndex] as Microsoft.Office.Interop.Excel.Range).Value2;

                            // empty cells are returned as null; require at least one non-empty cell
                            // if everything's empty, assume this the end of the data
                            if ( dynamicValue != null )
                                allCellsWereEmpty = false;

                            // Format's text is copied over exactly Len characters at the item's
                            // 0-based offset.
                            recordItems[itemIndex].Format(dynamicValue).CopyTo(0, recordText, recordItems[itemIndex].Start - 1, recordItems[itemIndex].Len);
                        }

                        // write out a case
                        if ( !allCellsWereEmpty )
                        {
                            // TrimEnd removes trailing blanks, so lines whose last items are empty
                            // come out shorter than recordLength.
                            writer.WriteLine(new String(recordText).TrimEnd());
                            ++totalCasesWritten;
                        }

                        // The designer sets Step to 1, so each row moves the bar by one.
                        this.progressBar.PerformStep();
                    }

                    this.progressBar.Value = this.progressBar.Maximum;
                    Cursor.Current = Cursors.Default;

                    if ( displaySuccessMessage )
                        MessageBox.Show(string.Format("Successfully wrote out {0} records.", totalCasesWritten));
                }
                catch ( Exception exception )
                {
                    Cursor.Current = Cursors.Default;
                    // The finally block below closes Excel before this wrapped message reaches the
                    // outer catch. Errors thrown inside the try, such as the worksheet-count
                    // message, get this prefix too.
                    throw new Exception("There was an error reading the Excel file: " + exception.Message);
                }
                finally
                {
                    // http://support.microsoft.com/default.aspx?scid=kb;[LN];317109
                    if ( workbook != null )
                    {
                        // Marking the workbook as saved keeps Excel from asking to save changes
                        // when it closes.
                        workbook.Saved = true;
                        workbook.Close(Missing.Value, Missing.Value, Missing.Value);
                    }

                    // Excel keeps running hidden until it is told to quit.
                    if ( excelApplication != null )
                        excelApplication.Quit();
                }

                // Reached only after a successful read; after an error the bar keeps its last
                // value.
                this.progressBar.Value = 0;
            }
            catch ( Exception exception )
            {
                MessageBox.Show(exception.Message);
            }
            finally
            {
                // The writer is closed on both success and failure, which flushes whatever lines
                // were already written.
                if ( writer != null )
                    writer.Close();
            }
        }

        /// <summary>
        /// Parses with the current culture. For example, "abc" fails as not a valid number, and "0"
        /// fails as less than 1.
        /// </summary>
        private int ParsePositiveNumber(string description, string textValue)
        {
            int value;

            if ( !int.TryParse(textValue, out value) )
                throw new Exception(string.Format("The {0} is not a valid number.", description));

            if ( value < 1 )
                throw new Exception(string.Format("The {0} cannot be less than 1.", description));

            return value;
        }

        /// <summary>
        /// A recursive parser that assigns column numbers to items in list order, beginning at
        /// startItem. For example, "1, 3 - 4, 6+" with six items gives the columns 1, 3, 4, 6, 7
        /// and 8.
        /// </summary>
        private void ProcessColumnText(List<ItemInfo> items, string columnText, int startItem = 0)
        {
            // columnText := column1+ , columns2_
            // columns2_  := "" | columns2 , columns_
            // columns2   := column2 - column2
            // column2_   := column2 | ""
            // column1    := number1 | number1 "+"
            // column2    := number2

            // nothing left to parse
            if ( string.IsNullOrWhiteSpace(columnText) || startItem >= items.Count )
                return;

            try
            {
                // pull out the column1 text if it exists
                string columnText1;
                string columnText2_ = null;

                // Only the first comma is split here; the rest of the text goes to the recursive
                // call.
                int indexComma = columnText.IndexOf(',');

                if ( indexComma < 0 )
                    columnText1 = columnText;
                else
                {
                    columnText1 = columnText.Substring(0, indexComma);
                    columnText2_ = columnText.Substring(indexComma + 1);
                }

                // process the options in columnText1
                int indexPlus = columnText1.IndexOf('+');

                // [+]
                if ( indexPlus >= 0 )
                {
                    // int.Parse allows the surrounding spaces, as in " 6+". A '+' assigns
                    // consecutive columns to every remaining item and returns, so text after it or
                    // after the comma is ignored.
                    int columnNumber = int.Parse(columnText1.Substring(0, indexPlus), CultureInfo.InvariantCulture);

                    for ( ; startItem < items.Count; ++startItem )
                        items[startItem].ColumnIndex = columnNumber++;

                    return;
                }

                int indexMinus = columnText1.IndexOf('-');
                int columnNumber2;

                // [2-4]
                if ( indexMinus >= 0 )
                {
                    int columnNumber1 = int.Parse(columnText1.Substring(0, indexMinus), CultureInfo.InvariantCulture);
                    columnNumber2 = int.Parse(columnText1.Substring(indexMinus + 1), CultureInfo.InvariantCulture);

                    // A descending range such as "4-2" throws here, and the catch below rewraps
                    // it.
                    if ( columnNumber2 < columnNumber1 )
                        throw new Exception();

                    // A range longer than the items left stops at the last item. A shorter range
                    // leaves the later items for the next element.
                    while ( columnNumber1 <= columnNumber2 && startItem < items.Count )
                    {
                        items[startItem].ColumnIndex = columnNumber1++;
                        ++startItem;
                    }
                }

                // [6]
                else
                {
                    columnNumber2 = int.Parse(columnText1, CultureInfo.InvariantCulture);
                    items[startItem].ColumnIndex = columnNumber2;
                    ++startItem;
                }

                // continue with columns2
                if ( columnText2_ != null )
                    this.ProcessColumnText(items, columnText2_, startItem);
            }
            catch
            {
                // Each recursive level catches the inner exception and throws its own, so the
                // reported text is the column string given to the outermost call.
                throw new Exception("There was a problem processing the column element: " + columnText);
            }
        }
    
        /// <summary>
        /// Holds the layout of one item occurrence, precomputed so Format can turn a cell into
        /// fixed-width text without looking at the dictionary again.
        /// </summary>
        internal class ItemInfo
        {
            /// <summary>
            /// Start is a 1-based position in the record, and Len is the number of characters
            /// written there.
            /// </summary>
            internal int Start;
            internal int Len;
            private bool Numeric;
            private int Decimal;
            private bool DecChar;
            private bool ZeroFill;
            private int NonDecimalLen;
            private double MaxValue;
            private double MinValue;
            private string NumericFormattingString;
            private string Notappl;
            private string Default;
            /// <summary>
            /// Stays int.MinValue until ProcessColumnText assigns it; DoConversion rejects any item
            /// left unassigned.
            /// </summary>
            public int ColumnIndex;

            internal ItemInfo(Item item, int occurrence)
            {
                // Occurrences are laid out one after another. For example, Start 10, Len 3,
                // occurrence 2 gives 16.
                this.Start = item.Start + occurrence * item.Len;
                this.Len = item.Len;
                this.Numeric = item.Numeric;
                this.Decimal = item.Decimal;
                this.DecChar = item.DecChar;
                this.ZeroFill = item.ZeroFill;

                if ( this.Numeric )
                {
                    // The digit positions before the decimals. For example, Len 6 with a decimal
                    // character and 2 decimals gives 3.
                    this.NonDecimalLen = this.Len - ( this.DecChar ? 1 : 0 ) - this.Decimal;

                    // derive the maximum value

                    // what to add or subtract as a function of decimal places
                    double decAdjust = Math.Pow(10, this.Decimal);     // 1, 10, 100, 1000, .... 
                    decAdjust = (decAdjust -1) / decAdjust;            // 0, 0.9, 0.99, 0.999, ...

                    // [(10 ^ "non dec number of places" - 1) + "adjust for dec"]
                    this.MaxValue = Math.Pow(10, this.NonDecimalLen) - 1 + decAdjust;

                    // [1 - (10 ^ "non dec number of places" - 1) - "adjust for dec"]
                    this.MinValue = 1 - Math.Pow(10, this.NonDecimalLen - 1) - decAdjust;

                    // A fixed decimal pattern is needed only when the point is written. Otherwise
                    // the value is scaled to a whole number and printed plainly.
                    if ( this.Decimal > 0 && this.DecChar )
                        this.NumericFormattingString = "{0:0." + new string('0', this.Decimal) + "}";    // e.g., "{0:0.00}"
                    else
                        this.NumericFormattingString = "{0}";
                }

                // Empty input becomes blanks, and values that are invalid or out of range become
                // asterisks filling the whole item.
                this.Notappl = new string(' ', this.Len);
                this.Default = new string('*', this.Len);
                this.ColumnIndex = int.MinValue;
            }

            internal string Format(object cell)
            {
                // Strings meant for numeric items are parsed with the current culture and then
                // handled as doubles. Any other cell type, such as a boolean, throws and ends the
                // conversion.
                if ( cell == null )
                    return this.Notappl;

                if ( cell is string )
                {
                    // text in the Excel cell
                    string text = (string) cell;

                    // strings in numeric dictionary items must be valid
                    if ( this.Numeric )
                    {
                        if ( string.IsNullOrWhiteSpace(text) )
                            return this.Notappl;

                        double numericValue;

                        if ( !double.TryParse(text, out numericValue) )
                            return this.Default;

                        cell = numericValue;
                    }
                    
                    // in the alpha case, there's no processing to do
                    else
                        return this.EnsureAlphaLength(text);
                }

                if ( cell is double )
                {
                    // number in Excel cell
                    double value = (double) cell;

                    // numeric to alpha conversion
                    if ( this.Numeric )
                    {
                        // is the number in range?
                        if ( value < this.MinValue || value > this.MaxValue )
                            return this.Default;
                         
                        // For example, Len 6, 2 decimals, a decimal character and zero fill:
                        // -1.157 becomes 1.157, then 115 after flooring, then 1.15, then "1.15".
                        // One zero of padding is added, and the sign goes in front, giving
                        // "-01.15".
                        bool isNegative = ( value < 0 );

                        if ( isNegative )
                            value = Math.Abs(value);

                        // round down to move a certain number of digits to the right of the decimal
                        if ( Decimal == 0 )
                            value = Math.Floor(value);

                        else
                        {
                            // The cast to decimal keeps values like 1.15 exact, so flooring gives
                            // 115. Doing the same in double gives 114.999…, which would floor to
                            // 114. Flooring after Math.Abs cuts the digits toward zero.
                            value = (double) Math.Floor((decimal) value * (decimal) Math.Pow(10, this.Decimal)); // e.g., 1.15 becomes 115.E-2 or 1.15E2
                            
                            // remove the decimal if necessary
                            if ( DecChar )
                                value /= Math.Pow(10, this.Decimal);
                        }

                        // Invariant culture makes '.' the decimal separator whatever the system
                        // settings.
                        string numberText = string.Format(CultureInfo.InvariantCulture, this.NumericFormattingString, value);

                        if ( isNegative && !ZeroFill )
                        {
                            // if not zero filled, the sign is incorporated into the output (thus reducing the string length)
                            numberText = "-" + numberText;
                            // When the value is not zero-filled, the sign is already inside
                            // numberText, so it must not be counted again or added again below.
                            isNegative = false;
                        }

                        // When the value is zero-filled, one position is saved for the minus sign,
                        // which goes in front of the zeros.
                        int remainingLength = this.Len - numberText.Length - ( isNegative ? 1 : 0 );

                        if ( remainingLength > 0 )
                            numberText = new string(ZeroFill ? '0' : ' ', remainingLength) + numberText;

                        if ( isNegative )
                            numberText = "-" + numberText;

                        return numberText;
                    }

                    // otherwise, format using as many decimals as necessary
                    else
                    {
                        // Uses up to 15 decimals with no trailing zeros. For example, 3.0 becomes
                        // "3" and 0.5 becomes "0.5", formatted with the current culture.
                        return this.EnsureAlphaLength(string.Format("{0:0.###############}", value));
                    }
                }

                throw new Exception("Excel cell type unknown.");
            }

            private string EnsureAlphaLength(string value)
            {
                // Text is cut or padded on the right to fit the item. For Len 3, "abcd" becomes
                // "abc" and "a" becomes "a" followed by two spaces.
                if ( value.Length > this.Len )
                    return value.Substring(0, this.Len);

                else if ( value.Length < this.Len )
                    return value + new string(' ', this.Len - value.Length);

                else
                    return value;
            }
        }
    }
}
