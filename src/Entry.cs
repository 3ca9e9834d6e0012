/*
 * Holds one entry's title, icon index, logo path and labelled fields, and writes or reads them
 * through Tools in a fixed order: title, index, logo, field count, then a label and a value for
 * each field.
 */
using System.Collections.Generic;
using System.IO;

namespace eSec
{
    [System.Serializable]
    public class Entry
    {
        public string Title;
        public int ImageIndex;
        public string LogoFilename;
        public Dictionary<string, string> Fields;

        public void Save(Stream myStream)
        {
            Tools.SerializeString(myStream, Title);
            Tools.SerializeInt(myStream, ImageIndex);
            // Title and LogoFilename must be non-null, since UTF8 GetBytes throws on null.
            Tools.SerializeString(myStream, LogoFilename);
            Tools.SerializeInt(myStream, Fields.Count);
            foreach (string label in Fields.Keys)
            {
                Tools.SerializeString(myStream, label);
                Tools.SerializeString(myStream, Fields[label]);
            }
        }

        public void Load(Stream myStream)
        {
            Title = Tools.DeserializeString(myStream);
            ImageIndex = Tools.DeserializeInt(myStream);
            LogoFilename = Tools.DeserializeString(myStream);

            int numFields = Tools.DeserializeInt(myStream);
            Fields = new Dictionary<string, string>();
            for (int i = 0; i < numFields; i++)
            {
                string key = Tools.DeserializeString(myStream);
                string value = Tools.DeserializeString(myStream);
                // Add throws on a repeated label, which matches the dialog's rule that each label
                // appears only once.
                Fields.Add(key, value);
            }
        }
    }
}
