/*
 * Writes and reads a category tree in depth-first order through Tools: title, icon index, child
 * count, each child in full, entry count, then each entry. Load reads the same fields in the same
 * order and builds fresh lists, so a stream written by Save restores the whole subtree.
 */
using System.Collections.Generic;
using System.IO;

namespace eSec
{
    [System.Serializable]
    public class CategoryNode
    {
        public string Title;
        public int ImageIndex;
        public List<CategoryNode> ChildCategoryNodes;
        public List<Entry> Entries;

        /// <summary>
        /// Both lists must be non-null here. For example, a category with one empty child and no
        /// entries writes title, index, 1, the child's title, the child's index, 0, 0, and then a
        /// final 0.
        /// </summary>
        public void Save(Stream myStream)
        {
            Tools.SerializeString(myStream, Title);
            Tools.SerializeInt(myStream, ImageIndex);
            Tools.SerializeInt(myStream, ChildCategoryNodes.Count);
            foreach (CategoryNode childCategory in this.ChildCategoryNodes)
            {
                childCategory.Save(myStream);
            }
            Tools.SerializeInt(myStream, Entries.Count);
            foreach (Entry entry in Entries)
            {
                entry.Save(myStream);
            }
        }

        public void Load(Stream myStream)
        {
            Title = Tools.DeserializeString(myStream);
            ImageIndex = Tools.DeserializeInt(myStream);
            
            int numCategories = Tools.DeserializeInt(myStream);
            ChildCategoryNodes = new List<CategoryNode>();
            for (int i = 0; i < numCategories; i++)
            {
                CategoryNode thisChildCategoryNode = new CategoryNode();
                thisChildCategoryNode.Load(myStream);
                ChildCategoryNodes.Add(thisChildCategoryNode);
            }

            int numEntries = Tools.DeserializeInt(myStream);
            Entries = new List<Entry>();
            for (int i = 0; i < numEntries; i++)
            {
                Entry thisEntry = new Entry();
                thisEntry.Load(myStream);
                Entries.Add(thisEntry);
            }
        }
    }
}
