/*
 * Tests MainForm in four ways: a full unattended conversion run as a separate process, the command
 * line it shows for its boxes, its column-list parsing reached through reflection, and
 * ItemInfo.Format's text for single cells. The workbook and dictionary come from a data folder
 * beside the test assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CSPro;
using Xunit;

namespace Excel2CSPro.Tests
{
    public class MainFormTests
    {
        private static readonly string Folder = Path.GetDirectoryName(typeof(MainFormTests).Assembly.Location);
        private static readonly string Workbook = Path.Combine(Folder, "data", "survey.xlsx");
        private static readonly string Dictionary = Path.Combine(Folder, "data", "survey.dcf");

        [Fact]
        public void UnattendedConversionWritesTheDataFile()
        {
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
            // The /columns value holds spaces, so the whole argument is quoted. Worksheet 2 and
            // row 2 start the reading, and /run makes the program convert without waiting for
            // input.
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" /excel=\"{1}\" /dcf=\"{2}\" /output=\"{3}\" /utf8=0 /worksheet=2 /rowStart=2 \"/columns=1, 2-4, 6+\" /run",
                                                                               Path.Combine(Folder, "Excel2CSPro.exe"), Workbook, Dictionary, output));
            start.UseShellExecute = false;

            using ( Process process = Process.Start(start) )
            {
                // a failed conversion waits on its message box: end it rather than hang
                if ( !process.WaitForExit(60000) )
                {
                    // Killing the process before failing keeps it from outliving the test run.
                    process.Kill();
                    Assert.Fail("The conversion did not exit; a message box is open.");
                }
            }

            // ID item, record type, name, income, two child ages, weight, balance; the empty row
            // is skipped, and the third row keeps no trailing blanks
            string expected = "P001Ana     1234.500709 623  -42" + Environment.NewLine
                            + "P012Bartholo   1.1515     2  100" + Environment.NewLine
                            + "P003Cy" + Environment.NewLine;
            // Because of /utf8=0, the file is compared as ASCII bytes against the fixed-width
            // lines.
            Assert.Equal(expected, Encoding.ASCII.GetString(File.ReadAllBytes(output)));
        }

        [Fact]
        public void WindowShowsTheCommandLineOfItsBoxes()
        {
            string output = Path.Combine(Path.GetTempPath(), "new.dat");

            using ( MainForm form = new MainForm() )
            {
                form.Controls.Find("textBoxExcel", true)[0].Text = Workbook;
                form.Controls.Find("textBoxDictionary", true)[0].Text = Dictionary + ".missing";
                form.Controls.Find("textBoxOutput", true)[0].Text = output;
                ((CheckBox) form.Controls.Find("checkBoxUTF8", true)[0]).Checked = false;
                // The test sets neither row start nor columns, so the asserted /rowStart and
                // /columns show the values the form starts with. Every value appears quoted.
                form.Controls.Find("textBoxWorksheet", true)[0].Text = "2";

                // a dictionary that does not exist is left out
                Assert.EndsWith(string.Format("\" /run /excel=\"{0}\" /output=\"{1}\" /utf8=\"0\" /worksheet=\"2\" /rowStart=\"2\" /columns=\"1+\"", Workbook, output),
                                form.Controls.Find("labelCommandLine", true)[0].Text);
            }
        }

        /// <summary>
        /// This builds itemCount one-character items at consecutive starts and runs the form's
        /// private ProcessColumnText on them with the given text. It returns the same items, whose
        /// ColumnIndex that call has set.
        /// </summary>
        private static List<MainForm.ItemInfo> AssignColumns(string columnText, int itemCount)
        {
            List<MainForm.ItemInfo> items = new List<MainForm.ItemInfo>();

            for ( int i = 0; i < itemCount; ++i )
                items.Add(new MainForm.ItemInfo(new Item { Start = i + 1, Len = 1 }, 0));

            using ( MainForm form = new MainForm() )
            {
                try
                {
                    typeof(MainForm).GetMethod("ProcessColumnText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { items, columnText, 0 });
                }
                catch ( TargetInvocationException exception )
                {
                    // Invoke wraps the form's exception, so it is unwrapped here to let
                    // Assert.Throws check the form's own message.
                    throw exception.InnerException;
                }
            }

            return items;
        }

        [Fact]
        public void ColumnListAssignsColumnsInItemOrder()
        {
            // Trace: 1 gives item 1; 2-4 gives items 2 to 4; 6+ gives 6 to the remaining three
            // items, which reach 6, 7 and 8. With "3,5", int.MinValue marks the third item as left
            // without a column.
            Assert.Equal(new[] { 1, 2, 3, 4, 6, 7, 8 }, AssignColumns("1, 2-4, 6+", 7).ConvertAll(item => item.ColumnIndex));

            // a list shorter than the items leaves the rest unassigned
            Assert.Equal(new[] { 3, 5, int.MinValue }, AssignColumns("3,5", 3).ConvertAll(item => item.ColumnIndex));

            // A descending range such as 4-2 is rejected, and the message repeats the whole column
            // text, not just the bad element.
            Assert.Equal("There was a problem processing the column element: 1, 4-2, 6",
                         Assert.Throws<Exception>(() => AssignColumns("1, 4-2, 6", 5)).Message);
            Assert.Equal("There was a problem processing the column element: 1, x",
                         Assert.Throws<Exception>(() => AssignColumns("1, x", 5)).Message);
        }

        private static string Format(Item item, object cell)
        {
            return new MainForm.ItemInfo(item, 0).Format(cell);
        }

        [Fact]
        public void DecimalsKeepTheirDigitsAndAreTruncated()
        {
            Item income = new Item { Start = 1, Len = 6, Decimal = 2, DecChar = true };

            // The width of 6 includes the decimal point. 0.29 × 100 in double arithmetic is just
            // under 29, so the 0.29 case checks that plain truncation does not turn it into 0.28,
            // while 1.159 checks that the third decimal is dropped, not rounded.
            Assert.Equal("  1.15", Format(income, 1.15));
            Assert.Equal("  0.29", Format(income, 0.29));
            Assert.Equal("  1.15", Format(income, 1.159));
        }

        [Fact]
        public void NegativesTakeTheSignBeforeTheZeroFill()
        {
            // With ZeroFill the minus sign goes first, and zeros fill the width after it.
            Assert.Equal("-0042", Format(new Item { Start = 1, Len = 5, ZeroFill = true }, -42.0));
            Assert.Equal("  -42", Format(new Item { Start = 1, Len = 5 }, -42.0));
        }

        [Fact]
        public void NumbersThatDoNotFitOrParseGiveStarsAndEmptyCellsBlanks()
        {
            Item item = new Item { Start = 1, Len = 3 };

            Assert.Equal("***", Format(item, 1000.0));
            // A string that is not a number fills the item with stars, while a blank string is
            // treated like an empty cell.
            Assert.Equal("***", Format(item, "abc"));
            Assert.Equal("   ", Format(item, " "));
            Assert.Equal("   ", Format(item, null));
        }

        [Fact]
        public void AlphaItemsAreCutOrPaddedToTheirLength()
        {
            Item name = new Item { Start = 1, Len = 5, Numeric = false };

            Assert.Equal("Barth", Format(name, "Bartholomew"));
            // A number cell in an alpha item is written without a decimal part and padded on the
            // right.
            Assert.Equal("42   ", Format(name, 42.0));
        }

        [Fact]
        public void OtherCellTypesEndTheConversion()
        {
            // A bool cell, which the workbook reader passes through unchanged, has no conversion
            // and throws.
            Assert.Equal("Excel cell type unknown.", Assert.Throws<Exception>(() => Format(new Item { Start = 1, Len = 1 }, true)).Message);
        }
    }
}
