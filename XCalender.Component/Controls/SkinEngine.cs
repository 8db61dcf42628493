/*
 * Applies a colour scheme to a form and to the controls nested under it. Each scheme's colours
 * come from an embedded resource of name=#RRGGBB lines, chosen by FormStyle. The constructor
 * applies the style saved in the shared Config at once. Setting Skin re-applies colours to the
 * same form and stores the new style in Config. Colours are looked up by fixed names, so a
 * resource that lacks any of them makes Apply throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using XCalender.Common;
using XCalender.Component.Properties;

namespace XCalender.Component.Controls
{
    /// <summary>
    /// 皮肤引擎：把皮肤的颜色应用到窗体及其控件上
    /// </summary>
    public class SkinEngine
    {
        /// <summary>
        /// 应用皮肤的窗体
        /// </summary>
        private Form form;

        /// <summary>
        /// 当前皮肤
        /// </summary>
        private FormStyle skin;

        /// <summary>
        /// 创建皮肤引擎，并应用配置中保存的皮肤
        /// </summary>
        /// <param name="form">窗体</param>
        public SkinEngine(Form form)
        {
            this.form = form;
            // Reads the saved style straight into the field rather than through the Skin setter,
            // so construction does not write the style back to Config.
            this.skin = Config.Instance().Main.FormStyle;
            Apply(this.form, ReadColors(this.skin));
        }

        /// <summary>
        /// 皮肤：设置时应用该皮肤的颜色并保存到配置
        /// </summary>
        public FormStyle Skin
        {
            get { return skin; }
            set
            {
                skin = value;
                Apply(form, ReadColors(skin));
                Config.Instance().Main.FormStyle = skin;
            }
        }

        /// <summary>
        /// 读取皮肤数据：每行 名称=#RRGGBB
        /// </summary>
        /// <param name="style">皮肤</param>
        /// <returns>颜色表</returns>
        private static Dictionary<string, Color> ReadColors(FormStyle style)
        {
            // Any style other than Calmness uses the Emerald data.
            byte[] data = style == FormStyle.Calmness ? Resources.Calmness : Resources.Emerald;
            Dictionary<string, Color> colors = new Dictionary<string, Color>();
            // Lines are split on '\n' and then trimmed, so '\r\n' endings also work. A line that
            // does not split into exactly two parts on '=' is skipped, and a name that repeats
            // keeps its last colour. For example, "BackColor=#FFFFFF" maps BackColor to white.
            foreach (string line in Encoding.UTF8.GetString(data).Split('\n'))
            {
                string[] pair = line.Trim().Split('=');
                if (pair.Length == 2)
                {
                    colors[pair[0]] = ColorTranslator.FromHtml(pair[1]);
                }
            }
            return colors;
        }

        /// <summary>
        /// 把颜色应用到控件及其子控件
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="colors">颜色表</param>
        private static void Apply(Control control, Dictionary<string, Color> colors)
        {
            // ToolStrips, including StatusStrips, get the bar colours and system rendering. Their
            // items are coloured here because ToolStripItems are not in Controls and the recursion
            // below never reaches them.
            if (control is ToolStrip)
            {
                ToolStrip toolStrip = (ToolStrip)control;
                toolStrip.RenderMode = ToolStripRenderMode.System;
                toolStrip.BackColor = colors["BarBackColor"];
                toolStrip.ForeColor = colors["BarForeColor"];
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    item.ForeColor = colors["BarForeColor"];
                }
            }
            else
            {
                control.BackColor = colors["BackColor"];
                control.ForeColor = colors["ForeColor"];
            }
            // The calendar's weekday header gets its own colours, added on top of the general back
            // and fore colours set above.
            if (control is Pabo.Calendar.MonthCalendar)
            {
                ((Pabo.Calendar.MonthCalendar)control).Weekdays.BackColor1 = colors["WeekdayColor"];
                ((Pabo.Calendar.MonthCalendar)control).Weekdays.TextColor = colors["BarForeColor"];
            }
            // Recursion reaches controls nested at any depth inside containers.
            foreach (Control child in control.Controls)
            {
                Apply(child, colors);
            }
        }
    }
}
