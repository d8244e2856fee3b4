using System.Collections.Generic;

namespace CSPro
{
    /// <summary>
    /// A CSPro data dictionary as read from a .dcf file by DataDictionaryReader.
    /// </summary>
    public class DataDictionary
    {
        // The record type's 1-based position and length in every record.
        public int RecTypeStart;
        public int RecTypeLen;
        public List<Level> Levels = new List<Level>();
    }

    public class Level
    {
        // The level's ID items are held as the items of a record without a record type.
        public Record IDs = new Record();
        public List<Record> Records = new List<Record>();
    }

    public class Record
    {
        // The record type value, without the quotes it has in the file.
        public string RecordType = "";
        public List<Item> Items = new List<Item>();
    }

    public class Item
    {
        // Start is 1-based. Items are numeric unless their data type is alpha.
        public int Start;
        public int Len;
        public int Occurrences = 1;
        public int Decimal;
        public bool Numeric = true;
        public bool DecChar;
        public bool ZeroFill;
        public bool Subitem;
    }
}
