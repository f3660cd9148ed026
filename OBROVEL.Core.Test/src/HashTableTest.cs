using OBROVEL.HashTable;
using NUnit.Framework;

    [TestFixture]
    public class HashTableTest
    {
        [Test]
        public void InsertTest()
        {
            OBROVEL.HashTable.HashTable table = new OBROVEL.HashTable.HashTable();
            //both layouts fall into the same bucket
            Assert.AreEqual(OBROVEL.HashTable.HashTable.ToHashCode(1), OBROVEL.HashTable.HashTable.ToHashCode(1L << 28));

            Assert.AreEqual(true, table.Insert(1));
            Assert.AreEqual(false, table.Insert(1));
            Assert.AreEqual(true, table.Insert(1L << 28));
            Assert.AreEqual(false, table.Insert(1L << 28));
            table.Release();
            Assert.AreEqual(true, table.Insert(1L << 28));

            //the low 56 bits all set fold to a sum past the table's 66000 buckets
            Assert.AreEqual(true, table.Insert((1L << 56) - 1));
            Assert.AreEqual(false, table.Insert((1L << 56) - 1));
        }
    }
