namespace UniversalInstaller
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A label whose text wraps at its maximum width and grows its height up to its maximum height.
    /// </summary>
    internal class GrowLabel : Label
    {
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (MaximumSize.Width <= 0)
            {
                return base.GetPreferredSize(proposedSize);
            }

            Size size = TextRenderer.MeasureText(Text, Font, new Size(MaximumSize.Width, int.MaxValue), TextFormatFlags.WordBreak);
            if (MaximumSize.Height > 0 && size.Height > MaximumSize.Height)
            {
                size.Height = MaximumSize.Height;
            }

            return size;
        }
    }
}
