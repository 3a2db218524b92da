// Stands in for Microsoft's ChineseConverter (Microsoft.International.Converters.
// TraditionalChineseToSimplifiedConverter): converts character by character through a small table
// of common traditional/simplified pairs; other characters are left as they are.
using System.Collections.Generic;
using System.Text;

namespace Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter
{
    public enum ChineseConversionDirection
    {
        SimplifiedToTraditional,
        TraditionalToSimplified,
    }

    public static class ChineseConverter
    {
        // Each pair is a traditional character followed by its simplified form.
        private const string mPairs =
            "國国語语體体們们說说這这來来時时會会學学開开關关門门電电話话見见長长東东車车書书" +
            "愛爱對对錢钱點点戰战勝胜裝装備备獎奖級级經经驗验個个為为發发現现聽听動动問问寶宝" +
            "務务員员當当區区號号買买賣卖機机氣气畫画樂乐歡欢親亲記记設设認认讓让總总錄录戲戏";

        private static readonly Dictionary<char, char> mToSimplified = new Dictionary<char, char>();
        private static readonly Dictionary<char, char> mToTraditional = new Dictionary<char, char>();

        static ChineseConverter()
        {
            for (int i = 0; i < mPairs.Length; i += 2)
            {
                mToSimplified[mPairs[i]] = mPairs[i + 1];
                mToTraditional[mPairs[i + 1]] = mPairs[i];
            }
        }

        public static string Convert(string text, ChineseConversionDirection direction)
        {
            if (text == null)
            {
                return null;
            }
            Dictionary<char, char> table = direction == ChineseConversionDirection.TraditionalToSimplified ? mToSimplified : mToTraditional;
            StringBuilder builder = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                builder.Append(table.TryGetValue(c, out char converted) ? converted : c);
            }
            return builder.ToString();
        }
    }
}
