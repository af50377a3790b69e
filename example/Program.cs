/*
 * Builds an empty map in raw memory by making a head node that links to itself, with the map's
 * head pointer at offset 4 and its count at offset 8. One 84-byte pair buffer is reused for every
 * word: it is refilled and handed to alt, then passed to ark. The walk keeps going while aix on
 * the node from aok is zero, records each node it reaches and prints that node's strings. Each
 * recorded node is passed to anf and freed, and then the head, the pair and the map are freed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Plays the caller of the map job: makes an empty map&lt;wstring, LanguagePair&gt;, inserts each
/// word with the pair (word, word reversed) through alt, then steps back from end() with aok.
/// </summary>
internal static unsafe class Program
{
    private static void Main(string[] args) {
        std.gq* map = (std.gq*)Module1.@new(16u);
        std.jg._Node* head = Module1.aoa((std.jh*)map);
        *Module1.agb(head) = *Module1.aiy(head) = *Module1.aiz(head) = head;
        *Module1.aiw(head) = 1;
        *Module1.aix(head) = 1;
        *(std.jg._Node**)((nint)map + 4) = head;
        *(uint*)((nint)map + 8) = 0u;
        // The pair holds three 28-byte wide strings at offsets 0, 28 and 56.
        std.df* pair = (std.df*)Module1.@new(84u);
        std.gr result;
        foreach (string word in args) {
            char[] reversed = word.ToCharArray();
            Array.Reverse(reversed);
            fixed (char* text = word, back = reversed) {
                // bdh sets the capacity before it clears, so it can safely be used on the
                // uninitialized memory from @new.
                Module1.bdh((std.ct*)pair, text, (uint)word.Length);
                Module1.bdh((std.ct*)((nint)pair + 28), text, (uint)word.Length);
                Module1.bdh((std.ct*)((nint)pair + 56), back, (uint)word.Length);
            }
            Module1.alt(map, &result, *(std.bd*)&head, pair);
            Module1.ark((std.kv*)pair);
        }
        var nodes = new List<IntPtr>();
        std.jg._Node* node = head;
        while (*Module1.aix(*(std.jg._Node**)Module1.aok((std.gr*)&node)) == 0) {
            nodes.Add((IntPtr)node);
            // The node copies the pair at offset 12, so its three strings start at 12, 40 and 68.
            Console.WriteLine($"{Text(node, 12)}: {Text(node, 40)} / {Text(node, 68)}");
        }
        Console.WriteLine($"{*(uint*)((nint)map + 8)} words");
        foreach (IntPtr each in nodes) {
            Module1.anf((std.jd*)((nint)map + 13), (std.gs*)((nint)each + 12));
            Module1.delete((void*)each);
        }
        Module1.delete(head);
        Module1.delete(pair);
        Module1.delete(map);
    }

    /// <summary>
    /// Copies exactly xc characters from aak's storage, so the terminator is not included.
    /// </summary>
    private static string Text(std.jg._Node* node, int offset) {
        std.ct* text = (std.ct*)((nint)node + offset);
        return new string(Module1.aak(text), 0, (int)Module1.xc(text));
    }
}
