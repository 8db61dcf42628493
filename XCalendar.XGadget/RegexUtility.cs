using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace XCalendar.XGadget
{
    /// <summary>
    /// <para>Helpers for parsing strings</para>
    /// </summary>
    class RegexUtility
    {
        /// <summary>
        /// <para>Parse nested HTML tags</para>
        /// </summary>
        /// <param name="str">HTML string</param>
        /// <param name="pat">Attribute pattern the opening tag must contain</param>
        /// <returns>All matched elements</returns>
        public static string[] RegexLoop(string str, string pat)
        {
            // Inner opening tags with the same name push onto Nested and their closing tags pop
            // it. The value of pat is inserted as regex syntax, and it must follow whitespace
            // inside the opening tag.
            string pattern = @"<(?<div>[\w]+)[^>]*\s" + pat + @"[^>]*>((?<Nested><\k<div>[^>]*>)|</\k<div>>(?<-Nested>)|.*?)*</\k<div>>";
            Regex regex = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Match match = regex.Match(str);
            string s = "";
            List<String> data = new List<string>();
            // Each search resumes after the previous match, so an element inside a returned one
            // appears only within it. No match gives an empty array.
            while (match.Success)
            {
                s = match.Groups[0].Value;
                data.Add(s);
                match = match.NextMatch();
            }
            return data.ToArray();
        }

        /// <summary>
        /// <para>Parse particular HTML tag and value</para>
        /// <example>ParseTagValue("&lt;div id=\"abcdefg\"&gt;[Happy]&lt;/div&gt;", "div", "id=\"abcdefg\"") => return "[Happy]"</example>
        /// </summary>
        /// <param name="input">HTML Input</param>
        /// <param name="tag">HTML Tag. For instance, "div"</param>
        /// <param name="str">Parsed Section. For instance, "id=\"abcdefg\""</param>
        /// <returns>The only value is matched here. For instance, "[Happy]"</returns>
        public static string ParseTagValue(string input, string tag, string str)
        {
            // Exactly one space must separate tag from str, with '>' right after str. The value
            // must be one run of non-space text, so "[Happy]" matches but "[Happy day]" does not.
            string pattern = @"<" + tag + @" " + str + ">(?<Need>" + @"\s*\S+" + @"\s*" + @")</" + tag + ">";
            Match m = Regex.Match(input, pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            if (m.Success)
            {
                return m.Groups["Need"].Value;
            }
            return null;
        }

        /// <summary>
        /// <para>Parse HTML LifeTips string</para>
        /// </summary>
        /// <param name="input">HTML Input</param>
        /// <returns>This dictionary contains all fields which users would like to get from the input</returns>
        public static Dictionary<string, string> ParseLifeTips(string input)
        {
            // This match is case-sensitive and accepts only these three font colors. Name and
            // Value cannot contain whitespace, and Desc runs to the last "</div>" in the input.
            string pattern = @"<strong>(?<Name>\S+)((<font color=""#0000FF"">)|(<font color=""#33CC00"">)|(<font color=""#FF0000"">))(?<Value>\S+)</font></strong><br>(?<Desc>[\s\S]+)</div>";
            Match m = Regex.Match(input, pattern);
            if (m.Success)
            {
                Dictionary<string, string> LifeTips = new Dictionary<string, string>();
                LifeTips.Add("Name", m.Groups["Name"].Value.Trim());
                LifeTips.Add("Value", m.Groups["Value"].Value.Trim());
                LifeTips.Add("Description", m.Groups["Desc"].Value.Trim());
                return LifeTips;
            }
            return null;
        }
    }
}
