using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace RALDATIA.Library.Helper
{
    public class CGraphicsHelper
    {
        private enum EOrientation
        {
            eHighFormComp, eSubscript, eSuperscript
        }

        private class TDrawSettings
        {
            public Font xPlatformFont = Control.DefaultFont;
            public Font xCurrentFont = Control.DefaultFont;
            public Color xForeColor = SystemColors.WindowText;
            public Color xStateColor = System.Drawing.Color.Empty;
            public EOrientation xOrientation;
            public FontStyle xFontStyle;
        }

        /// -------------------------------------------------------------------------------------------------
        /// <summary>Draws a formatted text. This overload uses Label's GDI+ to draw the text and doesn't
        /// calculate printable area. Then, use DrawFormattedText_Label if printable area is required.</summary>
        /// <param name="aGraphics">The graphics to use to draw the formatted text.</param>
        /// <param name="aPoint">The printable area's top left point.</param>
        /// <param name="aText">The text.</param>
        /// -------------------------------------------------------------------------------------------------
        public static void DrawFormattedText_Label(Graphics aGraphics, PointF aPoint, string aText)
        {
            PointF P = new PointF(aPoint.X, aPoint.Y);
            SizeF result;

            result = DrawFormatted(aGraphics, P, aText, Control.DefaultFont, SystemColors.WindowText);
        }


        /// -------------------------------------------------------------------------------------------------
        /// <summary>Draws a formatted text. This overload uses Label's GDI+ to draw the text and doesn't
        /// calculate printable area. Then, use DrawFormattedText_Label if printable area is required.</summary>
        /// <param name="aGraphics">The graphics to use to draw the formatted text.</param>
        /// <param name="aPoint">The printable area's top left point.</param>
        /// <param name="aText">The text.</param>
        /// <param name="aFont">The font.</param>
        /// -------------------------------------------------------------------------------------------------
        public static void DrawFormattedText_Label(Graphics aGraphics, PointF aPoint, string aText, Font aFont)
        {
            PointF P = new PointF(aPoint.X, aPoint.Y);
            SizeF result;

            result = DrawFormatted(aGraphics, P, aText, aFont, SystemColors.WindowText);
        }


        public static void DrawFormattedText_Label(Graphics aGraphics, PointF aPoint, string aText, Font aFont, Color aColor)
        {
            PointF P = new PointF(aPoint.X, aPoint.Y);
            SizeF result;

            result = DrawFormatted(aGraphics, P, aText, aFont, aColor);
        }

        public static void DrawFormattedText_GDIPlus(Graphics aGraphics, PointF aPoint, string aText, Font aFont, Color aColor)
        {
            SizeF result;

            result = DrawFormatted(aGraphics, aPoint, aText, aFont, aColor, true);
        }

        /// <summary>
        /// Calculates the size (width, height) of a given formatted text using Label's method MeasureText.
        /// As the calculation parameter aGraphics & aPoint do not matter for the result and can be left empty, the overload uses them as a constant.
        /// CGraphicsHelper.DrawFormattedText_Label() or CGraphicsHelper.DrawFormattedText_GDIPlus().
        /// </summary>
        /// <param name="aGraphics">Not relevant and can be left empty.</param>
        /// <param name="aText">The formatted string.</param>
        /// <param name="aFont">The font to use for the mesaurement.</param>
        /// <returns>The dimension (Width, Height) of the formatted text area.</returns>
        public static SizeF MeasureFormattedText_Label(Graphics aGraphics, string aText, Font aFont)
        {
            PointF P = new PointF(0, 0);
            SizeF result;

            result = DrawFormatted(aGraphics, P, aText, aFont, Color.Black, false, true);
            return result;
        }


        /// <summary>
        ///  Calculates as accurate as possible the size (width, height) of a given formatted text using GDI+'s method MeasureString.
        ///  As this measures smaller, as the results are used to recenter the text position, 
        ///  the difference B=(xGDI-xLabelControl) need to substracted from the formatted text's x coordinate 
        ///  if drawn with CGraphicsHelper.DrawFormattedText_GDIPlus().
        /// </summary>
        /// <param name="aGraphics">Not relevant and can be left empty.</param>
        /// <param name="aText">The formatted string.</param>
        /// <param name="aFont">The font to use for the mesaurement.</param>
        /// <returns>The dimension (Width, Height) of the formatted text area.</returns>
        public static SizeF MeasureFormattedText_GDIPlus(Graphics aGraphics, string aText, Font aFont)
        {
            PointF P = new PointF(0, 0);
            SizeF result;

            result = DrawFormatted(aGraphics, P, aText, aFont, Color.Black, true, true);
            return result;
        }


        private static SizeF DrawFormatted(Graphics g, PointF P0, string aText, Font aFont, Color aForeColor, bool aUseGDIPlus = false, bool aMeasured = false)
        {
            // The text alternates between plain runs and tags: after splitting on '<' and '>',
            // even indices are text to draw and odd indices are tag names. A text that starts with
            // a tag yields an empty first entry, which is skipped below.
            string[] strValues = aText.Split('<', '>');
            float xPos = P0.X;
            float yPos;
            CGraphicsHelper.TDrawSettings DrawSettings = new CGraphicsHelper.TDrawSettings();
            DrawSettings.xPlatformFont = aFont;
            DrawSettings.xCurrentFont = aFont;
            DrawSettings.xForeColor = aForeColor;

            for (int i = 0; i <= strValues.Length - 1; i++)
            {
                if (i % 2 == 0)
                {
                    if (strValues[i].IndexOf('&') != -1)
                    {
                        strValues[i] = strValues[i].Replace(A.c.bj(1511), A.c.bj(1518));
                        strValues[i] = strValues[i].Replace(A.c.bj(1521), A.c.bj(1528));
                        strValues[i] = strValues[i].Replace(A.c.bj(1531), A.c.bj(1538));
                        strValues[i] = strValues[i].Replace(A.c.bj(1541), A.c.bj(1548));
                        strValues[i] = strValues[i].Replace(A.c.bj(1551), A.c.bj(1560));
                        strValues[i] = strValues[i].Replace(A.c.bj(1563), A.c.bj(1574));
                        strValues[i] = strValues[i].Replace(A.c.bj(1577), A.c.bj(1588));
                        strValues[i] = strValues[i].Replace(A.c.bj(1591), A.c.bj(1602));
                    }

                    if (!string.IsNullOrEmpty(strValues[i]))
                    {
                        if (DrawSettings.xOrientation == CGraphicsHelper.EOrientation.eSubscript)
                        {
                            // Subscript runs drop by about half the current font size. For a 12pt
                            // reduced font this is 0.4848485 * 12 ≈ 5.8 units below the baseline.
                            yPos = P0.Y + 0.4848485f * DrawSettings.xCurrentFont.Size;
                            // Subscript and superscript runs are pulled back left by the same
                            // amount, so they sit closer to the preceding character.
                            xPos -= 0.4848485f * DrawSettings.xCurrentFont.Size;
                        }
                        else if (DrawSettings.xOrientation == CGraphicsHelper.EOrientation.eSuperscript)
                        {
                            // Superscript runs rise by about a third of the current font size. For
                            // a 9pt reduced font this is 0.36363637 * 9 ≈ 3.3 units above the base
                            // line.
                            yPos = P0.Y - 0.36363637f * DrawSettings.xCurrentFont.Size;
                            xPos -= 0.4848485f * DrawSettings.xCurrentFont.Size;
                        }
                        else
                            yPos = P0.Y;

                        // The GDI+ and TextRenderer paths must never be mixed for one text,
                        // because their measurements differ and the result is used to place the
                        // next run.
                        if (aUseGDIPlus)
                        {
                            // In measure-only mode nothing is drawn, but the x advance still runs,
                            // so the measured width equals the drawn width.
                            if (!aMeasured)
                                g.DrawString(strValues[i], DrawSettings.xCurrentFont, new SolidBrush(DrawSettings.xForeColor), xPos, yPos);
                            xPos += g.MeasureString(strValues[i], DrawSettings.xCurrentFont).Width;
                        }
                        else
                        {
                            if (!aMeasured)
                                TextRenderer.DrawText(g, strValues[i], DrawSettings.xCurrentFont, Point.Round(new PointF(xPos, yPos)), DrawSettings.xForeColor);
                            // TextRenderer.MeasureText pads each run. Subtracting 2 per run keeps
                            // consecutive runs from drifting apart; a text with n runs is 2n
                            // pixels narrower than the sum of the raw measures.
                            xPos += TextRenderer.MeasureText(g, strValues[i], DrawSettings.xCurrentFont).Width - 2;
                        }
                    }
                }
                else
                    ApplyFormatTag(strValues[i], DrawSettings);
            }

            // The width is the total x advance, including any leftward shifts from subscript or
            // superscript runs.
            float w = xPos - P0.X;
            float h;

            // The height comes from the platform font, not the current one, so it does not change
            // with the size tags inside the text.
            if (aUseGDIPlus)
                h = g.MeasureString(A.c.bj(1605), DrawSettings.xPlatformFont).Height;
            else
                h = TextRenderer.MeasureText(g, A.c.bj(1605), DrawSettings.xPlatformFont).Height;

            return new SizeF(w, h);
        }


        /// <summary>
        /// Determines whether the given text is formatted for CGraphicsHelper.
        /// </summary>
        /// <param name="aText">The a text to check.</param>
        /// <returns>true if formatted, false if not.</returns>
        public static bool IsFormattedText(string aText)
        {
            return ((aText.Contains(A.c.bj(1528)) && aText.Contains(A.c.bj(1518))) ||
                (aText.Contains(A.c.bj(1608))));

        }


        /// <summary>
        /// Tags are compared case-insensitively. Unknown tags leave the settings unchanged, so they
        /// are dropped from the output without effect.
        /// </summary>
        private static void ApplyFormatTag(string KK, CGraphicsHelper.TDrawSettings D)
        {
            string Tag = KK.ToUpperInvariant();

            if (Tag == A.c.bj(1611))
            {
                // This resets both the font and the orientation to the platform font, undoing any
                // size or family change.
                D.xCurrentFont = D.xPlatformFont;
                D.xOrientation = EOrientation.eHighFormComp;
            }
            else if (Tag == A.c.bj(1618))
            {
                D.xOrientation = EOrientation.eSubscript;
                // The reduced size is the platform size minus 0.24242425 of it, so 12pt becomes
                // about 9.09pt. Because it is based on the platform size, nested tags never shrink
                // further.
                D.xCurrentFont = new Font(D.xCurrentFont.FontFamily, D.xPlatformFont.Size - 0.24242425f * D.xPlatformFont.Size);
            }
            else if (Tag == A.c.bj(1625))
            {
                D.xOrientation = EOrientation.eHighFormComp;
                D.xCurrentFont = new Font(D.xCurrentFont.FontFamily, D.xPlatformFont.Size);
            }
            else if (Tag == A.c.bj(1634))
            {
                D.xOrientation = EOrientation.eSuperscript;
                D.xCurrentFont = new Font(D.xCurrentFont.FontFamily, D.xPlatformFont.Size - 0.24242425f * D.xPlatformFont.Size);
            }
            else if (Tag == A.c.bj(1641))
            {
                D.xOrientation = EOrientation.eHighFormComp;
                D.xCurrentFont = new Font(D.xCurrentFont.FontFamily, D.xPlatformFont.Size);
            }
            else if (Tag == A.c.bj(1650))
            {
                // Only the family changes. The current size is kept, so a reduced subscript or
                // superscript size carries over.
                D.xCurrentFont = new Font(A.c.bj(1730), D.xCurrentFont.Size);
            }
            else if (Tag == A.c.bj(1655))
            {
                D.xCurrentFont = D.xPlatformFont;
            }
            else if (Tag == A.c.bj(1662))
            {
                D.xForeColor = Color.Green;
            }
            else if (Tag == A.c.bj(1673))
            {
                D.xForeColor = SystemColors.WindowText;
            }
            else if (Tag == A.c.bj(1686))
            {
                D.xForeColor = Color.Red;
            }
            else if (Tag == A.c.bj(1693))
            {
                D.xForeColor = SystemColors.WindowText;
            }
            else if (Tag == A.c.bj(1702))
            {
                D.xForeColor = Color.DarkOrange;
            }
            else if (Tag == A.c.bj(1715))
            {
                D.xForeColor = SystemColors.WindowText;
            }
        }



        /// <summary>
        /// Creats the metafile needed to draw to printer with GDI+.
        /// </summary>
        /// <returns>A metafile that can be drawn to printer.</returns>
        public static Metafile CreateMetafile()
        {
            // The 1x1 bitmap only supplies a reference device context for the metafile. It can be
            // disposed once the metafile has been created.
            Bitmap Bmp = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
            Graphics Gra = Graphics.FromImage(Bmp);
            IntPtr hdc = Gra.GetHdc();
            Metafile Out = new Metafile(hdc, EmfType.EmfPlusDual);
            // The HDC must be released before the Graphics is disposed, or Dispose fails while the
            // context is still held.
            Gra.ReleaseHdc(hdc);
            Gra.Dispose();
            Bmp.Dispose();
            return Out;
        }

        /// <summary>
        /// Converts the Color to its gray value.
        /// </summary>
        /// <param name="aColor">The original color.</param>
        /// <returns>The converted gray Color.</returns>
        public static Color ColorToGray(Color aColor)
        {
            // This is a weighted luma sum with weights that add up to 1.0, so the result stays
            // within 0..255. For example, pure red (255,0,0) gives 76.
            int Gray = (int)(aColor.R * 0.3 + aColor.G * 0.59 + aColor.B * 0.11);
            return Color.FromArgb(aColor.A, Gray, Gray, Gray);
        }

        /// <summary>
        /// Converts the Color to a gray value with about 40 percents transparency for use as disabled color.
        /// </summary>
        /// <param name="aColor">The original color.</param>
        /// <returns>The converted gray Color for use as disabled color.</returns>
        public static Color DisabledColor(Color aColor)
        {
            // Alpha is capped at 90 of 255 (about 35% opaque). An alpha that is already lower is
            // kept, so transparent pixels stay transparent.
            return Color.FromArgb(Math.Min(aColor.A, (byte)90), ColorToGray(aColor));
        }

        /// <summary>
        /// Creates a gray value copy of the given image.
        /// </summary>
        /// <param name="aSource">The original image.</param>
        /// <returns>The converted image.</returns>
        public static Bitmap ConvertToGrayscale(Bitmap aSource)
        {
            Bitmap GrayImage = new Bitmap(aSource.Width, aSource.Height);
            for (int Row = 0; Row < GrayImage.Height; Row++)
                for (int Col = 0; Col < GrayImage.Width; Col++)
                {
                    Color Pixel = aSource.GetPixel(Col, Row);
                    // Fully transparent pixels are left at the new bitmap's default, so they are
                    // not converted.
                    if (Pixel.A != 0)
                        GrayImage.SetPixel(Col, Row, ColorToGray(Pixel));
                }
            return GrayImage;
        }

        /// <summary>
        /// Creates a disabled copy of the given image. Converts all pixels to a gray value with about 40 percents transparency.
        /// </summary>
        /// <param name="aSource">The original image.</param>
        /// <returns>The converted disabled image as copy.</returns>
        public static Bitmap DisabledImage(Bitmap aSource)
        {
            Bitmap DisabledImage = new Bitmap(aSource.Width, aSource.Height);
            for (int Row = 0; Row < DisabledImage.Height; Row++)
                for (int Col = 0; Col < DisabledImage.Width; Col++)
                    DisabledImage.SetPixel(Col, Row, DisabledColor(aSource.GetPixel(Col, Row)));
            return DisabledImage;
        }

        /// <summary>
        /// Overlays the given image with the other (Bitmap) overlay image at its top left.
        /// </summary>
        /// <param name="aIcon">The original icon image to copy and draw the overlay to.</param>
        /// <param name="aOverlay">The overlay image to draw on the original.</param>
        /// <returns>The original image with the overlay image. The original image is not modified.</returns>
        public static Bitmap OverlayIcon(Bitmap aIcon, Bitmap aOverlay)
        {
            Bitmap Result = (Bitmap)aIcon.Clone();
            // The Graphics created here is never disposed by this method.
            Graphics.FromImage(Result).DrawImageUnscaled(aOverlay, 0, 0);
            return Result;
        }

        public static PointF GetProjectedPoint(PointF aPoint, double aVertRot)
        {
            // This divides by the cosine of the angle in radians. At π/2 the cosine is near zero,
            // so Y becomes very large.
            float PlanarPointY = aPoint.Y / (float)Math.Cos(aVertRot);
            return new PointF(aPoint.X, PlanarPointY);
        }

        public static PointF[] GetProjectedPoints(PointF[] aPoints, double aVertRot)
        {
            PointF[] PlanarPoints = (PointF[])aPoints.Clone();
            for (int i = 0; i < PlanarPoints.Length; i++)
                PlanarPoints[i] = GetProjectedPoint(PlanarPoints[i], aVertRot);
            return PlanarPoints;
        }

        /// <summary>
        /// aRotHor is not used here, so the result is identical to the two-argument overload.
        /// </summary>
        public static PointF[] GetProjectedPoints(PointF[] aPoints, double aVertRot, double aRotHor)
        {
            PointF[] PlanarPoints = (PointF[])aPoints.Clone();
            for (int i = 0; i < PlanarPoints.Length; i++)
                PlanarPoints[i] = GetProjectedPoint(PlanarPoints[i], aVertRot);
            return PlanarPoints;
        }

        public static float DistanceBetweenPoints(PointF aPoint1, PointF aPoint2)
        {
            return (float)Math.Sqrt((aPoint1.X - aPoint2.X) * (aPoint1.X - aPoint2.X) + (aPoint1.Y - aPoint2.Y) * (aPoint1.Y - aPoint2.Y));
        }
    }
}
