// Stand-in for the Pabo.Calendar month-grid control that XMonthCalender derives from: only the
// members the project calls. It paints a weekday row (names of its Culture) and the active month's
// days in a seven-column grid: each day's number, its DateItem's text, image and back colour.
// MinDate, MaxDate, SelectionMode, SelectTrailingDates, ShowHeader, ShowFooter, ShowToday and the
// header, footer and week-number fonts are kept as values only.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Pabo.Calendar
{
    public enum mcSelectionMode
    {
        One
    }

    public enum mcGradientMode
    {
        BackwardDiagonal,
        ForwardDiagonal
    }

    /// <summary>
    /// The shown month; changing it repaints the grid.
    /// </summary>
    public class ActiveMonth
    {
        private int month = DateTime.Today.Month;
        private int year = DateTime.Today.Year;
        internal event EventHandler Changed;

        public int Month
        {
            get { return month; }
            set { month = value; OnChanged(); }
        }

        public int Year
        {
            get { return year; }
            set { year = value; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Font and text colour of a part of the calendar (header, footer, week numbers).
    /// </summary>
    public class TextPart
    {
        public Font Font { get; set; }
        public Color TextColor { get; set; }
    }

    /// <summary>
    /// The weekday row.
    /// </summary>
    public class WeekdaysPart : TextPart
    {
        public Color BackColor1 { get; set; }
        public Color BorderColor { get; set; }
        public mcGradientMode GradientMode { get; set; }
    }

    /// <summary>
    /// The day grid.
    /// </summary>
    public class MonthPart
    {
        public Image BackgroundImage { get; set; }
        public Font DateFont { get; set; }
        public Font TextFont { get; set; }
    }

    /// <summary>
    /// What a day shows beside its number.
    /// </summary>
    public class DateItem
    {
        public DateTime Date { get; set; }
        public string Text { get; set; }
        public int ImageListIndex { get; set; }
        public Color BackColor1 { get; set; }
        public mcGradientMode GradientMode { get; set; }

        public DateItem()
        {
            ImageListIndex = -1;
            BackColor1 = Color.Empty;
        }
    }

    /// <summary>
    /// The date items; a change repaints the grid.
    /// </summary>
    public class DateItemCollection : Collection<DateItem>
    {
        internal event EventHandler Changed;

        protected override void ClearItems()
        {
            base.ClearItems();
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, DateItem item)
        {
            base.InsertItem(index, item);
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class MonthCalendar : Control
    {
        private readonly ActiveMonth activeMonth = new ActiveMonth();
        private readonly DateItemCollection dates = new DateItemCollection();
        private readonly TextPart header = new TextPart();
        private readonly TextPart footer = new TextPart();
        private readonly TextPart weeknumbers = new TextPart();
        private readonly WeekdaysPart weekdays = new WeekdaysPart();
        private readonly MonthPart month = new MonthPart();

        public MonthCalendar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Culture = CultureInfo.CurrentCulture;
            BorderStyle = ButtonBorderStyle.Solid;
            BorderColor = Color.Black;
            weekdays.Font = month.DateFont = month.TextFont = Font;
            weekdays.TextColor = SystemColors.ControlText;
            activeMonth.Changed += delegate { Invalidate(); };
            dates.Changed += delegate { Invalidate(); };
        }

        public ActiveMonth ActiveMonth { get { return activeMonth; } }
        public DateItemCollection Dates { get { return dates; } }
        public TextPart Header { get { return header; } }
        public TextPart Footer { get { return footer; } }
        public TextPart Weeknumbers { get { return weeknumbers; } }
        public WeekdaysPart Weekdays { get { return weekdays; } }
        public MonthPart Month { get { return month; } }

        public Color BorderColor { get; set; }
        public ButtonBorderStyle BorderStyle { get; set; }
        public CultureInfo Culture { get; set; }
        public ImageList ImageList { get; set; }
        public DateTime MaxDate { get; set; }
        public DateTime MinDate { get; set; }
        public mcSelectionMode SelectionMode { get; set; }
        public bool SelectTrailingDates { get; set; }
        /// <summary>
        /// ShowHeader and ShowFooter are only stored here. The Pabo control draws a header naming
        /// the month when ShowHeader is set.
        /// </summary>
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowToday { get; set; }

        public void AddDateInfo(DateItem item)
        {
            dates.Add(item);
        }

        /// <summary>
        /// The cell of a day of the active month, in client coordinates.
        /// </summary>
        private Rectangle GetDayRectangle(DateTime day)
        {
            int rowHeight = weekdays.Font.Height + 8;
            int firstDay = (int)Culture.DateTimeFormat.FirstDayOfWeek;
            DateTime first = new DateTime(activeMonth.Year, activeMonth.Month, 1);
            int cell = ((int)first.DayOfWeek - firstDay + 7) % 7 + day.Day - 1;
            float width = ClientSize.Width / 7f, height = (ClientSize.Height - rowHeight) / 6f;
            return Rectangle.Round(new RectangleF(cell % 7 * width, rowHeight + cell / 7 * height, width, height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (month.BackgroundImage != null) g.DrawImage(month.BackgroundImage, ClientRectangle);

            int firstDay = (int)Culture.DateTimeFormat.FirstDayOfWeek;
            Rectangle row = new Rectangle(0, 0, ClientSize.Width, weekdays.Font.Height + 8);
            Fill(g, row, weekdays.BackColor1, weekdays.GradientMode);
            using (Pen pen = new Pen(weekdays.BorderColor)) g.DrawLine(pen, 0, row.Bottom - 1, row.Right, row.Bottom - 1);
            StringFormat center = new StringFormat();
            center.Alignment = center.LineAlignment = StringAlignment.Center;
            using (Brush brush = new SolidBrush(weekdays.TextColor))
            {
                for (int i = 0; i < 7; i++)
                {
                    RectangleF name = new RectangleF(i * row.Width / 7f, 0, row.Width / 7f, row.Height);
                    g.DrawString(Culture.DateTimeFormat.AbbreviatedDayNames[(firstDay + i) % 7], weekdays.Font, brush, name, center);
                }
            }

            int days = DateTime.DaysInMonth(activeMonth.Year, activeMonth.Month);
            using (Brush brush = new SolidBrush(ForeColor))
            {
                // Only the active month's days are painted. The Pabo control also shows the
                // trailing days of the neighbouring months, which SelectTrailingDates refers to.
                for (int day = 1; day <= days; day++)
                {
                    DateTime date = new DateTime(activeMonth.Year, activeMonth.Month, day);
                    Rectangle cell = GetDayRectangle(date);
                    DateItem item = null;
                    foreach (DateItem candidate in dates)
                    {
                        if (candidate.Date.Date == date) item = candidate;
                    }
                    if (item != null) Fill(g, cell, item.BackColor1, item.GradientMode);
                    Rectangle number = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height * 3 / 5);
                    g.DrawString(day.ToString(), month.DateFont, brush, number, center);
                    if (item == null) continue;
                    if (item.Text != null)
                    {
                        g.DrawString(item.Text, month.TextFont, brush, new Rectangle(cell.X, number.Bottom, cell.Width, cell.Height - number.Height), center);
                    }
                    if (ImageList != null && item.ImageListIndex >= 0 && item.ImageListIndex < ImageList.Images.Count)
                    {
                        g.DrawImage(ImageList.Images[item.ImageListIndex], cell.Right - ImageList.ImageSize.Width - 2, cell.Y + 2);
                    }
                }
            }
            if (BorderStyle != ButtonBorderStyle.None) ControlPaint.DrawBorder(g, ClientRectangle, BorderColor, BorderStyle);
        }

        private static void Fill(Graphics g, Rectangle rect, Color color, mcGradientMode mode)
        {
            if (color.IsEmpty || color.A == 0 || rect.Width <= 0 || rect.Height <= 0) return;
            LinearGradientMode gradient = mode == mcGradientMode.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal : LinearGradientMode.BackwardDiagonal;
            using (Brush brush = new LinearGradientBrush(rect, color, ControlPaint.LightLight(color), gradient)) g.FillRectangle(brush, rect);
        }
    }
}
