using System.Reflection;
using Xunit;

namespace Seed.Tests
{
    public class DataTests
    {
        // A static table is read through static.db and kept: a later change to the file is not seen,
        // and an absent id is null.
        [Fact]
        public void StaticTableRowIsReadOnceAndCached()
        {
            using (TestGame game = new TestGame())
            {
                s_npc_multiple_info.getInstance().dataMap.Clear();
                game.Sql("static.db", "DELETE FROM s_npc_multiple_info; INSERT INTO s_npc_multiple_info (id, level, star, hp) VALUES (1, 1, 3, 1.5), (2, 2, 3, 2.5)");

                s_npc_multiple_info.s_npc_multiple_info_data row = s_npc_multiple_info.GetDataById(2);
                game.Sql("static.db", "UPDATE s_npc_multiple_info SET hp = 9 WHERE id = 2");

                Assert.Equal(2, row.level);
                Assert.Equal(2.5f, row.hp);
                Assert.Same(row, s_npc_multiple_info.GetDataById(2));
                Assert.Null(s_npc_multiple_info.GetDataById(3));
                Assert.Equal(2, s_npc_multiple_info.GetDataCount());
                s_npc_multiple_info.getInstance().dataMap.Clear();
            }
        }

        // Each operator the callers use selects the rows it names.
        [Theory]
        [InlineData("==", 1)]
        [InlineData("=", 1)]
        [InlineData("<=", 2)]
        [InlineData(">", 1)]
        [InlineData(">=", 2)]
        public void StaticTableQueryOperators(string op, int count)
        {
            using (TestGame game = new TestGame())
            {
                game.Sql("static.db", "DELETE FROM s_npc_multiple_info; INSERT INTO s_npc_multiple_info (id, level, star) VALUES (1, 1, 3), (2, 2, 3), (3, 3, 3)");

                Assert.Equal(count, s_npc_multiple_info.GetDataCount(new[] { "level" }, new[] { op }, new[] { "2" }));
            }
        }

        // The socket's length header is a base-128 varint: its size, its bytes and reading it back
        // from inside a buffer, stopping at the last header byte.
        [Theory]
        [InlineData(0u, new byte[] { 0x00 })]
        [InlineData(127u, new byte[] { 0x7F })]
        [InlineData(128u, new byte[] { 0x80, 0x01 })]
        [InlineData(300u, new byte[] { 0xAC, 0x02 })]
        [InlineData(32768u, new byte[] { 0x80, 0x80, 0x02 })]
        [InlineData(uint.MaxValue, new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0x0F })]
        public void LengthHeaderRoundTrip(uint len, byte[] head)
        {
            Assert.Equal(head, SysUtil.WriteBodyLen(len));
            Assert.Equal(head.Length, SysUtil.ReadHeadLength(len));

            byte[] buffer = new byte[] { 0xFF, 0xFF, 0, 0, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            head.CopyTo(buffer, 2);
            Assert.Equal(len, SysUtil.ReadBodyLength(buffer, 2, 5));
        }

        // Every message index the tree names splices with every package into an id that splits back.
        [Fact]
        public void MsgIdSpliceSplitsBackForEveryPackageAndMessage()
        {
            foreach (FieldInfo package in typeof(Packages).GetFields())
            {
                foreach (FieldInfo message in typeof(Messages).GetFields())
                {
                    int p = (int)package.GetValue(null), i = (int)message.GetValue(null);
                    int id = SysUtil.MsgIdSplice(p, i);
                    Assert.True(id / 1000 == p && id % 1000 == i, package.Name + " " + message.Name);
                }
            }
        }

        // s_log through dynamicDBA: quotes and SQL in a value are stored, matched and read back as text.
        [Theory]
        [InlineData("it's")]
        [InlineData("x'); DELETE FROM s_log; --")]
        [InlineData("\"quoted\"")]
        public void DynamicTableWritesAndReadsValuesAsParameters(string text)
        {
            using (TestGame game = new TestGame())
            {
                s_log.UnLoadAllData();
                s_log.InsertData(1).output = text;
                s_log.InsertData(2).stack = text;
                s_log.SaveAllData();
                s_log.UnLoadAllData();

                Assert.Equal(text, s_log.GetDataById(1).output);
                Assert.Equal(2, s_log.GetDataCount());
                Assert.Equal(2, s_log.GetDataByQuery(new[] { "stack" }, new[] { "=" }, new[] { text })[0].id);
                Assert.Equal(new[] { 1 }, s_log.GetDataByQuery(new[] { "id" }, new[] { ">" }, new[] { "0" }, new[] { "id" }, new[] { "desc" }, 1, 1).ConvertAll(r => r.id));

                s_log.DeleteData(1);
                Assert.Equal(1, s_log.GetDataCount());
                s_log.UnLoadAllData();
            }
        }
    }
}
