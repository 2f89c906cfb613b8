/*
 * Reversible character substitution with a running offset. Codifica upper-cases each input
 * character, finds its row among the originals of the shared _codigos table, adds that row's
 * position to a running total kept below the table size, and writes the destino symbol found at
 * that total. Decodifica walks encoded text the other way: it maps each symbol back to its
 * position and subtracts the previous running total to recover the original character. Both
 * methods read the same static table, so any edit to it changes how every already encoded string
 * decodes. Input characters absent from the table are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teltano
{
    class COD
    {
        /// <summary>
        /// Holds 73 rows whose posicao equals their list index (0 to 72). Both methods index
        /// _codigos directly by position, so that equality and the uniqueness of every original and
        /// every destino must be kept when editing. The originals contain no lowercase letters,
        /// which is why Codifica upper-cases its input and why decoded text comes out in uppercase.
        /// </summary>
        private static List<Dados> _codigos = new List<Dados>
        {
            new Dados("A", "!", 0),
            new Dados("B", "@", 1),
            new Dados("C", "#", 2),
            new Dados("D", "$", 3),
            new Dados("E", "%", 4),
            new Dados("F", "&", 5),
            new Dados("G", "*", 6),
            new Dados("H", "(", 7),
            new Dados("I", ")", 8),
            new Dados("J", "_", 9),
            new Dados("K", "+", 10),
            new Dados("L", "=", 11),
            new Dados("M", "§", 12),
            new Dados("N", "{", 13),
            new Dados("O", "}", 14),
            new Dados("P", "[", 15),
            new Dados("Q", "]", 16),
            new Dados("R", ";", 17),
            new Dados("S", ":", 18),
            new Dados("T", ">", 19),
            new Dados("U", "<", 20),
            new Dados("V", "£", 21),
            new Dados("X", "^", 22),
            new Dados("Y", "~", 23),
            new Dados("W", "¢", 24),
            new Dados("Z", "|", 25),
            new Dados("0", "a", 26),
            new Dados("1", "b", 27),
            new Dados("2", "c", 28),
            new Dados("3", "d", 29),
            new Dados("4", "e", 30),
            new Dados("5", "f", 31),
            new Dados("6", "g", 32),
            new Dados("7", "h", 33),
            new Dados("8", "i", 34),
            new Dados("9", "j", 35),
            new Dados("Ç", "k", 36),
            new Dados("-", "l", 37),
            new Dados(";", "m", 38),
            new Dados(" ", "n", 39),
            new Dados("Â", "o", 40),
            new Dados("À", "p", 41),
            new Dados("Á", "q", 42),
            new Dados("Ã", "r", 43),
            new Dados("Ê", "s", 44),
            new Dados("È", "t", 45),
            new Dados("É", "u", 46),
            new Dados("Î", "v", 47),
            new Dados("Ì", "x", 48),
            new Dados("Í", "y", 49),
            new Dados("Õ", "w", 50),
            new Dados("Ô", "z", 51),
            new Dados("Ò", "1", 52),
            new Dados("Ó", "2", 53),
            new Dados("Ü", "3", 54),
            new Dados("Û", "4", 55),
            new Dados("Ú", "5", 56),
            new Dados("Ù", "6", 57),
            new Dados("_", "7", 58),
            new Dados("|", "8", 59),
            new Dados("\\","9",60),
            new Dados("/", "0", 61),
            new Dados("&", "-", 62),
            new Dados(",", "?", 63),
            new Dados(".", "\\",64),
            new Dados("+", "/",65),
            new Dados("*", "Â", 66),
            new Dados("\"","À",67),
            new Dados("{", "Á", 68),
            new Dados("}", "Ã", 69),
            new Dados(":", "Ê", 70),
            new Dados("[",  "¹", 71),
            new Dados("]", "²", 72),
        };

        /// <summary>
        /// One table row: an input character, the symbol written in its place, and its position in
        /// the table.
        /// </summary>
        private class Dados
        {
            public string original;
            public string destino;
            public int posicao;

            public Dados(string ori, string dest, int pos)
            {
                this.original = ori;
                this.destino = dest;
                this.posicao = pos;
            }
        }

        /// <summary>
        /// Example: for "AB", 'A' is at position 0, so the total is 0 and "!" is written; 'B' is at
        /// position 1, so the total is 1 and "@" is written, giving "!@". A repeated letter shifts,
        /// so "BB" becomes "@#". An empty input returns an empty string.
        /// </summary>
        internal static string Codifica(string STR)
        {
            int i = 0;
            int e = 0;
            string FS = string.Empty;

            i = 0;
            while (i < STR.Length)
            {
                string CARA = STR.Substring(i, 1).ToUpper();
                // Only the first matching row is used. An unmatched character is skipped without
                // changing the running total.
                List<Dados> qry = _codigos.Where(x => x.original == CARA).ToList();
                if (qry.Count > 0)
                {
                    Dados DE = qry[0];
                    e += DE.posicao;

                    // Keeps e within 0..72 by taking the remainder. For example, a total of 75
                    // becomes 75 mod 73 = 2, so the symbol at index 2 is written.
                    if (e > _codigos.Count - 1)
                    {
                        int mod;
                        int div = Math.DivRem(e, _codigos.Count, out mod);
                        e = mod;
                    }
                    DE = _codigos[e];
                    FS += DE.destino;
                }

                i = i + 1;
            }

            return FS;
        }

        /// <summary>
        /// Inverts Codifica. Example: for "@#", "@" is at position 1 and is the first character,
        /// giving "B" with a total of 1. Then "#" is at position 2, so the index is 2 - 1 = 1,
        /// giving "B" again, for a result of "BB". Symbols not in the table are skipped.
        /// </summary>
        internal static string Decodifica(string STR)
        {
            int i = 0;
            int e = 0;
            string RC = string.Empty;

            i = 0;
            while (i < STR.Length)
            {
                string CARA = STR.Substring(i, 1);
                List<Dados> qry = _codigos.Where(x => x.destino == CARA).ToList();
                if (qry.Count > 0)
                {
                    Dados DE = qry[0];
                    // Because posicao equals the list index, DO is the same row as DE. Its
                    // position is the running total the encoder reached at this character.
                    Dados DO = _codigos[DE.posicao];

                    // An empty result marks the first character, whose total started from zero, so
                    // its position is already the original index.
                    if (string.IsNullOrEmpty(RC))
                    {
                        RC = RC + DO.original;
                        e = DO.posicao;
                    }
                    else
                    {
                        int r = DO.posicao - e;
                        // A negative difference means the encoder wrapped around. Example: a
                        // previous total of 70 and a current position of 2 give r = -68 + 73 = 5,
                        // which decodes to "F" (70 + 5 = 75, and 75 wraps to 2).
                        if (r < 0)
                        {
                            r = _codigos.Count + r;
                        }

                        DE = _codigos[r];
                        RC = RC + DE.original;
                        // The running total becomes the symbol's own position, not the decoded
                        // index, which mirrors e in Codifica.
                        e = DO.posicao;
                    }
                }

                i = i + 1;
            }

            return RC;
        }
    }
}
