/*
 * Exercises the wide-string comparisons and in-place destruction through Native's helpers, which
 * build each string in a 28-byte buffer. The tests cover whole-string ordering, a strict
 * less-than, comparing part of a string that starts at an offset, and destroying a range of
 * strings.
 */
using System;
using Xunit;
using static Native;

public unsafe class StringTests
{
    [Fact]
    public void AnvOrdersWholeStringsAndAmjIsStrictLessThan() {
        Assert.True(Module1.anv(Wide("ab"), Wide("abc")) < 0);
        Assert.True(Module1.anv(Wide("abc"), Wide("ab")) > 0);
        Assert.Equal(0, Module1.anv(Wide("abcdefghij"), Wide("abcdefghij")));
        Assert.True(Module1.anv(Wide("abcdefghij"), Wide("abcdefghiz")) < 0);
        Assert.True(Module1.anv(Wide("b"), Wide("abcdefghij")) > 0);
        // The test expects U+FFFF to sort above 'a', so characters must compare as unsigned
        // values.
        Assert.True(Module1.anv(Wide("\uffff"), Wide("a")) > 0);
        Assert.True(Module1.amj(Wide("abc"), Wide("abd")));
        Assert.False(Module1.amj(Wide("abd"), Wide("abc")));
        Assert.False(Module1.amj(Wide("abc"), Wide("abc")));
    }

    [Fact]
    public void AnvAtAnOffsetClampsTheLengthAndRejectsAnOffsetPastTheEnd() {
        std.ct* text = Wide("abcdefghij");
        fixed (char* hij = "hij") {
            // Offset 7 leaves "hij", and the length 20 is cut down to the 3 characters that
            // remain.
            Assert.Equal(0, Module1.anv(text, 7u, 20u, hij, 3u));
            Assert.True(Module1.anv(text, 7u, 20u, hij, 2u) > 0);
            // Only "hi" is taken from the string, and it is shorter than "hij".
            Assert.True(Module1.anv(text, 7u, 2u, hij, 3u) < 0);
        }
        // An offset equal to the length, 10, is allowed and gives an empty part.
        Assert.Equal(0, Module1.anv(text, 10u, 5u, null, 0u));
        IntPtr pointer = (IntPtr)text;
        Assert.Throws<ArgumentOutOfRangeException>(() => Module1.anv((std.ct*)pointer, 11u, 0u, null, 0u));
    }

    [Fact]
    public void AmnDestroysInlineAndHeapStringsInPlace() {
        // The 56 bytes hold two strings side by side: "ab" short and one long.
        byte* strings = Raw(56);
        Wide("ab", strings);
        Wide("a string on the heap", strings + 28);
        Module1.amn((std.ct*)strings, (std.ct*)(strings + 56), null);
        Assert.Equal("", Text(strings));
        Assert.Equal("", Text(strings + 28));
    }
}
