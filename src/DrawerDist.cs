/*
 * Shows one Quadro at a time in a zoomable, scrollable picture box, and builds printable or
 * exportable bitmaps from the whole loaded list. DrawQuadri stores the list and the selected item,
 * then resets scrolling. Zoom and scroll changes both feed one transform matrix, which each paint
 * applies before drawing through qmd. Each paint also recomputes the scroll bar ranges from
 * qmd.GetGeneralBounds(), so the ranges follow the most recent drawing. Every Print* method
 * renders all Quadri once through qmd into a throwaway bitmap before calling the print drawers,
 * and returns null when no list has been loaded.
 */
using System;
using System.Windows.Forms;

namespace Norrarel
{
    public class DrawerDist : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.PictureBox panel_draw;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.HScrollBar hScrollBar1;

        /// <summary>
        /// Holds the caller's list itself, not a copy, so later changes the caller makes to that
        /// list show up in paints and prints.
        /// </summary>
        private System.Collections.Generic.List<Quadro> _quadri;
        /// <summary>
        /// The only Quadro drawn on screen; DrawQuadri falls back to the first list item when no
        /// selection is given.
        /// </summary>
        private Quadro _selquadro;

        private QuadroImageDrawer qmd;

        private BoxDisplayPropertyes Bdp;
        private RelationDisplayPropertyes Rdp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel_draw = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.panel_draw)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_draw
            // 
            this.panel_draw.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panel_draw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel_draw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel_draw.Location = new System.Drawing.Point(1, 0);
            this.panel_draw.Name = "panel_draw";
            this.panel_draw.Size = new System.Drawing.Size(312, 237);
            this.panel_draw.TabIndex = 6;
            this.panel_draw.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.vScrollBar1.Location = new System.Drawing.Point(311, 0);
            this.vScrollBar1.Maximum = 500;
            this.vScrollBar1.Minimum = -500;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 237);
            this.vScrollBar1.TabIndex = 5;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll_1);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.hScrollBar1.Location = new System.Drawing.Point(1, 236);
            this.hScrollBar1.Maximum = 500;
            this.hScrollBar1.Minimum = -500;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(312, 17);
            this.hScrollBar1.TabIndex = 4;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll_1);
            // 
            // DrawerDist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_draw);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.hScrollBar1);
            this.Name = "DrawerDist";
            this.Size = new System.Drawing.Size(328, 253);
            ((System.ComponentModel.ISupportInitialize)(this.panel_draw)).EndInit();
            this.ResumeLayout(false);

        }




        /// <summary>
        /// Zoom factor, kept between 0.1 and 10 by SetZoom, ZoomIn and ZoomOut.
        /// </summary>
        private float ZoomFact = 1.0f;
        /// <summary>
        /// Negated scroll bar values, used as the pixel offset of the view.
        /// </summary>
        private System.Drawing.Point ZoomTranslate = new System.Drawing.Point();

        private System.Drawing.Drawing2D.Matrix mgrpscaletransf = new System.Drawing.Drawing2D.Matrix();

        /// <summary>
        /// Content size after zoom plus a 20% margin; CalculateScrollbarsBounds uses it to size the
        /// scroll ranges.
        /// </summary>
        private System.Drawing.Size GeneralBounds = new System.Drawing.Size();

        public DrawerDist()
        {
            this.InitializeComponent();

            this.qmd = new QuadroImageDrawer();
            this.panel_draw.Paint += new PaintEventHandler(this.panel_draw_Paint);
            this.panel_draw.Resize += new EventHandler(this.panel_draw_Resize);

            this.DoubleBuffered = true;

            // Replaces the designer's -500..500 scroll ranges with ranges derived from qmd's
            // bounds, without moving the thumbs.
            CalculateScrollbarsBounds(false);

            // Only the three child controls that exist at this point get the handler, so F1
            // anywhere in the control opens the same help topic.
            foreach (Control a in this.Controls)
                a.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
            this.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
        }

        public void SetSettings(ApplicationSettings settings)
        {
            Bdp = settings.QuadroBoxDisplayPropertyes;
            Rdp = settings.QuadroRelationDisplayPropertyes;
            qmd.SetSettings(settings.QuadroDisplayPropertyes);
            panel_draw.Refresh();
        }

        public void DrawQuadri(System.Collections.Generic.List<Quadro> quadri, Quadro selquadro)
        {
            // A null or empty list returns early and keeps whatever was shown before.
            if (quadri == null)
                return;
            if (quadri.Count == 0)
                return;
            _quadri = quadri;
            if (selquadro == null) _selquadro = _quadri[0];
            else
                _selquadro = selquadro;

            // Zeroing the values first makes the position ratio in CalculateScrollbarsBounds zero,
            // so a new list always opens at the top-left corner.
            hScrollBar1.Value = 0;
            vScrollBar1.Value = 0;
            CalculateScrollbarsBounds(true);
            // A null sender rebuilds the matrix without repainting; a single Refresh follows at
            // the end.
            hScrollBar1_Scroll_1(null, null);
            vScrollBar1_Scroll_1(null, null);
            panel_draw.Refresh();
        }

        private void panel_draw_Paint(object sender, PaintEventArgs e)
        {
            // Sets the matrix for this paint. Drawing then happens in unzoomed units, which GDI+
            // scales and offsets.
            e.Graphics.Transform = mgrpscaletransf;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            Draw(sender, e.Graphics);
        }

        private void Draw(object sender, System.Drawing.Graphics g)
        {
            if (_quadri != null && _selquadro != null)
            {
                System.Collections.Generic.List<Quadro> qs = new System.Collections.Generic.List<Quadro>();
                qs.Add(_selquadro);
                // Passes the visible area in unzoomed units. Example: zoom 2, horizontal value 100
                // and control width 328 give origin x 50 and width 328*1.3/2 = 213, a 30% margin
                // beyond the window.
                qmd.Draw(g, qs, new System.Drawing.Rectangle(new System.Drawing.Point((int)((hScrollBar1.Value / ZoomFact)), (int)((vScrollBar1.Value / ZoomFact))), new System.Drawing.Size((int)(((((float)this.Width) * 1.3f) / ZoomFact)), (int)(((((float)this.Height) * 1.3f) / ZoomFact)))), new System.Drawing.Point(10,10));
                // Runs after qmd.Draw, so the scroll ranges follow the bounds from this paint,
                // while refreshvalue false leaves the thumb positions alone.
                CalculateScrollbarsBounds(false);
            }
        }

        private void GenerateZoomMatrix()
        {
            // The old matrix is disposed before being replaced; it is the one paint assigns to
            // Graphics.Transform.
            if (mgrpscaletransf != null) mgrpscaletransf.Dispose();
            mgrpscaletransf = new System.Drawing.Drawing2D.Matrix();
            // Translate then Scale with the default prepend order scales points first and then
            // offsets them. Example: zoom 2 and horizontal value 100 put model x 60 at screen x
            // 120 - 100 = 20.
            mgrpscaletransf.Translate(ZoomTranslate.X, ZoomTranslate.Y);
            mgrpscaletransf.Scale(ZoomFact, ZoomFact);
        }

        void vScrollBar1_Scroll_1(object sender, ScrollEventArgs e)
        {
            ZoomTranslate.Y = -vScrollBar1.Value;
            GenerateZoomMatrix();
            if (sender != null)
                panel_draw.Refresh();
        }

        void hScrollBar1_Scroll_1(object sender, ScrollEventArgs e)
        {
            ZoomTranslate.X = -hScrollBar1.Value;
            GenerateZoomMatrix();
            if (sender != null)
                panel_draw.Refresh();
        }

        /// <summary>
        /// Clamps to 0.1..10, then rescales the scroll ranges so the thumbs keep their relative
        /// position.
        /// </summary>
        public void SetZoom(float zoom)
        {
            ZoomFact = zoom;
            if (ZoomFact > 10f) ZoomFact = 10f;
            if (ZoomFact < 0.1f) ZoomFact = 0.1f;
            GenerateZoomMatrix();
            CalculateScrollbarsBounds(true);
            hScrollBar1_Scroll_1(null, null);
            vScrollBar1_Scroll_1(null, null);
            panel_draw.Refresh();
        }

        public void ZoomIn()
        {
            // Steps by 0.25 and caps at 10. Example: 9.9 becomes 10.15, which is cut to 10.
            ZoomFact = ZoomFact + 0.25f;
            if (ZoomFact > 10f) ZoomFact = 10f;
            GenerateZoomMatrix();
            CalculateScrollbarsBounds(true);
            hScrollBar1_Scroll_1(null, null);
            vScrollBar1_Scroll_1(null, null);
            panel_draw.Refresh();
        }

        public void ZoomOut()
        {
            // Steps down by 0.25 with a floor of 0.1. Example: 0.25 becomes 0, which is raised to
            // 0.1.
            ZoomFact = ZoomFact - 0.25f;
            if (ZoomFact < 0.1f) ZoomFact = 0.1f;
            GenerateZoomMatrix();
            CalculateScrollbarsBounds(true);
            hScrollBar1_Scroll_1(null, null);
            vScrollBar1_Scroll_1(null, null);
            panel_draw.Refresh();
        }










        void panel_draw_Resize(object sender, EventArgs e)
        {
            // Ranges depend on the panel size, so a resize recomputes them and rebuilds the matrix
            // from the clamped values.
            CalculateScrollbarsBounds(true);
            hScrollBar1_Scroll_1(null, null);
            vScrollBar1_Scroll_1(null, null);
        }

        /// <summary>
        /// Keeps each thumb at the same fraction of its range while the content or window size
        /// changes.
        /// </summary>
        private void CalculateScrollbarsBounds(bool refreshvalue)
        {
            // Ratios are taken before Maximum is overwritten below. Example: value 450 of maximum
            // 900 gives 0.5.
            double xfactorval = (double)hScrollBar1.Value / (double)hScrollBar1.Maximum;
            double yfactorval = (double)vScrollBar1.Value / (double)vScrollBar1.Maximum;

            GeneralBounds = qmd.GetGeneralBounds();
            // Example: content 1000 wide at zoom 1 becomes 1200, and at zoom 2 it becomes 2400.
            GeneralBounds.Width = (int)(GeneralBounds.Width * ZoomFact * 1.2f);
            GeneralBounds.Height = (int)(GeneralBounds.Height * ZoomFact * 1.2f);

            // The scrollable extent is the zoomed content minus the visible panel width less one
            // bar width. Example: 1200 - (312 - 17) = 905.
            System.Drawing.Size scrollableBounds = new System.Drawing.Size(GeneralBounds.Width - (int)(((float)(panel_draw.Width) - (float)vScrollBar1.Width) / 1f), GeneralBounds.Height - (int)(((float)(panel_draw.Height) - (float)hScrollBar1.Height) / 1f));
            // Content smaller than the window gives a range of 0 and no scrolling.
            if (scrollableBounds.Width < 0) scrollableBounds.Width = 0;
            if (scrollableBounds.Height < 0) scrollableBounds.Height = 0;
            hScrollBar1.Minimum = 0;
            hScrollBar1.Maximum = scrollableBounds.Width;
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = scrollableBounds.Height;

            if (refreshvalue)
            {
                // Ceiling and clamping keep the value inside 0..range. Example: ratio 0.5 with a
                // new range of 2105 gives 1053.
                int newx = (int)Math.Ceiling(xfactorval * scrollableBounds.Width);
                if (newx < 0) newx = 0;
                if (newx > scrollableBounds.Width) newx = scrollableBounds.Width;
                hScrollBar1.Value = newx;

                int newy = (int)Math.Ceiling(yfactorval * scrollableBounds.Height);
                if (newy < 0) newy = 0;
                if (newy > scrollableBounds.Height) newy = scrollableBounds.Height;
                vScrollBar1.Value = newy;
            }
        }

        private void ScrollBarZoom(float factor)
        {
            // The argument is a relative change, so 0.5 scales both values by 1.5. Example: 200
            // becomes 300, clamped to each bar's Minimum..Maximum.
            factor++;

            int nx = (int)(hScrollBar1.Value * factor);
            if (nx < hScrollBar1.Minimum) nx = hScrollBar1.Minimum;
            if (nx > hScrollBar1.Maximum) nx = hScrollBar1.Maximum;
            hScrollBar1.Value = nx;

            int ny = (int)(vScrollBar1.Value * factor);
            if (ny < vScrollBar1.Minimum) ny = vScrollBar1.Minimum;
            if (ny > vScrollBar1.Maximum) ny = vScrollBar1.Maximum;
            vScrollBar1.Value = ny;
        }

        #region Serializzazione

        public void Save(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {
            Serialize(myStream, ref formatter, filename);
        }

        /// <summary>
        /// Repaints after loading so the panel reflects the read state.
        /// </summary>
        public void Open(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {
            DeSerialize(myStream, ref formatter, filename);
            panel_draw.Refresh();
        }

        private void Serialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {
        }

        private void DeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {
        }

        #endregion Serializzazione

        public System.Drawing.Bitmap PrintToImage(QuadroExportImageSettings imgset, Quadro q)
        {
            // With no Quadro, the method returns a 2x2 bitmap rather than null; callers own and
            // dispose every returned bitmap.
            if (q == null) return new System.Drawing.Bitmap(2, 2);

            System.Drawing.Drawing2D.Matrix mscale = new System.Drawing.Drawing2D.Matrix();
            mscale.Scale(imgset.Zoom, imgset.Zoom);

            System.Drawing.Bitmap firstbmp = new System.Drawing.Bitmap(2, 2);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(firstbmp);
            // This Export into a scratch 2x2 bitmap comes before GetGeneralBounds below, which
            // then sizes the final image; the scratch pixels are thrown away.
            qmd.Export(g, q, new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), new System.Drawing.Size(10000, 10000)), new System.Drawing.Point(5,5));
            g.Dispose();
            firstbmp.Dispose();
            System.Drawing.Size selqbounds = qmd.GetGeneralBounds();
            // Adds 50 and 20 pixels of margin before zooming. Example: bounds 400x300 at zoom 1.5
            // give ceil(450*1.5) x ceil(320*1.5) = 675x480.
            selqbounds.Width = selqbounds.Width + 50;
            selqbounds.Height = selqbounds.Height + 20;
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap((int)Math.Ceiling(((double)selqbounds.Width * (double)(imgset.Zoom))), (int)Math.Ceiling(((double)selqbounds.Height * (double)(imgset.Zoom))));
            
            System.Drawing.Graphics gbmp = System.Drawing.Graphics.FromImage(bmp);
            // The scale transform lets Export draw in unzoomed units while filling the larger
            // bitmap; the offset (5,5) is scaled too.
            gbmp.Transform = mscale;
            gbmp.Clear(System.Drawing.Color.White);
            if (imgset.Zoom < 1)
                gbmp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            else
                gbmp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            System.Drawing.Point trnsl = new System.Drawing.Point(5, 5);
            qmd.Export(gbmp, q, new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), selqbounds), trnsl);
            gbmp.Dispose();
            mscale.Dispose();
            return bmp;
        }

        public System.Collections.Generic.List<System.Drawing.Bitmap> PrintRelations(QuadroPrintSettings printsettings, System.Drawing.Rectangle PageSize)
        {
            // Repaints the on-screen view first; then every Quadro in the list, not only the
            // selected one, is drawn into a scratch bitmap before the relation pages are produced.
            panel_draw.Refresh();
            if (_quadri != null)
            {
                System.Drawing.Bitmap firstbmp = new System.Drawing.Bitmap(2, 2);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(firstbmp);
                qmd.Draw(g, _quadri, new System.Drawing.Rectangle(0, 0, 10000, 10000), new System.Drawing.Point());
                g.Dispose();
                firstbmp.Dispose();

                RelationImageDrawer rid = new RelationImageDrawer();
                System.Collections.Generic.List<System.Drawing.Bitmap> bitmaps = new System.Collections.Generic.List<System.Drawing.Bitmap>();
                bitmaps.AddRange(rid.Print(printsettings, PageSize, _quadri, Rdp));
                return bitmaps;
            }
            else
                return null;
        }

        public System.Collections.Generic.List<System.Drawing.Bitmap> PrintRelationsTree(QuadroPrintSettings printsettings, System.Drawing.Rectangle PageSize)
        {
            panel_draw.Refresh();
            if (_quadri != null)
            {
                System.Drawing.Bitmap firstbmp = new System.Drawing.Bitmap(2, 2);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(firstbmp);
                qmd.Draw(g, _quadri, new System.Drawing.Rectangle(0, 0, 10000, 10000), new System.Drawing.Point());
                g.Dispose();
                firstbmp.Dispose();

                RelationImageDrawer rid = new RelationImageDrawer();
                System.Collections.Generic.List<System.Drawing.Bitmap> bitmaps = new System.Collections.Generic.List<System.Drawing.Bitmap>();
                // The tree is always a single page, wrapped in a one-item list.
                bitmaps.Add(rid.PrintTree(printsettings, PageSize, _quadri));
                return bitmaps;
            }
            else
                return null;
        }

        public System.Collections.Generic.List<System.Drawing.Bitmap> PrintCombiSchemaBox(QuadroPrintSettings printsettings, System.Drawing.Rectangle PageSize)
        {
            panel_draw.Refresh();
            if (_quadri != null)
            {
                System.Drawing.Bitmap firstbmp = new System.Drawing.Bitmap(2, 2);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(firstbmp);
                qmd.Draw(g, _quadri, new System.Drawing.Rectangle(0, 0, 10000, 10000), new System.Drawing.Point()); 
                g.Dispose();
                firstbmp.Dispose();

                ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer bid = new ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer();
                System.Collections.Generic.List<System.Drawing.Bitmap> bitmaps = new System.Collections.Generic.List<System.Drawing.Bitmap>();
                // Pages go per Quadro: its box pages, then its schema pages, so the two kinds
                // alternate item by item.
                foreach (Quadro q in _quadri)
                {
                    bitmaps.AddRange(bid.Print(printsettings, PageSize, q, this.Bdp));
                    bitmaps.AddRange(qmd.Print(printsettings, PageSize, q));
                }
                return bitmaps;
            }
            else
                return null;
        }

        public System.Collections.Generic.List<System.Drawing.Bitmap> PrintSchema(QuadroPrintSettings printsettings, System.Drawing.Rectangle PageSize)
        {
            panel_draw.Refresh();
            if (_quadri != null)
            {
                System.Drawing.Bitmap firstbmp = new System.Drawing.Bitmap(2, 2);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(firstbmp);
                qmd.Draw(g, _quadri, new System.Drawing.Rectangle(0, 0, 10000, 10000), new System.Drawing.Point());
                g.Dispose();
                firstbmp.Dispose();

                ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer bid = new ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer();
                System.Collections.Generic.List<System.Drawing.Bitmap> bitmaps = new System.Collections.Generic.List<System.Drawing.Bitmap>();
                foreach (Quadro q in _quadri)
                {
                    // Only schema pages are added; the BoxImageDrawer created above is not used
                    // here.
                    bitmaps.AddRange(qmd.Print(printsettings, PageSize, q));
                }
                return bitmaps;
            }
            else
                return null;
        }

        public System.Collections.Generic.List<System.Drawing.Bitmap> PrintBox(QuadroPrintSettings printsettings, System.Drawing.Rectangle PageSize)
        {
            panel_draw.Refresh();
            if (_quadri != null)
            {
                System.Drawing.Bitmap firstbmp = new System.Drawing.Bitmap(2, 2);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(firstbmp);
                qmd.Draw(g, _quadri, new System.Drawing.Rectangle(0, 0, 10000, 10000), new System.Drawing.Point());
                g.Dispose();
                firstbmp.Dispose();

                ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer bid = new ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer();
                System.Collections.Generic.List<System.Drawing.Bitmap> bitmaps = new System.Collections.Generic.List<System.Drawing.Bitmap>();
                foreach (Quadro q in _quadri)
                {
                    bitmaps.AddRange(bid.Print(printsettings, PageSize, q, this.Bdp));
                }
                return bitmaps;
            }
            else
                return null;
        }

        public System.Collections.Generic.List<System.Drawing.Bitmap> PrintAll(QuadroPrintSettings printsettings, System.Drawing.Rectangle PageSize)
        {
            panel_draw.Refresh();
            if (_quadri != null)
            {
                System.Drawing.Bitmap firstbmp = new System.Drawing.Bitmap(2, 2);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(firstbmp);
                qmd.Draw(g, _quadri, new System.Drawing.Rectangle(0, 0, 10000, 10000), new System.Drawing.Point());
                g.Dispose();
                firstbmp.Dispose();

                ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer bid = new ToolsPrograms.QuadroDrawer.Box.BoxImageDrawer();
                RelationImageDrawer rid = new RelationImageDrawer();
                System.Collections.Generic.List<System.Drawing.Bitmap> bitmaps = new System.Collections.Generic.List<System.Drawing.Bitmap>();
                // Relation pages for the whole list come first, then box and schema pages for each
                // Quadro in list order.
                bitmaps.AddRange(rid.Print(printsettings, PageSize, _quadri, Rdp));
                foreach (Quadro q in _quadri)
                {
                    bitmaps.AddRange(bid.Print(printsettings, PageSize, q, this.Bdp));
                    bitmaps.AddRange(qmd.Print(printsettings, PageSize, q));
                }
                return bitmaps;
            }
            else
                return null;
        }

        public System.Drawing.Size Print(QuadroPrintSettings printsettings, System.Drawing.Rectangle PageSize, System.Drawing.Graphics g)
        {
            throw new System.Exception("Do not implement, not used");
        }

        private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Norrarel.GuideCommand.ShowTopic(new Norrarel.Topic(Topic.SearchTypeEnum.KnownCategory, "QUADRIVIEW"));
        }
    }
}
