/*
 * Converts between a non-negative long and its base-62 text, with digits 0-9, then a-z, then A-Z,
 * so letter case changes the value.
 */
using System;

namespace Libraries
{
    /// <summary>
    /// 62进制数（0-9a-zA-Z）：短链接的编码与其编号互转
    /// </summary>
    public class SixtyTwoScale
    {
        private const string Digits = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private readonly long value;

        public SixtyTwoScale(long value)
        {
            this.value = value;
        }

        public SixtyTwoScale(string text)
        {
            long v = 0;
            foreach (char c in text ?? "")
            {
                int d = Digits.IndexOf(c);
                if (d < 0) throw new FormatException("不是62进制数：" + text);
                // Each step is value times 62 plus the digit, so "21" gives 2*62+1=125. Null or
                // empty text gives 0. The checked arithmetic turns a value that is too long for a
                // long into an OverflowException.
                v = checked(v * 62 + d);
            }
            this.value = v;
        }

        public long ToInt64()
        {
            return value;
        }

        public override string ToString()
        {
            if (value == 0) return "0";
            string s = "";
            for (long v = value; v > 0; v /= 62)
            {
                s = Digits[(int)(v % 62)] + s;
            }
            return s;
        }
    }
}
