/*
 * Lets the user edit a list of Tag objects in a tool window, showing each tag as a top-level tree
 * node with child lines for color, horizontal position, vertical position and font. The caller
 * hands in the list with SetTags and reads the same list back with GetTags, because edits change
 * the Tag objects and the list in place. Each edit handler first moves a child selection up to its
 * parent node and changes that node's Tag. It then rebuilds the whole tree with
 * PopulateNewTreeViewTags and reselects the node by its index. Every rebuild raises
 * ItemChangedEvent. Colors come from a separate FormColors window that is created in the
 * constructor and disposed with this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Norrarel
{
	public class FormTags : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.button_Ok = new System.Windows.Forms.Button();
			this.button_AddNew = new System.Windows.Forms.Button();
			this.comboBox_HPos = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Text = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox_VPos = new System.Windows.Forms.ComboBox();
			this.pictureBox_Color = new System.Windows.Forms.PictureBox();
			this.button_Color = new System.Windows.Forms.Button();
			this.button_Font = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Location = new System.Drawing.Point(13, 10);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(267, 228);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// button_Ok
			// 
			this.button_Ok.Location = new System.Drawing.Point(381, 264);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(75, 23);
			this.button_Ok.TabIndex = 1;
			this.button_Ok.Text = "Ok";
			this.button_Ok.UseVisualStyleBackColor = true;
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
			// 
			// button_AddNew
			// 
			this.button_AddNew.Image = global::Norrarel.Properties.Resources.Add;
			this.button_AddNew.Location = new System.Drawing.Point(13, 240);
			this.button_AddNew.Name = "button_AddNew";
			this.button_AddNew.Size = new System.Drawing.Size(75, 54);
			this.button_AddNew.TabIndex = 2;
			this.button_AddNew.Text = "Aggiungi";
			this.button_AddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button_AddNew.UseVisualStyleBackColor = true;
			this.button_AddNew.Click += new System.EventHandler(this.button_AddNew_Click);
			// 
			// comboBox_HPos
			// 
			this.comboBox_HPos.FormattingEnabled = true;
			this.comboBox_HPos.Items.AddRange(new object[] {
            "Left external",
            "Middle external",
            "Right external",
            "Left internal",
            "Middle internal",
            "Right internal"});
			this.comboBox_HPos.Location = new System.Drawing.Point(290, 78);
			this.comboBox_HPos.Name = "comboBox_HPos";
			this.comboBox_HPos.Size = new System.Drawing.Size(166, 21);
			this.comboBox_HPos.TabIndex = 3;
			this.comboBox_HPos.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPos_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(287, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Testo";
			// 
			// textBox_Text
			// 
			this.textBox_Text.Location = new System.Drawing.Point(290, 29);
			this.textBox_Text.Name = "textBox_Text";
			this.textBox_Text.Size = new System.Drawing.Size(166, 20);
			this.textBox_Text.TabIndex = 5;
			this.textBox_Text.TextChanged += new System.EventHandler(this.textBox_Text_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(287, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(107, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Posizione Orizzontale";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(287, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Posizione Verticale";
			// 
			// comboBox_VPos
			// 
			this.comboBox_VPos.FormattingEnabled = true;
			this.comboBox_VPos.Items.AddRange(new object[] {
            "Up external",
            "Middle external",
            "Bottom external",
            "Up internal",
            "Middle internal",
            "Bottom internal"});
			this.comboBox_VPos.Location = new System.Drawing.Point(290, 128);
			this.comboBox_VPos.Name = "comboBox_VPos";
			this.comboBox_VPos.Size = new System.Drawing.Size(166, 21);
			this.comboBox_VPos.TabIndex = 7;
			this.comboBox_VPos.SelectedIndexChanged += new System.EventHandler(this.comboBox_VPos_SelectedIndexChanged);
			// 
			// pictureBox_Color
			// 
			this.pictureBox_Color.Location = new System.Drawing.Point(371, 170);
			this.pictureBox_Color.Name = "pictureBox_Color";
			this.pictureBox_Color.Size = new System.Drawing.Size(25, 22);
			this.pictureBox_Color.TabIndex = 11;
			this.pictureBox_Color.TabStop = false;
			// 
			// button_Color
			// 
			this.button_Color.Location = new System.Drawing.Point(290, 169);
			this.button_Color.Name = "button_Color";
			this.button_Color.Size = new System.Drawing.Size(75, 23);
			this.button_Color.TabIndex = 12;
			this.button_Color.Text = "Colore";
			this.button_Color.UseVisualStyleBackColor = true;
			this.button_Color.Click += new System.EventHandler(this.button_Color_Click);
			// 
			// button_Font
			// 
			this.button_Font.Location = new System.Drawing.Point(290, 208);
			this.button_Font.Name = "button_Font";
			this.button_Font.Size = new System.Drawing.Size(75, 23);
			this.button_Font.TabIndex = 13;
			this.button_Font.Text = "Font";
			this.button_Font.UseVisualStyleBackColor = true;
			this.button_Font.Click += new System.EventHandler(this.button_Font_Click);
			// 
			// button1
			// 
			this.button1.Image = global::Norrarel.Properties.Resources.Delete;
			this.button1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button1.Location = new System.Drawing.Point(94, 240);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 54);
			this.button1.TabIndex = 14;
			this.button1.Text = "Rimuovi";
			this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// fontDialog1
			// 
			this.fontDialog1.FontMustExist = true;
			// 
			// FormTags
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(468, 299);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button_Font);
			this.Controls.Add(this.button_Color);
			this.Controls.Add(this.pictureBox_Color);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboBox_VPos);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Text);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox_HPos);
			this.Controls.Add(this.button_AddNew);
			this.Controls.Add(this.button_Ok);
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormTags";
			this.Text = "Manager etichette";
			this.Load += new System.EventHandler(this.FormTags_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private TreeView treeView1;
		private Button button_Ok;
		private Button button_AddNew;
		private ComboBox comboBox_HPos;
		private Label label1;
		private TextBox textBox_Text;
		private Label label2;
		private Label label3;
		private ComboBox comboBox_VPos;
		private PictureBox pictureBox_Color;
		private Button button_Color;
		private Button button_Font;
		private Button button1;
		private FontDialog fontDialog1;
		/// <summary>
		/// Color picker window that is created once and reused. It is shown non-modally, so a
		/// chosen color reaches the selected tag later, through fc_ColorSelected.
		/// </summary>
		private FormColors fc;

		public FormTags()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Created here so that button_Color_Click can use it on the first click.
			fc = new FormColors();
			fc.ColorSelected += new System.Windows.Forms.ColorPicker.ColorSelectedEventHandler(fc_ColorSelected);
		}

		public delegate void ItemChangedDelegate();
		/// <summary>
		/// Raised at the end of every tree rebuild, including the one that SetTags triggers, so
		/// subscribers attached before SetTags also see the initial load.
		/// </summary>
		public event ItemChangedDelegate ItemChangedEvent;

		/// <summary>
		/// Holds the caller's list reference without copying it, so Add and Remove here change the
		/// caller's list. It stays null until SetTags is called.
		/// </summary>
		List<Tag> Tags;

		public void SetTags(List<Tag> tags)
		{
			Tags = tags;

			UpdateValues();
		}
		public List<Tag> GetTags()
		{
			return Tags;
		}
	
		void UpdateValues()
		{
			PopulateNewTreeViewTags();
		}
		private void PopulateNewTreeViewTags()
		{
			// The rebuild replaces every node, so top-level node indexes always follow list order.
			treeView1.Nodes.Clear();
			treeView1.Indent = 5;

			TreeNode tn;
			foreach (Tag ut in Tags)
			{
				// Each tag becomes a top-level node with four Level 1 children in a fixed order:
				// color, H position, V position and font.
				tn = new TreeNode(ut.text);
				tn.Nodes.Add("Color: " + ut.Color.Name + " (A=" + ut.Color.A + " R=" + ut.Color.R + " G=" + ut.Color.G + " B=" + ut.Color.B + ")");

				// Stays empty if PositionX holds none of the six listed values.
				string hpos = "";
				if(ut.PositionX == PositionX.Leftext) hpos = "Left ext";
				if(ut.PositionX == PositionX.Middleext) hpos = "Middle ext";
				if(ut.PositionX == PositionX.Rightext) hpos = "Right ext";
				if(ut.PositionX == PositionX.Leftint) hpos = "Left int";
				if(ut.PositionX == PositionX.Middleint) hpos = "Middle int";
				if(ut.PositionX == PositionX.Rightint) hpos = "Right int";
				tn.Nodes.Add("H Position: " + hpos);

				string vpos = "";
				if(ut.PositionY == PositionY.Bottomext) vpos = "Bottom ext";
				if(ut.PositionY == PositionY.Middleext) vpos = "Middle ext";
				if(ut.PositionY == PositionY.Topext) vpos = "Top ext";
				if(ut.PositionY == PositionY.Bottomint) vpos = "Bottom int";
				if(ut.PositionY == PositionY.Middleint) vpos = "Middle int";
				if(ut.PositionY == PositionY.Topint) vpos = "Top int";
				tn.Nodes.Add("V Position: " + vpos);

				tn.Nodes.Add(ut.Font.ToString());

				// The node keeps the Tag reference, and every handler reads it back to change the
				// tag.
				tn.Tag = ut;

				treeView1.Nodes.Add( tn);
			}

			// remove doppioni inexsistenti
			{
				// Drops top-level nodes whose text matches no tag's text. Matching is by text
				// only, so tags with the same text all count as present.
				List<TreeNode> tntoberemoved = new List<TreeNode>();
				foreach (TreeNode tnode in treeView1.Nodes)
				{// controllo che non esista effettivamente un banner con il nome esistente
					bool tonext = false;
					foreach (Tag ut in Tags)
					{
						if(tnode.Text == ut.text)
						{
							tonext = true; break;
						}
					}

					if(!tonext) tntoberemoved.Add(tnode);
				}

				foreach (TreeNode tnode in tntoberemoved)
				{
					treeView1.Nodes.Remove(tnode);
				}

				if(ItemChangedEvent != null) ItemChangedEvent();
			}
			// fine
		}

		private void button_Ok_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Child detail lines carry no Tag, so only top-level nodes load the editors.
			if (e.Node.Level > 0) return; // non può fare nulla con i rami secondari

			Tag s = e.Node.Tag as Tag;
			// Assigning the text box and combo boxes raises their change handlers, which write the
			// values back into this same Tag and rebuild the tree.
			textBox_Text.Text = s.text;
			if(s.PositionX == PositionX.Leftext) comboBox_HPos.SelectedIndex = 0;
			if(s.PositionX == PositionX.Middleext) comboBox_HPos.SelectedIndex = 1;
			if(s.PositionX == PositionX.Rightext) comboBox_HPos.SelectedIndex = 2;
			if(s.PositionX == PositionX.Leftint) comboBox_HPos.SelectedIndex = 3;
			if(s.PositionX == PositionX.Middleint) comboBox_HPos.SelectedIndex = 4;
			if(s.PositionX == PositionX.Rightint) comboBox_HPos.SelectedIndex = 5;
			// Combo index 0 ("Up external") corresponds to PositionY.Topext.
			if(s.PositionY == PositionY.Topext) comboBox_VPos.SelectedIndex = 0;
			if(s.PositionY == PositionY.Middleext) comboBox_VPos.SelectedIndex = 1;
			if(s.PositionY == PositionY.Bottomext) comboBox_VPos.SelectedIndex = 2;
			if(s.PositionY == PositionY.Topint) comboBox_VPos.SelectedIndex = 3;
			if(s.PositionY == PositionY.Middleint) comboBox_VPos.SelectedIndex = 4;
			if(s.PositionY == PositionY.Bottomint) comboBox_VPos.SelectedIndex = 5;
			pictureBox_Color.BackColor = s.Color;
		}

		private void fc_ColorSelected(object sender, System.Windows.Forms.ColorPicker.ColorSelectedEventArgs e)
		{
			pictureBox_Color.BackColor = e.ColorSelected;

			if(treeView1.SelectedNode != null)
			{
				// The tree has only two levels, so moving up once from a child always reaches the
				// tag node.
				if(treeView1.SelectedNode.Level == 1)
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;

				if(treeView1.SelectedNode.Level == 0)
				{
					(treeView1.SelectedNode.Tag as Tag).Color = e.ColorSelected;

					// The index is taken before the rebuild because the rebuild replaces every
					// node. For example, after editing the third tag, index 2 selects the new
					// Nodes[2].
					int index = treeView1.Nodes.IndexOf(treeView1.SelectedNode);
					PopulateNewTreeViewTags();

					treeView1.SelectedNode = treeView1.Nodes[index];
					treeView1.SelectedNode.Expand();
				}
			}
		}

		private void button_Color_Click(object sender, EventArgs e)
		{
			// Seeds the picker with the current swatch and places it at the top-right corner of
			// the Color button, in screen coordinates.
			fc.Color = pictureBox_Color.BackColor;
			fc.Location = this.PointToScreen(new Point(button_Color.Right, button_Color.Top));
			// Shown only if hidden. The picker is non-modal, so this method returns before any
			// color is chosen.
			if(!fc.Visible) fc.Show();
		}

		private void textBox_Text_TextChanged(object sender, EventArgs e)
		{
			if(treeView1.SelectedNode != null)
			{
				if(treeView1.SelectedNode.Level == 1)
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;

				if(treeView1.SelectedNode.Level == 0)
				{
					(treeView1.SelectedNode.Tag as Tag).text = textBox_Text.Text;

					int index = treeView1.Nodes.IndexOf(treeView1.SelectedNode);
					PopulateNewTreeViewTags();

					treeView1.SelectedNode = treeView1.Nodes[index];
					treeView1.SelectedNode.Expand();
				}
			}
		}

		private void comboBox_HPos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(treeView1.SelectedNode != null)
			{
				if(treeView1.SelectedNode.Level == 1)
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;

				if(treeView1.SelectedNode.Level == 0)
				{
					// Leftext remains when SelectedIndex is -1 or outside 0 to 5.
					PositionX px = PositionX.Leftext;
					if(comboBox_HPos.SelectedIndex == 0) px = PositionX.Leftext;
					if(comboBox_HPos.SelectedIndex == 1) px = PositionX.Middleext;
					if(comboBox_HPos.SelectedIndex == 2) px = PositionX.Rightext;
					if(comboBox_HPos.SelectedIndex == 3) px = PositionX.Leftint;
					if(comboBox_HPos.SelectedIndex == 4) px = PositionX.Middleint;
					if(comboBox_HPos.SelectedIndex == 5) px = PositionX.Rightint;

					(treeView1.SelectedNode.Tag as Tag).PositionX = px;

					int index = treeView1.Nodes.IndexOf(treeView1.SelectedNode);
					PopulateNewTreeViewTags();

					treeView1.SelectedNode = treeView1.Nodes[index];
					treeView1.SelectedNode.Expand();
				}
			}
		}

		private void comboBox_VPos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(treeView1.SelectedNode != null)
			{
				if(treeView1.SelectedNode.Level == 1)
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;

				if(treeView1.SelectedNode.Level == 0)
				{
					// Bottomext remains when SelectedIndex is -1 or outside 0 to 5.
					PositionY py = PositionY.Bottomext;
					if(comboBox_VPos.SelectedIndex == 0) py = PositionY.Topext;
					if(comboBox_VPos.SelectedIndex == 1) py = PositionY.Middleext;
					if(comboBox_VPos.SelectedIndex == 2) py = PositionY.Bottomext;
					if(comboBox_VPos.SelectedIndex == 3) py = PositionY.Topint;
					if(comboBox_VPos.SelectedIndex == 4) py = PositionY.Middleint;
					if(comboBox_VPos.SelectedIndex == 5) py = PositionY.Bottomint;

					(treeView1.SelectedNode.Tag as Tag).PositionY = py;

					int index = treeView1.Nodes.IndexOf(treeView1.SelectedNode);
					PopulateNewTreeViewTags();

					treeView1.SelectedNode = treeView1.Nodes[index];
					treeView1.SelectedNode.Expand();
				}
			}
		}

		private void button_Font_Click(object sender, EventArgs e)
		{
			if(treeView1.SelectedNode != null)
			{
				if(treeView1.SelectedNode.Level == 1)
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;

				if(treeView1.SelectedNode.Level == 0)
				{
					fontDialog1.Font = (treeView1.SelectedNode.Tag as Tag).Font;
					// The font changes only on OK. The clone gives the tag its own Font instance,
					// separate from the dialog's.
					if(fontDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						(treeView1.SelectedNode.Tag as Tag).Font = (System.Drawing.Font)fontDialog1.Font.Clone();

						int index = treeView1.Nodes.IndexOf(treeView1.SelectedNode);
						PopulateNewTreeViewTags();

						treeView1.SelectedNode = treeView1.Nodes[index];
						treeView1.SelectedNode.Expand();
					}
				}
			}
		}

		private void button_AddNew_Click(object sender, EventArgs e)
		{
			// A new tag gets fixed defaults: the text "Text", a 14-point generic serif font,
			// black, right external and top external.
			Tag t = new Tag();
			t.text = "Text";
			t.Font = new Font(FontFamily.GenericSerif, 14);
			t.Color = Color.Black;
			t.PositionX = PositionX.Rightext;
			t.PositionY = PositionY.Topext;

			Tags.Add(t);
			PopulateNewTreeViewTags();

			// The new tag was appended to the list, so it is the last top-level node after the
			// rebuild.
			treeView1.SelectedNode = treeView1.Nodes[treeView1.Nodes.Count - 1];
		}

		private void button1_Click(object sender, EventArgs e)
		{
			if(treeView1.SelectedNode != null)
			{
				if(treeView1.SelectedNode.Level == 1)
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;

				if(treeView1.SelectedNode.Level == 0)
				{
					// Removes the tag by reference. After the rebuild no node is selected.
					Tags.Remove(treeView1.SelectedNode.Tag as Tag);
					PopulateNewTreeViewTags();
				}
			}
		}

		private void FormTags_Load(object sender, EventArgs e)
		{// add event
			// Only the form's direct child controls get the handler. F1 on any of them, or on the
			// form, opens the TAGS help category.
			foreach (Control c in this.Controls)
			{
				c.HelpRequested += new HelpEventHandler(Form_HelpRequested);
			}
			this.HelpRequested += new HelpEventHandler(Form_HelpRequested);
		}
		private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "TAGS"));
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The picker is owned by this form, so it is disposed here along with the designer
				// components.
				fc.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
