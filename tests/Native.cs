using System.Text;
using Xunit;

// The caller's part: makes and reads strings, storage and empty maps as the program does.
internal static unsafe class Native
{
    internal static byte* Raw(int bytes) => (byte*)Module1.@new((uint)bytes);

    internal static std.ct* Wide(string value, void* text = null) {
        fixed (char* chars = value) {
            return Module1.bdh((std.ct*)(text == null ? Raw(28) : text), chars, (uint)value.Length);
        }
    }

    internal static string Text(void* text) => new string(Module1.aak((std.ct*)text), 0, (int)Module1.xc((std.ct*)text));

    internal static string NarrowText(byte* text) => new string(Module1.bdj((std.cj*)text), 0, *(int*)(text + 16));

    // Makes head (from aoa, aod or aoi) the black head of an empty map: linked to itself, size 0.
    internal static byte* Empty(void* map, byte* head, int colour) {
        *(void**)head = *(void**)(head + 4) = *(void**)(head + 8) = head;
        *(short*)(head + colour) = 0x0101;
        *(void**)((byte*)map + 4) = head;
        *(uint*)((byte*)map + 8) = 0u;
        return head;
    }

    // Checks the red-black rules and parent links below node; returns its black height.
    internal static int BlackHeight(byte* node, int colour) {
        if (node[colour + 1] != 0) {
            return 1;
        }
        byte* left = *(byte**)node, right = *(byte**)(node + 8);
        foreach (nint child in new[] { (nint)left, (nint)right }) {
            Assert.True(((byte*)child)[colour + 1] != 0 || *(byte**)(child + 4) == node);
            Assert.True(node[colour] == 1 || ((byte*)child)[colour] == 1);
        }
        int height = BlackHeight(left, colour);
        Assert.Equal(height, BlackHeight(right, colour));
        return height + node[colour];
    }

    // Fills a vector with count AssetMapOption records of bytes from seed on, in storage for capacity.
    internal static std.db* Options(byte* vector, int count, int capacity, byte seed) {
        Module1.aau((std.db*)vector, (uint)capacity);
        for (int i = 0; i < count * 88; i++) {
            (*(byte**)vector)[i] = (byte)(seed + i);
        }
        *(nint*)(vector + 4) = *(nint*)vector + count * 88;
        return (std.db*)vector;
    }

    internal static void Font(byte* map, string name, byte seed) {
        Wide(name, map);
        for (int offset = 28; offset <= 84; offset += 28) {
            fixed (byte* chars = Encoding.ASCII.GetBytes(name + offset)) {
                Module1.bdl((std.cj*)(map + offset), (sbyte*)chars, (uint)(name + offset).Length);
            }
        }
        map[112] = seed;
        Options(map + 116, seed, seed, seed);
        *(long*)(map + 136) = seed * 0x0102030405060708L;
    }

    // Overwrites the characters and options of a FontAssetMap, so that a copy sharing them shows it.
    internal static void Scribble(byte* map) {
        Module1.aak((std.ct*)map)[0] = '#';
        for (int offset = 28; offset <= 84; offset += 28) {
            Module1.bdj((std.cj*)(map + offset))[0] = 35;
        }
        (*(byte**)(map + 116))[0] ^= 0xFF;
    }

    internal static void CheckFont(byte* map, string name, byte seed) {
        Assert.Equal(name, Text(map));
        for (int offset = 28; offset <= 84; offset += 28) {
            Assert.Equal(name + offset, NarrowText(map + offset));
        }
        Assert.Equal(seed, map[112]);
        Assert.Equal((uint)seed, Module1.xp((std.db*)(map + 116)));
        for (int i = 0; i < seed * 88; i++) {
            Assert.Equal((byte)(seed + i), (*(byte**)(map + 116))[i]);
        }
        Assert.Equal(seed * 0x0102030405060708L, *(long*)(map + 136));
    }
}
