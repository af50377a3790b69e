/*
 * Checks copy, move, assign and destroy routines for vectors and packed arrays of fixed-size
 * records. Native fills each record with a known byte or string pattern. Most tests then change or
 * destroy the source and check that the destination still holds its own data. The 88-byte options
 * and the 144-byte font maps are laid out as in Native.
 */
using Xunit;
using static Native;

public unsafe class VectorTests
{
    /// <summary>
    /// Each vector starts with 3 records, and its storage fits the given capacity. Counts 0, 2 and
    /// 4 fit that storage. Count 6 exceeds capacity 4, so the test expects new storage and a
    /// capacity of 6.
    /// </summary>
    [Theory]
    [InlineData(0, 3, 4)]
    [InlineData(2, 3, 4)]
    [InlineData(4, 3, 6)]
    [InlineData(6, 3, 4)]
    public void ArmCopiesTheSourceAndKeepsStorageThatFits(int count, int size, int capacity) {
        std.db* vector = Options(Raw(16), size, capacity, 100), source = Options(Raw(16), count, count, 7);
        byte* storage = *(byte**)vector;
        Assert.True(vector == Module1.arm(vector, source));
        Assert.Equal((uint)count, Module1.xp(vector));
        Assert.Equal((uint)(count <= capacity ? capacity : count), Module1.afg(vector));
        Assert.Equal(count <= capacity, storage == *(byte**)vector);
        for (int i = 0; i < count * 88; i++) {
            Assert.Equal((byte)(7 + i), (*(byte**)vector)[i]);
        }
        // Assigning a vector to itself must leave its count unchanged.
        Module1.arm(vector, vector);
        Assert.Equal((uint)count, Module1.xp(vector));
    }

    [Fact]
    public void FontAssetMapCopiesOwnTheirStringsAndOptions() {
        // Each 288-byte block holds two 144-byte font maps.
        byte* source = Raw(288), copy = Raw(288), moved = Raw(288), assigned = Raw(288);
        // One long and one short name, so both kinds of string storage get copied.
        Font(source, "a font name longer than the inline buffer", 2);
        Font(source + 144, "b", 1);
        Font(assigned, "c", 3);
        Font(assigned + 144, "a longer name to be replaced", 4);
        // Each routine returns the end of the range it filled.
        Assert.True(copy + 288 == Module1.amr(null, (FontAssetMap*)source, (FontAssetMap*)(source + 288), (FontAssetMap*)copy));
        Assert.True(moved + 288 == Module1.apr((FontAssetMap*)copy, (FontAssetMap*)(copy + 288), (FontAssetMap*)moved, null));
        Assert.True(assigned + 288 == Module1.ams((FontAssetMap*)source, (FontAssetMap*)(source + 288), (FontAssetMap*)assigned));
        // Changing the source and the first copy shows that moved and assigned do not share
        // storage with them.
        foreach (byte* map in new[] { source, source + 144, copy }) {
            Scribble(map);
        }
        // The source and the copy are destroyed before the check, so the survivors depend on no
        // freed memory.
        Module1.amh((FontAssetMap*)source, (FontAssetMap*)(source + 288), null);
        Module1.amh((FontAssetMap*)copy, (FontAssetMap*)(copy + 288), null);
        foreach (byte* map in new[] { moved, assigned }) {
            CheckFont(map, "a font name longer than the inline buffer", 2);
            CheckFont(map + 144, "b", 1);
        }
        // Called with the second record as both bound and target, the test expects that record to
        // become a copy of the first.
        Module1.alo((FontAssetMap*)moved, (FontAssetMap*)(moved + 144), (FontAssetMap*)(moved + 144), default);
        CheckFont(moved + 144, "a font name longer than the inline buffer", 2);
    }

    [Fact]
    public void AmoCopiesAssetMapOptionsIntoRawStorage() {
        std.db* vector = Options(Raw(16), 3, 3, 9);
        // 264 bytes are three 88-byte options.
        byte* first = *(byte**)vector, raw = Raw(264);
        Assert.True(raw + 264 == Module1.amo(vector, (AssetMapOption*)first, (AssetMapOption*)(first + 264), (AssetMapOption*)raw));
        // 132 chars cover all 264 bytes, so the whole copy is compared.
        Assert.Equal(new string((char*)first, 0, 132), new string((char*)raw, 0, 132));
        Module1.amp((AssetMapOption*)raw, (AssetMapOption*)(raw + 264), null);
    }

