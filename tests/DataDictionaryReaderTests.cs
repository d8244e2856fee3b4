/*
 * Checks DataDictionaryReader.Load against a two-level dictionary and against files it must
 * reject. Each case writes its text to a temporary file and compares the parsed fields or the
 * exception message.
 */
using System;
using System.IO;
using System.Text;
using CSPro;
using Xunit;

namespace Excel2CSPro.Tests
{
    public class DataDictionaryReaderTests
    {
        /// <summary>
        /// ZeroFill=Yes under [Dictionary] and the [ValueSet] keys come while no item is current,
        /// so no item may take them.
        /// </summary>
        private const string TwoLevels = @"[Dictionary]
Version=CSPro 7.7
RecordTypeStart=1
RecordTypeLen=2
ZeroFill=Yes

[Level]
Name=HOUSEHOLD

[IdItems]

[Item]
Name=HH
Start=3
Len=4
ZeroFill=Yes

[Record]
Name=HOUSING
RecordTypeValue='H1'
RecordLen=8

[Item]
Name=ROOMS
Start=7
Len=2

[ValueSet]
Name=ROOMS_VS1
Value=1:9

[Record]
Name=PERSON
RecordTypeValue='P1'

[Item]
Name=NAME
Start=7
Len=20
DataType=Alpha

[Item]
Name=FIRST_NAME
Start=7
Len=5
DataType=Alpha
ItemType=SubItem

[Level]
Name=VISIT

[IdItems]

[Item]
Name=VISIT_NO
Start=7
Len=1

[Record]
Name=PAYMENTS
RecordTypeValue='V1'

[Item]
Name=AMOUNT
Start=8
Len=8
Decimal=2
DecimalChar=Yes
Occurrences=3
";

        /// <summary>
        /// The UTF-8 byte order mark tests that ReadAllLines detects the encoding and keeps the
        /// mark out of the first line, so that line still reads as [Dictionary].
        /// </summary>
        private static string WriteFile(string text)
        {
            string filename = Path.GetTempFileName();
            File.WriteAllText(filename, text, new UTF8Encoding(true));
            return filename;
        }

        [Fact]
        public void LoadReadsLevelsIdItemsRecordsAndItems()
        {
            DataDictionary dictionary = DataDictionaryReader.Load(WriteFile(TwoLevels));

            Assert.Equal(1, dictionary.RecTypeStart);
            Assert.Equal(2, dictionary.RecTypeLen);
            Assert.Equal(2, dictionary.Levels.Count);

            Level household = dictionary.Levels[0];
            Item hh = Assert.Single(household.IDs.Items);
            // HH sets only Start, Len and ZeroFill; the other fields stay at the Item defaults:
            // one occurrence, no decimals, numeric, and not a subitem.
            Assert.Equal(new object[] { 3, 4, 1, 0, true, false, true, false },
                         new object[] { hh.Start, hh.Len, hh.Occurrences, hh.Decimal, hh.Numeric, hh.DecChar, hh.ZeroFill, hh.Subitem });
            // The record types come back without the quotes they have in the file.
            Assert.Equal(new[] { "H1", "P1" }, household.Records.ConvertAll(record => record.RecordType));

            // the value set after ROOMS is not an item
            Item rooms = Assert.Single(household.Records[0].Items);
            Assert.Equal(new object[] { 7, 2, 1, 0, true, false, false },
                         new object[] { rooms.Start, rooms.Len, rooms.Occurrences, rooms.Decimal, rooms.Numeric, rooms.DecChar, rooms.ZeroFill });
            Assert.Equal(new[] { false, false }, household.Records[1].Items.ConvertAll(item => item.Numeric));
            Assert.Equal(new[] { false, true }, household.Records[1].Items.ConvertAll(item => item.Subitem));

            Level visit = dictionary.Levels[1];
            // The second [IdItems] fills the new VISIT level, not HOUSEHOLD's IDs.
            Assert.Equal(7, Assert.Single(visit.IDs.Items).Start);
            Item amount = Assert.Single(Assert.Single(visit.Records).Items);
            Assert.Equal("V1", visit.Records[0].RecordType);
            Assert.Equal(new object[] { 8, 8, 3, 2, true, true, false },
                         new object[] { amount.Start, amount.Len, amount.Occurrences, amount.Decimal, amount.Numeric, amount.DecChar, amount.ZeroFill });
        }

        [Fact]
        public void LoadRejectsWhatIsNotADictionary()
        {
            Exception missing = Assert.Throws<Exception>(() => DataDictionaryReader.Load(Path.Combine(Path.GetTempPath(), "missing.dcf")));
            Assert.StartsWith("The dictionary could not be read: ", missing.Message);

            string text = WriteFile("Name,Age\nAna,7\n");
            Exception notDictionary = Assert.Throws<Exception>(() => DataDictionaryReader.Load(text));
            Assert.Equal(text + " is not a valid CSPro dictionary (line 1: Name,Age).", notDictionary.Message);

            string badNumber = WriteFile(TwoLevels.Replace("Len=4", "Len=four"));
            Assert.Contains("(line 15: Len=four)", Assert.Throws<Exception>(() => DataDictionaryReader.Load(badNumber)).Message);
        }
    }
}
