// Stand-in for BG Database's BansheeGz.BGDatabase.BGId: the 128-bit id of a table, field or row,
// kept as two ulongs; printed and parsed as "A_B" (decimal halves) in the data and save files.
using System;

namespace BansheeGz.BGDatabase
{
    public struct BGId : IEquatable<BGId>
    {
        public readonly ulong A;
        public readonly ulong B;

        public BGId(ulong a, ulong b)
        {
            A = a;
            B = b;
        }

        public static BGId NewId()
        {
            var bytes = Guid.NewGuid().ToByteArray();
            return new BGId(BitConverter.ToUInt64(bytes, 0), BitConverter.ToUInt64(bytes, 8));
        }

        public static BGId Parse(string text)
        {
            var parts = text.Split('_');
            if (parts.Length != 2) throw new FormatException("BGId must be written as A_B: " + text);
            return new BGId(ulong.Parse(parts[0]), ulong.Parse(parts[1]));
        }

        public bool Equals(BGId other) => A == other.A && B == other.B;
        public override bool Equals(object obj) => obj is BGId other && Equals(other);
        public override int GetHashCode() => A.GetHashCode() * 31 + B.GetHashCode();
        public static bool operator ==(BGId x, BGId y) => x.Equals(y);
        public static bool operator !=(BGId x, BGId y) => !x.Equals(y);
        public override string ToString() => A + "_" + B;
    }
}
