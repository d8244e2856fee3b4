/*
 * Parses a CSPro .dcf dictionary, a text of [Section] headers and Key=Value lines, into the
 * DataDictionary tree of levels, ID items, records and items. One pass over the trimmed, non-blank
 * lines keeps the current level, record and item: each header moves these, and each key line sets
 * a field on whichever one the current section names. Any failure on a line is reported as an
 * invalid dictionary, with the file name and the line's 1-based number.
 */
using System;
using System.Globalization;
using System.IO;

namespace CSPro
{
    public static class DataDictionaryReader
    {
        /// <summary>
        /// Reads a .dcf file: [Dictionary] first, then for each [Level] its [IdItems] and [Record]
        /// sections, each followed by its [Item] sections. Other sections and keys are passed over.
        /// </summary>
        public static DataDictionary Load(string filename)
        {
            string[] lines;

            // Read errors, such as a missing file, are rewrapped so the caller gets one exception
            // type with a readable message.
            try
            {
                // a byte order mark, if there is one, sets the encoding
                lines = File.ReadAllLines(filename);
            }
            catch ( Exception exception )
            {
                throw new Exception("The dictionary could not be read: " + exception.Message);
            }

            DataDictionary dictionary = null;
            Level level = null;
            // the record whose items follow: the level's IDs or its latest record
            Record record = null;
            Item item = null;
            // This holds the text between the brackets of the latest header, and key lines are
            // matched against it case-sensitively.
            string section = null;

            for ( int lineIndex = 0; lineIndex < lines.Length; ++lineIndex )
            {
                string line = lines[lineIndex].Trim();

                if ( line.Length == 0 )
                    continue;

                try
                {
                    if ( line.StartsWith("[") && line.EndsWith("]") )
                    {
                        section = line.Substring(1, line.Length - 2);
                        // Clearing item on every header keeps the keys of later sections, such as
                        // Name or Value under [ValueSet], from landing on the previous item.
                        item = null;

                        // Only the first [Dictionary] header creates the dictionary; a later one
                        // only makes its keys overwrite RecTypeStart and RecTypeLen.
                        if ( dictionary == null && section == "Dictionary" )
                            dictionary = new DataDictionary();

                        else if ( section == "Level" )
                        {
                            level = new Level();
                            // A [Level] before [Dictionary], or an [IdItems] or [Record] before
                            // any [Level], throws here on a null reference, which the catch
                            // reports as that line.
                            dictionary.Levels.Add(level);
                            record = null;
                        }

                        else if ( section == "IdItems" )
                            record = level.IDs;

                        else if ( section == "Record" )
                        {
                            record = new Record();
                            level.Records.Add(record);
                        }

                        // An item outside of a level's IDs or records fails on the missing record.
                        else if ( section == "Item" )
                        {
                            item = new Item();
                            record.Items.Add(item);
                        }

                        continue;
                    }

                    // Nothing may come before [Dictionary]. The catch below supplies the message.
                    if ( dictionary == null )
                        throw new Exception();

                    // Key and value are split at the first '=' and are not trimmed, so "Len = 4"
                    // matches no key and is passed over. A line with no '=' makes Substring(0, -1)
                    // throw and is reported as invalid.
                    int indexEqualSign = line.IndexOf('=');
                    string key = line.Substring(0, indexEqualSign);
                    string value = line.Substring(indexEqualSign + 1);

                    if ( section == "Dictionary" && key == "RecordTypeStart" )
                        dictionary.RecTypeStart = int.Parse(value, CultureInfo.InvariantCulture);

                    else if ( section == "Dictionary" && key == "RecordTypeLen" )
                        dictionary.RecTypeLen = int.Parse(value, CultureInfo.InvariantCulture);

                    // e.g., RecordTypeValue='P'
                    else if ( section == "Record" && key == "RecordTypeValue" )
                        record.RecordType = value.Trim('\'');

                    else if ( item != null )
                    {
                        // Item keys apply only while item is set, which is only inside an [Item]
                        // section, and unknown keys are ignored. Any DataType other than exactly
                        // Alpha leaves the item numeric, and only Yes turns on DecimalChar or
                        // ZeroFill.
                        if ( key == "Start" )
                            item.Start = int.Parse(value, CultureInfo.InvariantCulture);
                        else if ( key == "Len" )
                            item.Len = int.Parse(value, CultureInfo.InvariantCulture);
                        else if ( key == "Occurrences" )
                            item.Occurrences = int.Parse(value, CultureInfo.InvariantCulture);
                        else if ( key == "Decimal" )
                            item.Decimal = int.Parse(value, CultureInfo.InvariantCulture);
                        else if ( key == "DataType" )
                            item.Numeric = ( value != "Alpha" );
                        else if ( key == "ItemType" )
                            item.Subitem = ( value == "SubItem" );
                        else if ( key == "DecimalChar" )
                            item.DecChar = ( value == "Yes" );
                        else if ( key == "ZeroFill" )
                            item.ZeroFill = ( value == "Yes" );
                    }
                }
                catch
                {
                    // Every exception from the line, including the empty one thrown above, is
                    // replaced by this message. lineIndex + 1 counts blank lines too, so it is the
                    // file's own line number.
                    throw new Exception(string.Format("{0} is not a valid CSPro dictionary (line {1}: {2}).", filename, lineIndex + 1, line));
                }
            }

            // An empty or all-blank file, or one holding only headers that start nothing, ends
            // here with no line to name.
            if ( dictionary == null )
                throw new Exception(string.Format("{0} is not a CSPro dictionary.", filename));

            return dictionary;
        }
    }
}
