/*
 * A user control that shows one editing panel for a single selected shape and passes that panel's
 * events to its own subscribers. RefreshContent with a list empties the control for a null or
 * empty list. For exactly one shape, it reuses a child editor whose shape has the same ID, or else
 * builds a new editor chosen by the shape's runtime type, wires its events and hands it the shape.
 * A list of two or more shapes leaves the existing children alone and only repaints.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel
{
    public class ShapeViewManager : UserControl
    {
        private IContainer components;

        public delegate void ItemChangedDelegate();
        public event ItemChangedDelegate ItemChangedEvent;

        public delegate Point ItemMeasureTransformDelegate( Point orig );
        /// <summary>
        /// Subscribers map a point to a new one; when nobody subscribes, the forwarding handler
        /// returns the point unchanged.
        /// </summary>
        public event ItemMeasureTransformDelegate ItemMeasureEvent;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }

            base.Dispose( disposing );
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "ShapeViewManager";
            this.Size = new System.Drawing.Size( 200, 543 );
            this.ResumeLayout( false );
        }

        #endregion

        public ShapeViewManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks each child that is an IShapeCommonInterface to reload its own shape; other child
        /// controls are skipped.
        /// </summary>
        public void RefreshContent( )
        {
            for( int i = 0; i < this.Controls.Count; i++ )
            {
		if( this.Controls[i] as IShapeCommonInterface  != null )
                {
                    (this.Controls[i] as IShapeCommonInterface as IShapeCommonInterface).RefreshContent();
                }
            }
        }

        public void RefreshContent( List< IShape > ShapeList )
        {   // From IShape to specialized usercontrols
            this.SuspendLayout();
            if( ShapeList == null || ShapeList.Count == 0 )
            {   // Clean the view 
                this.Controls.Clear();
            }
            else if( ShapeList.Count == 1 )
            {   // Creates the specific controls
                IShapeCommonInterface commonInterface = FindICommonInterface( ShapeList[ 0 ].GetID() );

                // When no child matches the shape's ID, the old children belong to another shape,
                // so they are removed before a fresh editor is built below.
                if( commonInterface == null || CountCommonInterface() > 1 )
                {   // Clean the view
                    this.Controls.Clear();
                }

                if( commonInterface == null )
		{   // If the object can not be reused, create one
                    // The editor type follows the shape's runtime type; a shape that is neither
                    // CustomSymbol nor CurveLine gets the generic IShapeCommonInterface control.
                    if( ShapeList[ 0 ] as CustomSymbol != null )
                    {
                        commonInterface = new UCustomSymbol();
                    }
                    else if( ShapeList[ 0 ] as CurveLine != null )
	            {
                        commonInterface = new UCurveLine();
                    }	
                    else
		    {
                        commonInterface = new IShapeCommonInterface();
                    }

                    commonInterface.Dock = DockStyle.Fill;
                    // Events are wired only when an editor is created, so a reused editor is never
                    // subscribed twice and never forwards the same event twice.
                    commonInterface.ItemChangedEvent += new IShapeCommonInterface.ItemChangedDelegate(CommInterface_ItemChangedEvent);
                    commonInterface.ItemMeasureEvent += new IShapeCommonInterface.ItemMeasureTransformDelegate( CommInterface_ItemMeasureEvent );
                    this.Controls.Add( commonInterface as UserControl );
                }

                // Runs for reused and new editors alike, so a reused editor picks up the current
                // shape instance that has the matching ID.
                commonInterface.SetShape( ShapeList[ 0 ] );
                commonInterface.RefreshContent();
            }

            // Pairs with SuspendLayout on every path; Invalidate(true) also marks the children,
            // and Refresh repaints at once.
            this.ResumeLayout();
            this.Invalidate( true );
            this.Refresh();
        }

        private Point CommInterface_ItemMeasureEvent( Point orig )
        {
            if( ItemMeasureEvent != null )
            {
                return ItemMeasureEvent( orig );
            }

            return orig;
        }

        private void CommInterface_ItemChangedEvent()
        {
            if( ItemChangedEvent != null )
            {
                ItemChangedEvent();
            }
        }

        /// <summary>
        /// Scans the children in order and returns the first editor whose shape ID equals ShapeID,
        /// or null if none matches.
        /// </summary>
        private IShapeCommonInterface FindICommonInterface( string ShapeID )
        {
            for( int i = 0; i < this.Controls.Count; i++ )
            {
                if( this.Controls[ i ] as IShapeCommonInterface != null )
                {
                    IShapeCommonInterface common = this.Controls[ i ] as IShapeCommonInterface;
                    IShape iShape = common.GetShape();
                    if( iShape.GetID() == ShapeID )
                    {   // same ShapeID then we found
                        return common;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Counts only editor children, which decides whether a matched editor can stay.
        /// </summary>
        private int CountCommonInterface()
        {
            int count = 0;
            for( int i = 0; i < this.Controls.Count; i++ )
            {
                if( this.Controls[ i ] as IShapeCommonInterface != null )
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Removes every child, so the next single-shape refresh builds a new editor.
        /// </summary>
        public void ClearContent()
        {
            this.Controls.Clear();
        }
    }
}
