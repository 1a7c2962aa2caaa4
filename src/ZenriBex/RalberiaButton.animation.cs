/*
 * On each timer tick, advances ImageIndex to the next image in the ImageList, wrapping back to the
 * first, and repaints.
 */
using System;

namespace ZenriBex
{
    partial class RalberiaButton
    {
        const int interval = 200;
        private void timer_Tick(object sender, EventArgs e)
        {
            if (ImageList != null && ImageList.Images.Count > 0)
            {
                int s = ImageIndex;
                s++;
                // The modulo keeps the index in range; with 4 images and index 3, s becomes 4 and
                // then 0.
                s %= ImageList.Images.Count;
                ImageIndex = s;
                Invalidate();
            }
        }
    }
}
