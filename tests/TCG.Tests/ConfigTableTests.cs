using System.IO;
using ProtoBuf;
using tcgData;
using Xunit;

// The client's state (the engine stand-in's scene, Globals, the global repository) is one per
// process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TCG.Tests
{
    // The config tables: rows go through the precompiled serializer, tables through ProtoData.
    public class ConfigTableTests
    {
        static readonly tcgData_proto_ConfigSerializer0 Model = new tcgData_proto_ConfigSerializer0();

        [Fact]
        public void RowRoundTripsThroughThePrecompiledSerializer()
        {
            var row = new ItemConfig { ID = 7, ItemName = "Potion", Icon = "icon_potion", MaxCount = -1 };
            var ms = new MemoryStream();
            Model.Serialize(ms, row);
            ms.Position = 0;

            var back = (ItemConfig)Model.Deserialize(ms, null, typeof(ItemConfig));

            Assert.Equal(7, back.ID);
            Assert.Equal("Potion", back.ItemName);
            Assert.Equal("icon_potion", back.Icon);
            Assert.Equal(-1, back.MaxCount);
            Assert.Null(back.ItemComment);
        }

        [Fact]
        public void ProtoDataReadsEveryRowOfATable()
        {
            var ms = new MemoryStream();
            Model.SerializeWithLengthPrefix(ms, new MultiLanguageConfig { ID = "start", EN = "Start" }, typeof(MultiLanguageConfig), PrefixStyle.Base128, 0);
            Model.SerializeWithLengthPrefix(ms, new MultiLanguageConfig { ID = "quit", EN = "Quit" }, typeof(MultiLanguageConfig), PrefixStyle.Base128, 0);

            var table = new ProtoData<MultiLanguageConfig>(ms.ToArray());

            Assert.Equal(2, table.Count);
            Assert.Equal("Start", table[0].EN);
            Assert.Equal("quit", table[1].ID);
        }
    }
}