    [Fact]
    public void AlvMovesTextAssetMapsIntoRawStorage() {
        // The byte values wrap every 256 bytes, which gives a fixed pattern to compare.
        byte* first = Raw(584), last = first + 584, raw = Raw(584);
        for (int i = 0; i < 584; i++) {
            first[i] = (byte)i;
        }
        // The pointer locals are reread as the range types that the routine takes.
        Assert.True(raw + 584 == Module1.alv(null, *(std.be*)&first, *(std.be*)&last, (TextAssetMap*)raw));
        // 292 chars are the full 584 bytes.
        Assert.Equal(new string((char*)first, 0, 292), new string((char*)raw, 0, 292));
        Module1.amu((TextAssetMap*)raw, (TextAssetMap*)(raw + 584), null);
    }

    [Fact]
    public void OnlineResourcePairsCopiedAndMovedKeepBothStrings() {
        // The 112 bytes hold four 28-byte strings.
        byte* source = Pairs(), copy = Raw(112), copyEnd = copy + 112, moved = Raw(112);
        Assert.True(copyEnd == Module1.amw(null, (OnlineResourcePair*)source, (OnlineResourcePair*)(source + 112), (OnlineResourcePair*)copy));
        Assert.True(moved + 112 == Module1.alw(null, *(std.bf*)&copy, *(std.bf*)&copyEnd, (OnlineResourcePair*)moved));
        // Marking the first string of the source and of the copy shows that the moved pairs kept
        // their own text.
        Module1.aak((std.ct*)source)[0] = Module1.aak((std.ct*)copy)[0] = '#';
        Module1.amx((OnlineResourcePair*)source, (OnlineResourcePair*)(source + 112), null);
        Module1.amx((OnlineResourcePair*)copy, (OnlineResourcePair*)copyEnd, null);
        CheckPairs(moved);
        Module1.amx((OnlineResourcePair*)moved, (OnlineResourcePair*)(moved + 112), null);
        // After destruction, the fourth string reads as empty.
        Assert.Equal("", Text(moved + 84));
    }

    [Fact]
    public void CopyResourcesManualPairsCopiedAndMovedKeepBothStrings() {
        byte* source = Pairs(), copy = Raw(112), copyEnd = copy + 112, moved = Raw(112);
        Assert.True(copyEnd == Module1.amz(null, (CopyResourcesManualPair*)source, (CopyResourcesManualPair*)(source + 112), (CopyResourcesManualPair*)copy));
        Assert.True(moved + 112 == Module1.ama(null, *(std.bg*)&copy, *(std.bg*)&copyEnd, (CopyResourcesManualPair*)moved));
        Module1.aak((std.ct*)source)[0] = Module1.aak((std.ct*)copy)[0] = '#';
        Module1.ana((CopyResourcesManualPair*)source, (CopyResourcesManualPair*)(source + 112), null);
        Module1.ana((CopyResourcesManualPair*)copy, (CopyResourcesManualPair*)copyEnd, null);
        CheckPairs(moved);
        Module1.ana((CopyResourcesManualPair*)moved, (CopyResourcesManualPair*)(moved + 112), null);
        Assert.Equal("", Text(moved + 84));
    }

    /// <summary>
    /// Long and short texts mix heap and inline strings within each pair.
    /// </summary>
    private static readonly string[] PairTexts = { "source path on the heap", "dest", "a", "second destination path" };

    private static byte* Pairs() {
        byte* pairs = Raw(112);
        for (int i = 0; i < 4; i++) {
            Wide(PairTexts[i], pairs + 28 * i);
        }
        return pairs;
    }

    private static void CheckPairs(byte* pairs) {
        for (int i = 0; i < 4; i++) {
            Assert.Equal(PairTexts[i], Text(pairs + 28 * i));
        }
    }
}
