/*
 * A Button that paints itself in layers: a white fill, then a translucent tint of BackColor (or of
 * BackImageColor while hovered or focused), an optional icon square as tall as the control at the
 * left, a one-pixel border, and finally a title with a smaller description line below it. Mouse,
 * key and focus overrides keep private flags that feed isPressed, State and the tint alpha, and
 * each change calls Invalidate so the layers are redrawn. Moving the mouse in starts the
 * designer-created timer, which steps through the ImageList; moving it out stops the timer and
 * returns to the first image. Derived classes change the tint strength by overriding
 * CalculateOpacity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ZenriBex
{
    [Serializable]
    [ToolboxBitmap(typeof(Button))]
    [ToolboxItem(true)]
    [ToolboxItemFilter("System.Windows.Forms")]
    [Description("Raises an event when the user clicks it.")]
    partial class RalberiaButton : Button
    {
        /// <summary>
        /// Alpha values from 0 to 255 returned by CalculateOpacity: 204 while pressed and 127
        /// otherwise, roughly 80% and 50% opacity over the white fill.
        /// </summary>
        private int opacityPresed = 204;
        private int opacityNormal = 127;

        #region Fields

        /// <summary>
        /// Holds the tint that the redeclared BackColor reports; base.BackColor stays Transparent
        /// from the constructor, and this color is painted over white instead.
        /// </summary>
        private Color backColor;
        private Color innerBorderColor;
        private Color backImageColor = Color.White;

        /// <summary>
        /// Second text line drawn under Text in a font 4 points smaller than Font.
        /// </summary>
        private string textDescription = "";
        /// <summary>
        /// Set by mouse enter and leave, and while a mouse button is held, recomputed from whether
        /// the pointer is inside ClientRectangle.
        /// </summary>
        private bool isHovered;
        private bool isFocused;
        private bool isFocusedByKey;
        /// <summary>
        /// True while Space is held down on this button.
        /// </summary>
        private bool isKeyDown;
        /// <summary>
        /// True from a left-button press until mouse up, click or loss of focus.
        /// </summary>
        private bool isMouseDown;
        #endregion
        
        /// <summary>
        /// InitializeComponent must run first because it creates the timer that the next line
        /// configures.
        /// </summary>
        public RalberiaButton()
        {
            InitializeComponent();
            timer.Interval = interval;
            // Sets the inherited colour to Transparent; the following BackColor assignment goes
            // through the redeclared property and only stores the tint field.
            base.BackColor = Color.Transparent;
            BackColor = Color.White;
            ForeColor = Color.Black;
            // No handle exists yet, so InnerBorderColor only stores the value here without
            // invalidating.
            InnerBorderColor = Color.Silver;

            // UserPaint hands all drawing to OnPaint and OnPaintBackground; ResizeRedraw is needed
            // because the icon square and text position depend on Height; the buffering flags
            // reduce flicker from the layered fills.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, false);
        }

        #region Properties
        /// <summary>
        /// Hides Control.BackColor: the value goes to the private field used as the tint,
        /// visual-style background is turned off, and BackColorChanged is raised only when the
        /// colour actually changes.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        new public Color BackColor
        {
            get { return backColor; }
            set
            {
                if (!backColor.Equals(value))
                {
                    backColor = value;
                    UseVisualStyleBackColor = false;
                    OnBackColorChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Tint for the icon square and for the whole surface while hovered or focused; raises
        /// BackColorChanged just as BackColor does.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        public Color BackImageColor
        {
            get { return backImageColor; }
            set
            {
                if (!backImageColor.Equals(value))
                {
                    backImageColor = value;
                    UseVisualStyleBackColor = false;
                    OnBackColorChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Redeclared with a Black designer default; reads and writes go straight to the base
        /// property.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        new public Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        /// <summary>
        /// Colour of the one-pixel rectangle drawn by DrawBorder; repaint is requested only once a
        /// window handle exists.
        /// </summary>
        [DefaultValue(typeof(Color), "Silver")]
        [Category("Appearance")]
        [Description("The inner border color of the control.")]
        public Color InnerBorderColor
        {
            get { return innerBorderColor; }
            set
            {
                if (innerBorderColor != value)
                {
                    innerBorderColor = value;
                    if (IsHandleCreated)
                        Invalidate();
                }
            }
        }
        /// <summary>
        /// Changing the description repaints only if the handle exists; the value is read directly
        /// from the field in OnPaint.
        /// </summary>
        [DefaultValue(typeof(String), "")]
        [Category("Appearance")]
        public String TextDescription
        {
            get { return textDescription; }
            set
            {
                if (textDescription != value)
                {
                    textDescription = value;
                    if (IsHandleCreated)
                        Invalidate();
                }
            }
        }
        #endregion

        #region Internal Helper Properties

        /// <summary>
        /// Pressed means Space is held, or the left button is held with the pointer inside;
        /// dragging out after a press clears isHovered in OnMouseMove, so the button is drawn
        /// unpressed until the pointer returns.
        /// </summary>
        private bool isPressed
        {
            get { return isKeyDown || (isMouseDown && isHovered); }
        }
        /// <summary>
        /// Indicates the current state to be drawn.
        /// </summary>
        [Browsable(false)]
        public PushButtonState State
        {
            // Checks run in priority order: Disabled, then Pressed, Hot, Default (focused or the
            // form's default button), and Normal last.
            get
            {
                if (!Enabled)
                    return PushButtonState.Disabled;

                if (isPressed)
                    return PushButtonState.Pressed;

                if (isHovered)
                    return PushButtonState.Hot;

                if (isFocused || IsDefault)
                    return PushButtonState.Default;

                return PushButtonState.Normal;
            }
        }

        #endregion

        protected override void OnClick(EventArgs e)
        {
            // Both press flags are cleared before Click is raised, so the button is not drawn
            // pressed once the click has happened.
            isKeyDown = isMouseDown = false;
            base.OnClick(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // isFocused is set on every entry, so OnPaint draws the focus rectangle even when
            // focus came from the mouse and ShowFocusCues is false.
            isFocused = isFocusedByKey = true;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Clearing a held key or mouse press here keeps the button from staying pressed after
            // focus moves elsewhere.
            isFocused = isFocusedByKey = isKeyDown = isMouseDown = false;
            // Repaint drops the focus rectangle and the focused tint.
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // Only Space is tracked as a press; every key still goes to the base handler.
            if (kevent.KeyCode == Keys.Space)
            {
                isKeyDown = true;
                Invalidate();
            }
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            // Releases only a press that started with Space on this button, so a Space release
            // arriving from elsewhere changes nothing.
            if (isKeyDown && kevent.KeyCode == Keys.Space)
            {
                isKeyDown = false;
                Invalidate();
            }
            base.OnKeyUp(kevent);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button counts, and the !isMouseDown guard avoids a second repaint on a
            // repeated press.
            if (!isMouseDown && e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                isFocusedByKey = false;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button release ends a press that began with the left button.
            if (isMouseDown)
            {
                isMouseDown = false;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            // Tracking happens only while a button is held; the pressed button keeps receiving
            // moves outside its bounds, so hover is recomputed from ClientRectangle instead of
            // waiting for enter and leave.
            if (mevent.Button != MouseButtons.None)
            {
                if (ClientRectangle.Contains(mevent.X, mevent.Y))
                {
                    if (isHovered == false)
                    {
                        isHovered = true;
                        Invalidate();
                    }
                }
                else
                {
                    if (isHovered)
                    {
                        isHovered = false;
                        Invalidate();
                    }
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover starts the image animation; AnimatingStart does nothing without images in the
            // ImageList.
            isHovered = true;
            AnimatingStart();
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isHovered = false;
            // Stopping also resets the ImageList index to 0, so the next hover starts from the
            // first image.
            AnimatingStop();
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Draws the fill, icon and border layers first so the focus rectangle and text land on
            // top of them.
            OnPaintBackground(pevent);
            Graphics g = pevent.Graphics;
            // && binds tighter than ||, so this reads (Focused && ShowFocusCues) || isFocused.
            if (Focused && ShowFocusCues || isFocused)
            {
                Rectangle focusRect = ClientRectangle;
                // Insets by 4 pixels on every side; a 120x30 button gets a focus rectangle at
                // (4,4) sized 112x22.
                focusRect.Inflate(-4, -4);
                ControlPaint.DrawFocusRectangle(g, focusRect);
            }

            StringFormat format = StringFormat.GenericTypographic;
            // Font.Size must be above 4, since the Font constructor rejects a size of zero or
            // less.
            Font miniFont = new Font(Font.FontFamily, Font.Size - 4);

            // The icon square is Height pixels wide, so text starts after that width when an image
            // is present.
            float iconSpace = this.Height;

            SizeF textSize = g.MeasureString(Text, Font);
            // The description is measured with the typographic format it is drawn with, limited to
            // the clip rectangle's size.
            SizeF textDesSize = g.MeasureString(textDescription, miniFont, pevent.ClipRectangle.Size, format);

            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                if (Image != null)
                {
                    // Title and description are centred together as one block; with Height 30,
                    // title height 15 and description 9, the title top is (30-15-9)/2 = 3 and the
                    // description starts at 18, both at x = 30 + 10 = 40.
                    g.DrawString(Text, Font, brush, iconSpace + 10, (Height - textSize.Height - textDesSize.Height) / 2, format);
                    g.DrawString(TextDescription, miniFont, brush, iconSpace + 10, (Height - textSize.Height - textDesSize.Height) / 2 + textSize.Height, format);
                }
                else
                {
                    // Without an image the text starts 10 pixels from the left edge.
                    g.DrawString(Text, Font, brush, 10, (Height - textSize.Height - textDesSize.Height) / 2, format);
                    g.DrawString(TextDescription, miniFont, brush, 10, (Height - textSize.Height - textDesSize.Height) / 2 + textSize.Height, format);
                }
            }
            // The smaller font is created on every paint, so it is released here.
            miniFont.Dispose();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The border is drawn last so the fills and icon never cover it.
            DrawButtonBackground(pevent);
            if (Image != null)
            {
                DrawIconBackGroung(pevent);
                DrawIcon(pevent);
            }
            DrawBorder(pevent);
        }
        private void DrawButtonBackground(PaintEventArgs pevent)
        {
            // An opaque white base makes the translucent tint below look the same whatever is
            // behind the control.
            using (Brush brush = new SolidBrush(Color.White))
            {
                pevent.Graphics.FillRectangle(brush, ClientRectangle);
            }

            // Hovered or focused buttons take the BackImageColor tint across the whole surface;
            // all others take BackColor.
            if (isHovered || (Focused && ShowFocusCues || isFocused))
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(CalculateOpacity(), backImageColor)))
                {
                    pevent.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(CalculateOpacity(), backColor)))
                {
                    pevent.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
        }
        protected void DrawIconBackGroung(PaintEventArgs pevent)
        {
            //ikona jest zawsze ma wysokośc paska
            if (Image != null)
            {
                // The square is (Height-1) pixels on each side at the top-left; its translucent
                // fill lies over the background tint, so the icon area comes out stronger than the
                // rest.
                Rectangle rect = new Rectangle(0, 0, ClientRectangle.Height - 1, ClientRectangle.Height - 1);

                using (Brush brush = new SolidBrush(Color.FromArgb(CalculateOpacity(), backImageColor)))
                {
                    pevent.Graphics.FillRectangle(brush, rect);
                }
            }
        }
        protected void DrawIcon(PaintEventArgs pevent)
        {
            if (Image != null)
            {
                Rectangle rect = new Rectangle(0, 0, ClientRectangle.Height - 1, ClientRectangle.Height - 1);
                // The image keeps its own pixel size and is centred in the square; with a 29-pixel
                // square and a 16x16 image the offset is (29-16)/2 = 6.
                pevent.Graphics.DrawImage(Image, new Rectangle((rect.Height - Image.Width) / 2, (rect.Height - Image.Height) / 2, Image.Width, Image.Height));
            }
        }
        protected void DrawBorder(PaintEventArgs pevent)
        {
            Rectangle rect = ClientRectangle;
            // A one-pixel pen draws DrawRectangle over Width+1 by Height+1 pixels, so shrinking by
            // one keeps the right and bottom edges inside the control.
            rect.Width -= 1;
            rect.Height -= 1;
            using (Pen p = new Pen(innerBorderColor))
                pevent.Graphics.DrawRectangle(p, rect);
        }

        /// <summary>
        /// Alpha used by every tint fill; derived menu rows replace it with values based on where
        /// the pointer is.
        /// </summary>
        protected virtual int CalculateOpacity()
        {
            if (!isPressed)
            {
                return opacityNormal;
            }
            return opacityPresed;
        }


        /// <summary>
        /// Builds a closed rounded rectangle clockwise from the top-left corner, using d, twice the
        /// radius, as the size of each corner arc; for (0,0,100,30) with radius 5 the top edge runs
        /// from x 5 to 95.
        /// </summary>
        System.Drawing.Drawing2D.GraphicsPath CreateRoundRectangle(Rectangle rectangle, int radius)
        {
            int l = rectangle.Left;
            int t = rectangle.Top;
            int w = rectangle.Width;
            int h = rectangle.Height;
            int d = radius << 1;

            var gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddArc(l, t, d, d, 180, 90);
            gp.AddLine(l + radius, t, l + w - radius, t);
            gp.AddArc(l + w - d, t, d, d, 270, 90);
            gp.AddLine(l + w, t + radius, l + w, t + h - radius);
            gp.AddArc(l + w - d, t + h - d, d, d, 0, 90);
            gp.AddLine(l + w - radius, t + h, l + radius, t + h);
            gp.AddArc(l, t + h - d, d, d, 90, 90);
            gp.AddLine(l, t + h - radius, l, t + radius);
            gp.CloseFigure();
            return gp;
        }

        #region Hidden Properties
        /// <summary>
        /// These redeclarations hide the base button's flat-style and visual-style settings from
        /// the property grid, IntelliSense and designer serialization, while still passing through
        /// to the base.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public FlatButtonAppearance FlatAppearance
        {
            get { return base.FlatAppearance; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
            set { base.FlatStyle = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public bool UseVisualStyleBackColor
        {
            get { return base.UseVisualStyleBackColor; }
            set { base.UseVisualStyleBackColor = value; }
        }
        #endregion

        private void AnimatingStart()
        {
            // Starts the timer only when there are images to step through, so a button showing a
            // plain Image never ticks.
            if (ImageList != null && ImageList.Images.Count > 0)
            {
                timer.Start();
            }
        }
        private void AnimatingStop()
        {
            // The timer stops unconditionally; the index is reset only when an ImageList with
            // images exists.
            timer.Stop();
            if (ImageList != null && ImageList.Images.Count > 0)
            {
                ImageIndex = 0;
            }
        }
    }
}
