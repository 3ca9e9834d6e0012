/*
 * Checks the storage format on its own. A category tree written by CategoryNode.Save loads back
 * with the same titles, icons, logo and fields through a stream that yields one byte per Read. The
 * Tools deserializers throw EndOfStreamException when the data ends early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace eSec.Tests
{
    public class StorageTests
    {
        /// <summary>A stream that, as a pipe may, hands over one byte a read.</summary>
        private class Trickle : MemoryStream
        {
            public Trickle(byte[] buffer) : base(buffer)
            {
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // Each read is capped at one byte; a zero count still returns 0 without moving the
                // position.
                return base.Read(buffer, offset, Math.Min(count, 1));
            }
        }

        [Fact]
        public void SaveAndLoadKeepTheTree()
        {
            Entry entry = new Entry { Title = "Bank", ImageIndex = 7, LogoFilename = "bank.bmp", Fields = new Dictionary<string, string> { { "user", "me" }, { "pin", "1234" } } };
            CategoryNode child = new CategoryNode { Title = "Money", ImageIndex = 3, ChildCategoryNodes = new List<CategoryNode>(), Entries = new List<Entry> { entry } };
            CategoryNode root = new CategoryNode { Title = "Root", ImageIndex = 1, ChildCategoryNodes = new List<CategoryNode> { child }, Entries = new List<Entry>() };
            MemoryStream saved = new MemoryStream();
            root.Save(saved);
            // Loading through Trickle shows that Load keeps reading until each value is complete,
            // rather than relying on a single Read.
            MemoryStream stream = new Trickle(saved.ToArray());

            CategoryNode loaded = new CategoryNode();
            loaded.Load(stream);

            Assert.Equal("Root", loaded.Title);
            Assert.Equal(1, loaded.ImageIndex);
            Assert.Empty(loaded.Entries);
            CategoryNode loadedChild = Assert.Single(loaded.ChildCategoryNodes);
            Assert.Equal("Money", loadedChild.Title);
            Assert.Equal(3, loadedChild.ImageIndex);
            Entry loadedEntry = Assert.Single(loadedChild.Entries);
            Assert.Equal("Bank", loadedEntry.Title);
            Assert.Equal(7, loadedEntry.ImageIndex);
            Assert.Equal("bank.bmp", loadedEntry.LogoFilename);
            Assert.Equal(entry.Fields, loadedEntry.Fields);
            // Load consumed exactly what Save wrote, no more and no less.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void DeserializeRefusesDataThatEndsEarly()
        {
            MemoryStream stream = new MemoryStream();
            Tools.SerializeString(stream, "abc");
            // Dropping the last byte leaves the string's data one byte short.
            stream.SetLength(stream.Length - 1);
            stream.Position = 0;

            Assert.Throws<EndOfStreamException>(() => Tools.DeserializeString(stream));
            // Three bytes are too few for DeserializeInt.
            Assert.Throws<EndOfStreamException>(() => Tools.DeserializeInt(new MemoryStream(new byte[3])));
        }
    }
}
