/*
 * Turns a weather page's HTML into a list of life indexes, each with a name, a value and a
 * description. GetLifeTips runs ParseLifeTips over three block kinds in fixed order: top, row,
 * bottom. The list therefore holds all top blocks first. ParseLifeTips has RegexUtility cut out
 * the blocks and turn each into a dictionary, keeping only non-null results.
 */
using System.Collections.Generic;

namespace XCalendar.XGadget
{
    public class LifeTip
    {
        /// <summary>
        /// 生活指数的名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 生活指数的值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 生活指数的描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 获得所有生活指数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static List<LifeTip> GetLifeTips(string input)
        {
            List<LifeTip> lstResult = new List<LifeTip>();

            ParseLifeTips(input, "class=\"life_top\"", lstResult);
            ParseLifeTips(input, "class=\"life_row\"", lstResult);
            ParseLifeTips(input, "class=\"life_bottom\"", lstResult);

            return lstResult;

        }

        private static void ParseLifeTips(string input, string str, List<LifeTip> lstTips)
        {
            string[] arrTips = RegexUtility.RegexLoop(input, str);
            foreach (string s in arrTips)
            {
                Dictionary<string, string> dicTempTips = RegexUtility.ParseLifeTips(s);
                if (dicTempTips != null)
                {
                    LifeTip tip = new LifeTip();
                    // A non-null dictionary must hold all three keys; a missing one throws
                    // KeyNotFoundException, which Spider.GetWeather catches and turns into a null
                    // list.
                    tip.Name = dicTempTips["Name"];
                    tip.Value = dicTempTips["Value"];
                    tip.Description = dicTempTips["Description"];
                    lstTips.Add(tip);
                }
            }
        }

        public override string ToString()
        {
            // Name "X", Value "Y" and Description "Z" give "XY（Z）", with full-width brackets.
            return Name + Value + "（" + Description + "）";
        }
    }
}
