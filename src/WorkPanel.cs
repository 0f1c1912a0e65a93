/*
 * Hosts three tabbed editors (a Drawer, a Distribution and a Material view) and coordinates them
 * for the main form. One ApplicationSettings instance is shared by all three and is pushed to each
 * whenever it is replaced or reloaded. Save and Open process the settings and then each editor on
 * one stream in a fixed order. Tab changes become a ToolstripType for subscribers, and zoom
 * commands go to the editor on the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.IO;

using Norrarel.Material;


namespace Norrarel
{
    public class WorkPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        private ApplicationSettings _AppSettings;

        /// <summary>
        /// call back TabPageChanged event 
        /// </summary>
        public delegate void TabPageChangedDelegate(ToolstripType type);
        /// <summary>
        /// Backing delegate for TabPageChanged; it is null until a handler is added, so callers
        /// check it before invoking.
        /// </summary>
        private TabPageChangedDelegate cb;

        public delegate void SelectAction();
        /// <summary>
        /// Invoked with no arguments when the tab strip or a tab page is clicked; it may be null.
        /// </summary>
        public SelectAction Selected;
        public delegate void RefreshPropertyGridDelegate(object obj);
        /// <summary>
        /// Forwarding target for property-grid refresh requests raised by the Drawer; it may be
        /// null.
        /// </summary>
        public RefreshPropertyGridDelegate RefreshPropertyGrid;

        /// <summary>
        /// The accessors lock on the instance while combining or removing handlers in cb, so
        /// concurrent adds and removes do not lose handlers.
        /// </summary>
        public event TabPageChangedDelegate TabPageChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { cb = (TabPageChangedDelegate)Delegate.Combine(cb, value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { cb = (TabPageChangedDelegate)Delegate.Remove(cb, value); }
        } 

        System.Windows.Forms.TabControl tabControl1;
        private TabPage tabPage_Planimetry;
        private TabPage tabPage_Schema;
        private TabPage tabPage_Material;

        public Drawer drawer1;
        public Distribution distribution1;
        public Material.Material material1;

        public WorkPanel()
        {
            InitializeComponent();

            // This wiring must run after InitializeComponent, because drawer1 and material1 are
            // only created there.
            this.drawer1.RefreshPropertyGrid = new Drawer.RefreshPropertyGridDelegate(this.RefreshProperyGridChild);
            // The Material view asks for Quadro data through this event and receives the
            // Distribution view's list.
            material1.QuadriRequestEvent += new Material.Material.QuadriRequestDelegate(material1_QuadriRequestEvent);
            
            
            // Assigning through the property rather than the field also hands the new settings to
            // all three editors.
            AppSettings = new ApplicationSettings();
        }

        /// <summary>
        /// Tab control events are hooked here rather than in InitializeComponent, so they are
        /// attached once the panel has loaded.
        /// </summary>
        private void WorkPanel_Load(object sender, System.EventArgs e)
        {
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged );
            
            // Only direct children are hooked, which here is the tab control alone.
            foreach (Control c in this.Controls)
            {
                c.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Form_HelpRequested);
            }

            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Form_HelpRequested);
        }

        public ApplicationSettings AppSettings
        {
            get { return _AppSettings; }
            set 
            {
                this._AppSettings = value;

                this.drawer1.SetSettings(this._AppSettings);
                this.distribution1.SetSettings(this._AppSettings);
                this.material1.SetSettings(this._AppSettings);
            }
        }

        /// <summary>
        /// Writes the settings first, then the Drawer, Distribution and Material data, all on one
        /// stream; Open reads in this same order, so the two methods must change together.
        /// </summary>
        public void Save(Stream myStream, ref IFormatter formatter, string filename)
        {
            this._AppSettings.Serialize(myStream, ref formatter, filename);

            this.drawer1.Save(myStream, ref formatter, filename);
            this.distribution1.Save(myStream, ref formatter, filename);
            material1.Save(myStream, ref formatter, filename);
        }

        public void Open(Stream myStream, ref IFormatter formatter, string filename)
        {
            // Settings are read and pushed to the editors before the editors read their own data,
            // so each editor already has the loaded settings when it opens.
            this._AppSettings.DeSerialize(myStream, ref formatter, filename);

            this.drawer1.SetSettings(this._AppSettings);
            this.distribution1.SetSettings(this._AppSettings);
            this.material1.SetSettings(this._AppSettings);

            this.drawer1.Open(myStream, ref formatter, filename);
            this.distribution1.Open(myStream, ref formatter, filename);
            material1.Open(myStream, ref formatter, filename);
        }
        
        /// <summary>
        /// Picks the help category from the key returned by GetSelectedTab; an unrecognised tab
        /// shows nothing.
        /// </summary>
        private void Form_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            switch(this.GetSelectedTab())
            {
                case "Planimetry":
                    GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "PLANVIEW"));
                    break;
                case "Schema":
                    GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "QUADRIVIEW"));
                    break;
                case "Materiali":
                    GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "MATERIALVIEW"));
                    break;
                 default:
                    break;
            }
        }

        #region Toolstrip Management

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reports the toolstrip for the selected tab, for example Drawer when the Planimetry
            // page is shown.
            if (cb != null)
                cb(GetToolstripType());
        }

        public ToolstripType GetToolstripType()
        {
            if (this.tabControl1.SelectedTab.Name == "tabPage_Planimetry")
                return ToolstripType.Drawer;

            if (this.tabControl1.SelectedTab.Name == "tabPage_Schema")
                return ToolstripType.Distribution;

            // The Material tab, and any other page, maps to none.
            return ToolstripType.none;
        }

        /// <summary>
        /// Relays an object from the Drawer to the RefreshPropertyGrid subscriber, if there is one.
        /// </summary>
        public void RefreshProperyGridChild(object obj)
        {
            if (this.RefreshPropertyGrid != null)
                this.RefreshPropertyGrid(obj);
        }

        /// <summary>
        /// A click notifies Selected, reports the toolstrip again even when the index did not
        /// change, and then calls RefreshQuadri on the Material view.
        /// </summary>
        private void tabControl1_Click(object sender, EventArgs e)
        {
            // for restore attributes on mainform
            if (this.Selected != null)
                this.Selected();

            // for manage toolstrip
            tabControl1_SelectedIndexChanged(sender, e);

            // Refresh Quadri
            material1.RefreshQuadri();
        }

        private void tabPage_Planimetry_Click(object sender, EventArgs e)
        {
            if (this.Selected != null)
                this.Selected();
        }

        private void tabPage_Schema_Click(object sender, EventArgs e)
        {
            if (this.Selected != null)
                this.Selected();
        }

        private void tabPage_List_Click(object sender, EventArgs e)
        {
            if (this.Selected != null)
                this.Selected();
        }

        /// <summary>
        /// Set Zoom to current drawer
        /// </summary>
        public void SetZoom(float zoom)
        {
            // Zoom applies only to the Planimetry and Schema editors; on the Material tab the call
            // does nothing.
            if (tabControl1.SelectedTab.Name == "tabPage_Planimetry")
                this.drawer1.SetZoom(zoom);

            if (tabControl1.SelectedTab.Name == "tabPage_Schema")
                this.distribution1.SetZoom(zoom);
        }

        public void ZoomIn()
        {
            if (tabControl1.SelectedTab.Name == "tabPage_Planimetry")
                this.drawer1.ZoomIn();

            if (tabControl1.SelectedTab.Name == "tabPage_Schema")
                this.distribution1.ZoomIn();
        }

        public void ZoomOut()
        {
            if (tabControl1.SelectedTab.Name == "tabPage_Planimetry")
                this.drawer1.ZoomOut();

            if (tabControl1.SelectedTab.Name == "tabPage_Schema")
                this.distribution1.ZoomOut();
        }
        #endregion


        /// <summary>
        /// Maps the selected page's Name to the key used by Form_HelpRequested; an unrecognised
        /// page yields an empty string.
        /// </summary>
        public string GetSelectedTab()
        {
            if (this.tabControl1.SelectedTab.Name == "tabPage_Planimetry")
                return "Planimetry";

            if (this.tabControl1.SelectedTab.Name == "tabPage_Schema")
                return "Schema";

            if (this.tabControl1.SelectedTab.Name == "tabPage_Material")
                return "Materiali";

            return "";
        }

        /// <summary>
        /// Answers the Material view's request with the Distribution view's current Quadro list.
        /// </summary>
        private List<Quadro> material1_QuadriRequestEvent()
        {
            return distribution1.GetQuadri();
        }


        #region Windows generated code

        /// <summary>
        /// Disposes the designer component container, if it was created, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tab control, its three pages and the editors hosted in them; layout stays
        /// suspended while properties are set and is resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Planimetry = new System.Windows.Forms.TabPage();
            this.tabPage_Schema = new System.Windows.Forms.TabPage();
            this.drawer1 = new Drawer();
            this.distribution1 = new Distribution();
            tabPage_Material = new System.Windows.Forms.TabPage();
            material1 = new Norrarel.Material.Material();



            this.tabControl1.SuspendLayout();
            this.tabPage_Planimetry.SuspendLayout();
            this.tabPage_Schema.SuspendLayout();
            tabPage_Material.SuspendLayout();

            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Planimetry);
            this.tabControl1.Controls.Add(this.tabPage_Schema);
            tabControl1.Controls.Add(tabPage_Material);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(573, 387);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Planimetry
            // 
            this.tabPage_Planimetry.Controls.Add(this.drawer1);
            this.tabPage_Planimetry.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Planimetry.Name = "tabPage_Planimetry";
            this.tabPage_Planimetry.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Planimetry.Size = new System.Drawing.Size(565, 361);
            this.tabPage_Planimetry.TabIndex = 0;
            this.tabPage_Planimetry.Text = "Planimetria";
            this.tabPage_Planimetry.UseVisualStyleBackColor = true;
            this.tabPage_Planimetry.Click += new System.EventHandler(this.tabPage_Planimetry_Click);
            // 
            // tabPage_Schema
            // 
            this.tabPage_Schema.Controls.Add(this.distribution1);
            this.tabPage_Schema.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Schema.Name = "tabPage_Schema";
            this.tabPage_Schema.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Schema.Size = new System.Drawing.Size(426, 361);
            this.tabPage_Schema.TabIndex = 1;
            this.tabPage_Schema.Text = "Schema";
            this.tabPage_Schema.UseVisualStyleBackColor = true;
            this.tabPage_Schema.Click += new System.EventHandler(this.tabPage_Schema_Click);
            // 
            // tabPage_Material
            // 
            tabPage_Material.Controls.Add(this.material1);
            tabPage_Material.Location = new System.Drawing.Point(4, 22);
            tabPage_Material.Name = "tabPage_Material";
            tabPage_Material.Size = new System.Drawing.Size(426, 361);
            tabPage_Material.TabIndex = 2;
            tabPage_Material.Text = "Materiale";
            tabPage_Material.UseVisualStyleBackColor = true;
            tabPage_Material.Click += new System.EventHandler(this.tabPage_List_Click);
            // 
            // drawer1
            // 
            this.drawer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.drawer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawer1.Location = new System.Drawing.Point(3, 3);
            this.drawer1.Name = "drawer1";
            this.drawer1.Size = new System.Drawing.Size(559, 355);
            this.drawer1.TabIndex = 0;
            // 
            // distribution1
            // 
            this.distribution1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distribution1.Location = new System.Drawing.Point(3, 3);
            this.distribution1.Name = "distribution1";
            this.distribution1.Size = new System.Drawing.Size(420, 355);
            this.distribution1.TabIndex = 0;
            // 
            // material1
            // 
            material1.AutoScroll = true;
            material1.AutoScrollMinSize = new System.Drawing.Size(647, 374);
            material1.Dock = System.Windows.Forms.DockStyle.Fill;
            material1.Location = new System.Drawing.Point(0, 0);
            material1.Name = "material1";
            material1.Size = new System.Drawing.Size(426, 361);
            material1.TabIndex = 0;

            // 
            // WorkPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.tabControl1);
            this.Name = "WorkPanel";
            this.Size = new System.Drawing.Size(573, 387);
            this.Load += new System.EventHandler(this.WorkPanel_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Planimetry.ResumeLayout(false);
            this.tabPage_Schema.ResumeLayout(false);
            tabPage_Material.ResumeLayout(false);

            this.ResumeLayout(false);

        }

        #endregion

    }
}
