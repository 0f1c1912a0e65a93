/*
 * Declares the contract for a shape that can be drawn, selected and transformed: painting with
 * Draw and Drawgp, hit testing against a point or a rectangle, mouse-driven editing, transforms
 * that include an arbitrary Matrix, and stream serialization. ICloneable makes cloning part of the
 * contract.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using Norrarel.QuadroDrawer;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing.Design;





namespace Norrarel
{
    public interface IShape : ICloneable
    {
        void Draw(Graphics g);

        void Drawgp(Graphics g);

        void Select(bool sel);

        void Hover();

        bool IsSelected();

        bool IsCreating();

        string GetID();

        void SetID(string ID);

        PointF Location { get; set; }

        float Rotation { get; set; }

        string Name { get; set; }

        Pen Normalpen { get; set; }

        bool Filled { get; set; }

        Brush Fillbrush { get; set; }

        int FillBrushAngle { get; set; }

        List<Tag> Tag { get; set; }

        bool IsOwner(PointF location);

        bool IsOwner(RectangleF location);

        Rectangle GetBounds();

        RectangleF GetBoundsF();

        void MouseDown(MouseEventArgs e);

        void MouseMove(MouseEventArgs e);

        void Move(PointF move, PointF MouseCordinates, PointF MouseRef);

        void Scale(PointF move, PointF MouseCordinates, PointF MouseRef);

        /// <summary>
        /// Rotate and RotateAt each come in a pointer-driven form, taking a centre plus mouse
        /// points, and in an integer-degree form; of the degree forms, only RotateAt takes a
        /// centre.
        /// </summary>
        void Rotate(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef);

        void RotateAt(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef);

        void Rotate(int Degree);

        void RotateAt(int Degree, PointF Centre);

        void Mirror(bool xaxis, bool yaxis);

        void MatrixTransform(Matrix matr);

        /// <summary>
        /// The formatter is passed by ref, so an implementation may replace the caller's formatter
        /// instance.
        /// </summary>
        void Serialize(Stream myStream, ref IFormatter formatter);

        void DeSerialize(Stream myStream, ref IFormatter formatter);

        bool DetectScaleOver(PointF e);

    }
}
