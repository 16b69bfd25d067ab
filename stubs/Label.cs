// Stand-in for the commercial control library that Form1 imports: its label, which shows formatted
// text over a faded background, and the style objects that dress it.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Style;

namespace LidorSystems.IntegralUI.Style
{
    public class ControlColorStyle
    {
        public Color BackColor { get; set; }

        public Color BackFadeColor { get; set; }
    }

    public class ControlFormatStyle
    {
        public Padding Padding { get; set; }
    }
}

namespace LidorSystems.IntegralUI.Controls
{
    public class Label : Control, ISupportInitialize
    {
        public Label()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            ColorStyle = new ControlColorStyle();
            FormatStyle = new ControlFormatStyle();
        }

        public ControlColorStyle ColorStyle { get; set; }

        public ControlFormatStyle FormatStyle { get; set; }

        // Formatted text: <div style="font:Family,Size,r"> sets the font, <b> bolds, <br></br> breaks the line.
        public string Content { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush back = new LinearGradientBrush(ClientRectangle, ColorStyle.BackColor, ColorStyle.BackFadeColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(back, ClientRectangle);
            if (Content == null)
                return;

            Padding pad = FormatStyle.Padding;
            int x = pad.Left, y = pad.Top;
            Font font = Font, boldFont = new Font(Font, FontStyle.Bold);
            bool bold = false;
            foreach (Match m in Regex.Matches(Content, @"<(/?)(\w+)[^>]*>|[^<]+"))
            {
                string tag = m.Groups[2].Value;
                bool closing = m.Groups[1].Value == "/";
                if (tag == "div" && !closing)
                {
                    Match f = Regex.Match(m.Value, @"font:([^,""]+),([\d.]+)");
                    if (f.Success)
                    {
                        font = new Font(f.Groups[1].Value, float.Parse(f.Groups[2].Value, CultureInfo.InvariantCulture));
                        boldFont = new Font(font, FontStyle.Bold);
                    }
                }
                else if (tag == "b")
                    bold = !closing;
                else if (tag == "br" && !closing)
                {
                    x = pad.Left;
                    y += font.Height;
                }
                else if (tag == "")
                {
                    // Word by word, each with the white space before it; a word that passes the right edge starts a new line.
                    Font f = bold ? boldFont : font;
                    foreach (Match w in Regex.Matches(m.Value, @"\s*\S+"))
                    {
                        string word = w.Value;
                        int width = TextRenderer.MeasureText(e.Graphics, word, f, Size.Empty, TextFormatFlags.NoPadding).Width;
                        if (x > pad.Left && x + width > Width - pad.Right)
                        {
                            x = pad.Left;
                            y += font.Height;
                            word = word.TrimStart();
                            width = TextRenderer.MeasureText(e.Graphics, word, f, Size.Empty, TextFormatFlags.NoPadding).Width;
                        }
                        TextRenderer.DrawText(e.Graphics, word, f, new Point(x, y), ForeColor, TextFormatFlags.NoPadding);
                        x += width;
                    }
                }
            }
        }
    }
}
