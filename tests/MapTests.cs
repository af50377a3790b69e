/*
 * xUnit tests that drive the three trees and the value and pair helpers directly through raw
 * memory, reading results back at the same byte offsets the code uses. Maps are 16-byte blocks
 * whose head node comes from the same node-making functions as ordinary nodes. Values are
 * assembled by hand, keys are read at node + 12, and trees are walked backward from the head until
 * the head flag is set. Sources are destroyed or altered after each copy, so passing checks show
 * that the maps and copy helpers hold their own data.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Native;

public unsafe class MapTests
{
    private static std.gq* LanguageMap() {
        std.gq* map = (std.gq*)Raw(16);
        Empty(map, (byte*)Module1.aoa((std.jh*)map), 96);
        return map;
    }

    /// <summary>
    /// Builds an 84-byte df with the key at 0, the key again at 28 and second at 56. The pair is
    /// destroyed after the insert, so the node must hold copies; the third string lands at node +
    /// 12 + 56 = 68.
    /// </summary>
    private static byte* Insert(std.gq* map, string key, string second) {
        byte* pair = Raw(84);
        Wide(key, pair);
        Wide(key, pair + 28);
        Wide(second, pair + 56);
        std.gr result;
        Assert.True(&result == Module1.alt(map, &result, *(std.bd*)((byte*)map + 4), (std.df*)pair));
        Module1.ark((std.kv*)pair);
        return *(byte**)&result;
    }

    private static std.gt* DictionaryMap(out byte* head) {
        std.gt* map = (std.gt*)Raw(16);
        head = Empty(map, (byte*)Module1.aod((std.jn*)map), 144);
        return map;
    }

    private static std.ha* FontMap(out byte* head) {
        std.ha* map = (std.ha*)Raw(16);
        head = Empty(map, (byte*)Module1.aoi((std.jv*)map), 72);
        return map;
    }

    // A FontAssetMaps value: the key, two fonts in the first vector, none in the second.
    private static std.hc* FontValue(string key) {
        // Two 144-byte fonts fill a 288-byte block, and the first vector's last and end both point
        // past it. Zeroing bytes 44 to 55 leaves the second vector empty.
        byte* value = Raw(60), fonts = Raw(288);
        Wide(key, value);
        Font(fonts, key + " regular", 1);
        Font(fonts + 144, key + " bold", 2);
        *(byte**)(value + 28) = fonts;
        *(byte**)(value + 32) = *(byte**)(value + 36) = fonts + 288;
        *(long*)(value + 44) = *(int*)(value + 52) = 0;
        return (std.hc*)value;
    }

    private static void CheckFontValue(byte* value, string key) {
        Assert.Equal(key, Text(value));
        // Two elements span 2 × 144 = 288 bytes from first to last.
        Assert.True(*(byte**)(value + 28) + 288 == *(byte**)(value + 32));
        CheckFont(*(byte**)(value + 28), key + " regular", 1);
        CheckFont(*(byte**)(value + 28) + 144, key + " bold", 2);
        Assert.True(*(byte**)(value + 44) == *(byte**)(value + 48));
    }

    private static void InsertFonts(std.ha* map, byte* head, string key, List<nint> results) {
        std.hc* value = FontValue(key);
        std.hb result;
        // The head is passed as the hint iterator.
        Module1.ame(map, &result, *(std.bh*)&head, value);
        // The source is spoiled and destroyed right after the insert, so later checks pass only on
        // the map's own copies.
        Scribble(*(byte**)((byte*)value + 28));
        Module1.zy(value);
        results.Add(*(nint*)&result);
    }

    [Fact]
    public void AltKeepsKeysInOrderOnceAndTheTreeRedBlack() {
        // Forty keys, every third one longer, are inserted ascending, descending and in hash order
        // so the rebalancing takes varied paths.
        string[] keys = Enumerable.Range(0, 40).Select(i => i.ToString("D2") + (i % 3 == 0 ? " on the heap" : "")).ToArray();
        foreach (IEnumerable<string> order in new[] { keys, keys.Reverse(), keys.OrderBy(key => key.GetHashCode()) }) {
            std.gq* map = LanguageMap();
            foreach (string key in order) {
                Assert.Equal(key, Text(Insert(map, key, key + "!") + 12));
            }
            byte* head = *(byte**)((byte*)map + 4);
            var back = new List<string>();
            // Stepping back from the head with aok reaches the rightmost node first. The walk ends
            // when it returns to the head (flag at 97 set), so keys arrive in descending order.
            for (byte* node = head; *(byte*)(*(byte**)Module1.aok((std.gr*)&node) + 97) == 0; ) {
                back.Add(Text(node + 12));
                Assert.Equal(back.Last() + "!", Text(node + 68));
            }
            Assert.Equal(keys.OrderByDescending(key => key, System.StringComparer.Ordinal), back);
            Assert.Equal(40u, *(uint*)((byte*)map + 8));
            // The root, read through the head's link at offset 4, must be black.
            Assert.Equal(1, (*(byte**)(head + 4))[96]);
            BlackHeight(*(byte**)(head + 4), 96);
            // Inserting an existing key returns the old node, whose value still ends in "!", and
            // the count stays 40.
            Assert.Equal(keys[3] + "!", Text(Insert(map, keys[3], "other") + 68));
            Assert.Equal(40u, *(uint*)((byte*)map + 8));
        }
    }

    [Fact]
    public void AmeCopiesTheFontAssetMapsValueAndKeepsAnEqualKeyOnce() {
        std.ha* map = FontMap(out byte* head);
        var results = new List<nint>();
        foreach (string key in new[] { "serif", "sans", "serif", "monospace fonts" }) {
            InsertFonts(map, head, key, results);
        }
        // "serif" arrives twice, giving three nodes, and both of its inserts return the same node.
        Assert.Equal(3u, *(uint*)((byte*)map + 8));
        Assert.Equal(results[0], results[2]);
        var back = new List<string>();
        for (byte* node = head; *(byte*)(*(byte**)Module1.apa((std.hb*)&node) + 73) == 0; ) {
            back.Add(Text(node + 12));
            CheckFontValue(node + 12, back.Last());
        }
        Assert.Equal(new[] { "serif", "sans", "monospace fonts" }, back);
        BlackHeight(*(byte**)(head + 4), 72);
    }

    [Fact]
    public void IteratorsStepBackFromEndToTheLastAndFromTheFirstToTheHead() {
        std.gq* language = LanguageMap();
        foreach (string key in new[] { "b", "a", "c" }) {
            Insert(language, key, "");
        }
        byte* head = *(byte**)((byte*)language + 4), node = head;
        // From the head, stepping back gives the largest key, c; from the leftmost node it gives
        // the head.
        Assert.Equal("c", Text(*(byte**)Module1.aok((std.gr*)&node) + 12));
        node = *(byte**)head;
        Assert.True(head == *(byte**)Module1.aok((std.gr*)&node));
        // With node now on the head, age is expected to write null.
        Assert.True(null == *(byte**)Module1.age((std.bd*)&node));

        std.gt* dictionary = DictionaryMap(out byte* dictionaryHead);
        byte* only = (byte*)Module1.aod((std.jn*)dictionary), step = dictionaryHead;
        *(byte**)dictionaryHead = *(byte**)(dictionaryHead + 4) = *(byte**)(dictionaryHead + 8) = only;
        Assert.True(only == *(byte**)Module1.aop((std.gu*)&step));
        Assert.True(dictionaryHead == *(byte**)Module1.aop((std.gu*)&step));

        std.ha* fonts = FontMap(out byte* fontHead);
        InsertFonts(fonts, fontHead, "y", new List<nint>());
        InsertFonts(fonts, fontHead, "x", new List<nint>());
        byte* font = fontHead;
        Assert.Equal("y", Text(*(byte**)Module1.apa((std.hb*)&font) + 12));
        font = *(byte**)fontHead;
        Assert.True(fontHead == *(byte**)Module1.apa((std.hb*)&font));
        Assert.True(null == *(byte**)Module1.aia((std.bh*)&font));
    }

    [Fact]
    public void NewNodesLinkToTheHeadStartRedAndGiveTheirKeys() {
        std.gq* language = LanguageMap();
        std.gt* dictionary = DictionaryMap(out byte* dictionaryHead);
        std.ha* fonts = FontMap(out byte* fontHead);
        byte* entry = (byte*)Module1.aod((std.jn*)dictionary);
        CheckNewNode((byte*)Module1.aoa((std.jh*)language), *(byte**)((byte*)language + 4), 96);
        CheckNewNode(entry, dictionaryHead, 144);
        CheckNewNode((byte*)Module1.aoi((std.jv*)fonts), fontHead, 72);
        Wide("dictionary key", entry + 12);
        Assert.Equal("dictionary key", Text(Module1.aoo((std.jm._Node*)entry)));
        // Largest element counts: 0xFFFFFFFF divided by the 84-, 132- and 60-byte value sizes.
        Assert.Equal(0xFFFFFFFFu / 84u, Module1.aot(language));
        Assert.Equal(0xFFFFFFFFu / 132u, Module1.aow(dictionary));
        Assert.Equal(0xFFFFFFFFu / 60u, Module1.aoz(fonts));
    }

    private static void CheckNewNode(byte* node, byte* head, int colour) {
        Assert.True(*(byte**)node == head && *(byte**)(node + 4) == head && *(byte**)(node + 8) == head);
        // The short read covers the colour byte and the head flag after it, so both must be zero.
        Assert.Equal(0, *(short*)(node + colour));
    }

    [Fact]
    public void MapValuesAreBuiltAsCopiesAndDestroyedThroughTheirAllocators() {
        string[] texts = { "a key on the heap", "left", "the right side on the heap" };
        byte* pair = Raw(84), dictionary = Raw(132);
        for (int i = 0; i < 3; i++) {
            Wide(texts[i], pair + 28 * i);
        }
        Wide(texts[0], dictionary);
        // Bytes 28 to 131 get a pattern, checked below to show the LanguagePairDic part is copied
        // byte for byte.
        for (int i = 28; i < 132; i++) {
            dictionary[i] = (byte)i;
        }
        byte*[] values = { Raw(84), Raw(84), Raw(132), Raw(132) };
        Module1.aqn(null, (std.gs*)values[0], (std.gs*)pair);
        Module1.arq(null, (std.gs*)values[1], (std.df*)pair);
        Module1.aqp(null, (std.gv*)values[2], (std.gv*)dictionary);
        Module1.arr(null, (std.gv*)values[3], (std.di*)dictionary);
        // The sources are altered and then destroyed before any copy is read.
        Module1.aak((std.ct*)pair)[0] = Module1.aak((std.ct*)dictionary)[0] = '#';
        Module1.anf(null, (std.gs*)pair);
        Module1.ank(null, (std.gv*)dictionary);
        for (int i = 0; i < 4; i++) {
            // The two 84-byte copies must keep all three strings; the two 132-byte copies must
            // keep their key.
            Assert.Equal(texts.Take(i < 2 ? 3 : 1), new[] { 0, 28, 56 }.Take(i < 2 ? 3 : 1).Select(offset => Text(values[i] + offset)));
        }
        for (int i = 28; i < 132; i++) {
            Assert.Equal((byte)i, values[2][i]);
            Assert.Equal((byte)i, values[3][i]);
        }
        Module1.anf(null, (std.gs*)values[0]);
        Module1.ank(null, (std.gv*)values[2]);

        std.hc* fonts = FontValue("fonts"), fontsCopy = (std.hc*)Raw(60);
        Module1.aqr(null, fontsCopy, fonts);
        Scribble(*(byte**)((byte*)fonts + 28));
        Module1.anp(null, fonts);
        CheckFontValue((byte*)fontsCopy, "fonts");
        Module1.anp(null, fontsCopy);
    }

    private delegate void* MakePair(long* pair, int* iterator, bool* flag);

    [Fact]
    public void PairsHoldTheIteratorAtZeroAndTheFlagAtFour() {
        MakePair[] makers = {
            (pair, iterator, flag) => Module1.aom((std.kh*)pair, (std.gr*)iterator, flag),
            (pair, iterator, flag) => Module1.aqt((std.kh*)pair, (std.gr*)iterator, flag),
            (pair, iterator, flag) => Module1.aoq((std.ki*)pair, (std.gu*)iterator, flag),
            (pair, iterator, flag) => Module1.aqw((std.ki*)pair, (std.gu*)iterator, flag),
            (pair, iterator, flag) => Module1.apc((std.kq*)pair, (std.hb*)iterator, flag),
            (pair, iterator, flag) => Module1.arc((std.kq*)pair, (std.hb*)iterator, flag),
        };
        foreach (MakePair make in makers) {
            foreach (bool inserted in new[] { true, false }) {
                // -1 fills all 8 bytes, so the checks see the iterator written over the low four
                // bytes and the flag as exactly 0 or 1 at byte 4.
                long pair = -1;
                int iterator = 0x1234567;
                bool flag = inserted;
                Assert.True(&pair == make(&pair, &iterator, &flag));
                Assert.Equal(iterator, (int)pair);
                Assert.Equal(inserted ? 1 : 0, ((byte*)&pair)[4]);
            }
        }
    }
}
