/*
 * Lays out a vertical list of box properties: one column of labels from each display item's
 * DisplayText, and one column of values read from a QuadroMeasures. Both columns walk the same
 * DisplayItems in order and skip hidden items. Each visible row advances y by the font height plus
 * five pixels, so with the same start y a label and its value share a line. MeasureHeader and
 * MeasureText return the space that DrawHeader and DrawMeasure use, plus a ten-pixel width margin
 * that drawing does not add. Drawing uses black text with no clipping.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Norrarel.ToolsPrograms.QuadroDrawer.Box;



namespace Norrarel
{
    public class MeasuresPropertyDrawer
    {
        /// <summary>
        /// The Measure methods get widths from this StringDrawer, while the Draw methods call
        /// Graphics.MeasureString directly; in both, the measured height is replaced by
        /// font.Height, so measuring and drawing always agree on row spacing.
        /// </summary>
        StringDrawer sd = new StringDrawer();
        public MeasuresPropertyDrawer()
        {
        }

        /// <summary>
        /// Returns the size of the value column: width is the widest visible value rounded up plus
        /// 10, and height is the sum of font.Height plus 5 over the visible rows. With no visible
        /// items it returns 10 by 0. Measures must be non-null here.
        /// </summary>
        public Size MeasureText(QuadroMeasures Measures, Font font, Graphics g, BoxDisplayPropertyes properties)
        {
            // A missing font, Graphics or properties gives a 0 by 0 size, so a caller that lays
            // out with the result reserves no space.
            if (font == null) return new Size();
            if (g == null) return new Size();
            if (properties == null) return new Size();
            int DisplayWidth = 0;
            int DisplayHeight = 0;
            string str = "";
            bool visible;
            foreach (BoxDisplayItem bditem in properties.DisplayItems)
            {
                str = "";
                visible = bditem.Visible;
                // Each case copies one field into str, and every BoxDisplayTypes member is
                // covered; a member added to that enum would leave str empty yet still take a row
                // when visible. Each string field that is read must be non-null even for a hidden
                // item, because the value is fetched before Visible is checked.
                switch (bditem.DisplayElement)
                {
                    case BoxDisplayTypes.Altezza:
                        // Clone on a string returns the same instance, so str is simply the
                        // field's value.
                        str = Measures.Altezza.Clone() as string;
                        break;
                    case BoxDisplayTypes.BackUp:
                        str = Measures.BackUp.Clone() as string;
                        break;
                    case BoxDisplayTypes.CorrenteNominale:
                        str = Measures.CorrenteNominale.Clone() as string;
                        break;
                    case BoxDisplayTypes.DissipazioneTermica:
                        str = Measures.DissipazioneTermica.Clone() as string;
                        break;
                    case BoxDisplayTypes.Larghezza:
                        str = Measures.Larghezza.Clone() as string;
                        break;
                    case BoxDisplayTypes.Morsetti:
                        str = Measures.Morsetti.Clone() as string;
                        break;
                    case BoxDisplayTypes.NomeQuadro:
                        str = Measures.NomeQuadro.Clone() as string;
                        break;
                    case BoxDisplayTypes.Note:
                        str = Measures.Note.Clone() as string;
                        break;
                    case BoxDisplayTypes.PiProtezioneNorma:
                        str = Measures.PiProtezioneNorma.Clone() as string;
                        break;
                    case BoxDisplayTypes.PotereInterruzione:
                        str = Measures.PotereInterruzione.Clone() as string;
                        break;
                    case BoxDisplayTypes.Profondita:
                        str = Measures.Profondita.Clone() as string;
                        break;
                    case BoxDisplayTypes.SezioneMinima:
                        str = Measures.SezioneMinima.Clone() as string;
                        break;
                    case BoxDisplayTypes.SezioneNeutro:
                        str = Measures.SezioneNeutro.Clone() as string;
                        break;
                    case BoxDisplayTypes.SezionePE:
                        str = Measures.SezionePE.Clone() as string;
                        break;
                    case BoxDisplayTypes.TensioneEsercizio:
                        str = Measures.TensioneEsercizio.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoChiusura:
                        str = Measures.TipoChiusura.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoDistribuzione:
                        str = Measures.TipoDistribuzione.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoInvolucro:
                        str = Measures.TipoInvolucro.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoLaterale:
                        str = Measures.TipoLaterale.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoPorta:
                        str = Measures.TipoPorta.Clone() as string;
                        break;
                    case BoxDisplayTypes.NumeroFile:
                        // The two integer fields are turned into text with ToString so their
                        // widths can be measured like the string fields.
                        str = Measures.NumeroFile.ToString().Clone() as string;
                        break;
                    case BoxDisplayTypes.NumeroModuli18mm:
                        str = Measures.NumeroModuli18mm.ToString().Clone() as string;
                        break;
                }
                if (visible)
                {

                    SizeF size = (SizeF)sd.MeasureString(g, str, font);
                    // Only the measured width is kept, and the height is forced to font.Height, so
                    // every row has the same height whatever the text; DrawMeasure steps by the
                    // same amount.
                    size = new SizeF(size.Width, font.Height);
                    int width = (int)Math.Ceiling(size.Width);
                    int height = (int)Math.Ceiling(size.Height);
                    if (width > DisplayWidth)
                    {
                        DisplayWidth = width;
                    }
                    // Five pixels are added for every visible row, including the last, so the
                    // total ends five pixels below the final line.
                    DisplayHeight += 5 + height;
                }
            }
            // Example: with font.Height 13 and three visible values measuring 40.2, 72.3 and 55
            // wide, the widths round up to 41, 73 and 55, so the result is 73 + 10 = 83 wide and 3
            // × (13 + 5) = 54 high.
            return new Size(DisplayWidth + 10, DisplayHeight);
        }

        /// <summary>
        /// Sizes the label column the same way as MeasureText but from each item's DisplayText, so
        /// the header and value columns have the same row count and height and can sit side by
        /// side.
        /// </summary>
        public Size MeasureHeader(Font font, Graphics g, BoxDisplayPropertyes properties)
        {
            if (font == null) return new Size();
            if (g == null) return new Size();
            if (properties == null) return new Size();
            int DisplayWidth = 0;
            int DisplayHeight = 0;
            string str = "";
            bool visible;
            foreach (BoxDisplayItem bditem in properties.DisplayItems)
            {
                str = bditem.DisplayText;
                visible = bditem.Visible;
                if (visible)
                {
                    SizeF size = (SizeF)sd.MeasureString(g, str, font);
                    size = new SizeF(size.Width, font.Height);

                    int width = (int)Math.Ceiling(size.Width);
                    int height = (int)Math.Ceiling(size.Height);
                    if (width > DisplayWidth)
                    {
                        DisplayWidth = width;
                    }
                    DisplayHeight += 5 + height;
                }
            }
            return new Size(DisplayWidth + 10, DisplayHeight);
        }

        /// <summary>
        /// Draws each visible label at Startingpos.X, starting at Startingpos.Y and moving down by
        /// font.Height plus 5 per row; hidden items leave no gap.
        /// </summary>
        public void DrawHeader(Font font, Graphics g, Point Startingpos, BoxDisplayPropertyes properties)
        {
            if (font == null) return;
            if (g == null) return;
            if (properties == null) return;
            int ystart = Startingpos.Y;
            string str = "";
            bool visible;
            foreach (BoxDisplayItem bditem in properties.DisplayItems)
            {

                str = bditem.DisplayText;
                visible = bditem.Visible;
                if (visible)
                {
                    g.DrawString(str, font, Brushes.Black, new PointF(Startingpos.X, ystart));
                    SizeF size = g.MeasureString(str, font);
                    // The step comes only from font.Height, so the size measured just before it
                    // has no effect on where the next label goes.
                    size = new SizeF(size.Width, font.Height);
                    int height = (int)Math.Ceiling(size.Height);
                    ystart += height + 5;
                }
            }
        }

        /// <summary>
        /// Draws the visible values in the same order and with the same y step as DrawHeader, so
        /// calling both with the same start y and properties puts each value on its label's line; a
        /// null Measures draws nothing.
        /// </summary>
        public void DrawMeasure(QuadroMeasures Measures, Font font, Graphics g, Point Startingpos, BoxDisplayPropertyes properties)
        {
            if (font == null) return;
            if (Measures == null) return;
            if (g == null) return;
            if (properties == null) return;
            int ystart = Startingpos.Y;
            string str = "";
            bool visible;
            foreach (BoxDisplayItem bditem in properties.DisplayItems)
            {

                str = "";
                visible = bditem.Visible;
                // Same field selection as in MeasureText; the two switches must stay in step, or
                // the measured widths will not match what is drawn.
                switch (bditem.DisplayElement)
                {
                    case BoxDisplayTypes.Altezza:
                        str = Measures.Altezza.Clone() as string;
                        break;
                    case BoxDisplayTypes.BackUp:
                        str = Measures.BackUp.Clone() as string;
                        break;
                    case BoxDisplayTypes.CorrenteNominale:
                        str = Measures.CorrenteNominale.Clone() as string;
                        break;
                    case BoxDisplayTypes.DissipazioneTermica:
                        str = Measures.DissipazioneTermica.Clone() as string;
                        break;
                    case BoxDisplayTypes.Larghezza:
                        str = Measures.Larghezza.Clone() as string;
                        break;
                    case BoxDisplayTypes.Morsetti:
                        str = Measures.Morsetti.Clone() as string;
                        break;
                    case BoxDisplayTypes.NomeQuadro:
                        str = Measures.NomeQuadro.Clone() as string;
                        break;
                    case BoxDisplayTypes.Note:
                        str = Measures.Note.Clone() as string;
                        break;
                    case BoxDisplayTypes.PiProtezioneNorma:
                        str = Measures.PiProtezioneNorma.Clone() as string;
                        break;
                    case BoxDisplayTypes.PotereInterruzione:
                        str = Measures.PotereInterruzione.Clone() as string;
                        break;
                    case BoxDisplayTypes.Profondita:
                        str = Measures.Profondita.Clone() as string;
                        break;
                    case BoxDisplayTypes.SezioneMinima:
                        str = Measures.SezioneMinima.Clone() as string;
                        break;
                    case BoxDisplayTypes.SezioneNeutro:
                        str = Measures.SezioneNeutro.Clone() as string;
                        break;
                    case BoxDisplayTypes.SezionePE:
                        str = Measures.SezionePE.Clone() as string;
                        break;
                    case BoxDisplayTypes.TensioneEsercizio:
                        str = Measures.TensioneEsercizio.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoChiusura:
                        str = Measures.TipoChiusura.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoDistribuzione:
                        str = Measures.TipoDistribuzione.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoInvolucro:
                        str = Measures.TipoInvolucro.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoLaterale:
                        str = Measures.TipoLaterale.Clone() as string;
                        break;
                    case BoxDisplayTypes.TipoPorta:
                        str = Measures.TipoPorta.Clone() as string;
                        break;
                    case BoxDisplayTypes.NumeroFile:
                        str = Measures.NumeroFile.ToString().Clone() as string;
                        break;
                    case BoxDisplayTypes.NumeroModuli18mm:
                        str = Measures.NumeroModuli18mm.ToString().Clone() as string;
                        break;
                }
                if (visible)
                {

                    // An item that no case matched draws an empty string, which paints nothing but
                    // still moves y down by a row.
                    g.DrawString(str, font, Brushes.Black, new PointF(Startingpos.X, ystart));
                    SizeF size = g.MeasureString(str, font);
                    size = new SizeF(size.Width, font.Height);
                    int height = (int)Math.Ceiling(size.Height);
                    ystart += height + 5;
                }
            }
        }

    }
}
