/*
 * Holds 3×3 integer kernels together with three companion values, sum, offset and mult, which
 * callers read through the getters. ConvMatrix owns the grid and can reset it to an identity
 * kernel or fill it with one value. FilterMatrix3_3 adds presets that each overwrite all nine
 * cells and then set sum, offset and mult together, so a preset leaves no trace of the previous
 * one. In every preset, sum equals the total of the nine weights, and the zero-total kernels (edge
 * detect and both Sobel presets) are the ones that get offset 1.
 */
namespace Norrarel
{
    public class ConvMatrix
    {
        /// <summary>
        /// Kernel weights, indexed [first, second] from 0 to 2; the field is public, so callers can
        /// change cells without sum being updated.
        /// </summary>
        public int[,] conv;
        protected int sum;
        protected int offset;
        protected int mult;

        /// <summary>
        /// Starts with an all-zero kernel; sum keeps its default of 0 until a setter runs.
        /// </summary>
        public ConvMatrix()
        {
            conv = new int[3, 3];
            offset = 0;
            mult = 0;
        }

        public int getsum()
        {
            return sum;
        }

        public int getmult()
        {
            return mult;
        }

        public int getoffset()
        {
            return offset;
        }

        /// <summary>
        /// Resets to the identity kernel, where only the centre cell [1,1] is 1, so sum is 1; mult
        /// is 0 here, unlike in the derived presets.
        /// </summary>
        public void setneutral()
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    conv[j, i] = 0;
                }
            }
            conv[1, 1] = 1;
            sum = 1;
            offset = 0;
            mult = 0;
        }

        /// <summary>
        /// Fills all nine cells with the same value and sets sum to nine times it; for value 2,
        /// every cell is 2 and sum is 18.
        /// </summary>
        public void setall(int value)
        {
            sum = 0;

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    sum += value;
                    conv[j, i] = (byte)value;
                }
            }
            offset = 0;
            mult = 0;
        }
        /// <summary>
        /// Recomputes sum as the total of the nine cells, for example 9 for the blur kernel.
        /// </summary>
        private void dosum()
        {
            sum = 0;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    sum += conv[j, i];
                }
            }
        }
    }

    public class FilterMatrix3_3 : ConvMatrix
    {
        /// <summary>
        /// The base constructor has already allocated a grid; this one allocates again, loads the
        /// identity kernel, then raises mult from the 0 that setneutral leaves to 1.
        /// </summary>
        public FilterMatrix3_3()
        {
            conv = new int[3, 3];
            setneutral();
            offset = 0;
            mult = 1;
        }

        /// <summary>
        /// The weights total 5 − 4 × 1 = 1, matching sum.
        /// </summary>
        public void setsharpen() // Il filtro Sharpen
        {
            conv[0, 0] = 0;
            conv[0, 1] = -1;
            conv[0, 2] = 0;
            conv[1, 0] = -1;
            conv[1, 1] = 5;
            conv[1, 2] = -1;
            conv[2, 0] = 0;
            conv[2, 1] = -1;
            conv[2, 2] = 0;
            sum = 1;
            offset = 0;
            mult = 1;
        }

        /// <summary>
        /// A centre of 9 against eight −1 neighbours gives a total of 1, matching sum.
        /// </summary>
        public void setsharpen1()
        {
            conv[0, 0] = -1;
            conv[0, 1] = -1;
            conv[0, 2] = -1;
            conv[1, 0] = -1;
            conv[1, 1] = 9;
            conv[1, 2] = -1;
            conv[2, 0] = -1;
            conv[2, 1] = -1;
            conv[2, 2] = -1;
            sum = 1;
            offset = 0;
            mult = 1;
        }

        /// <summary>
        /// Nine ones, so sum is 9.
        /// </summary>
        public void setblur() // il filtro Blur
        {
            conv[0, 0] = 1;
            conv[0, 1] = 1;
            conv[0, 2] = 1;
            conv[1, 0] = 1;
            conv[1, 1] = 1;
            conv[1, 2] = 1;
            conv[2, 0] = 1;
            conv[2, 1] = 1;
            conv[2, 2] = 1;
            sum = 9;
            offset = 0;
            mult = 1;
        }

        /// <summary>
        /// Uses a mult of 3 when the caller gives none.
        /// </summary>
        public void setedgedetect()
        {
            setedgedetect(3);
        }

        public void setedgedetect(int multfact)
        {
            // The weights total 4 × 1 − 4 = 0; like the Sobel presets, this zero-total kernel gets
            // offset 1, and mult comes from the argument.
            conv[0, 0] = 0;
            conv[0, 1] = 1;
            conv[0, 2] = 0;
            conv[1, 0] = 1;
            conv[1, 1] = -4;
            conv[1, 2] = 1;
            conv[2, 0] = 0;
            conv[2, 1] = 1;
            conv[2, 2] = 0;
            sum = 0;
            offset = 1;
            mult = multfact;
        }

        /// <summary>
        /// The weights total −2 − 1 − 1 + 1 + 1 + 1 + 2 = 1, matching sum.
        /// </summary>
        public void setemboss() // il filtro emboss
        {
            conv[0, 0] = -2;
            conv[0, 1] = -1;
            conv[0, 2] = 0;
            conv[1, 0] = -1;
            conv[1, 1] = 1;
            conv[1, 2] = 1;
            conv[2, 0] = 0;
            conv[2, 1] = 1;
            conv[2, 2] = 2;
            sum = 1;
            offset = 0;
            mult = 1;
        }

        /// <summary>
        /// Corners of 1, edges of 2 and a centre of 4 give 4 + 8 + 4 = 16, matching sum.
        /// </summary>
        public void setgaussianblur()
        {
            conv[0, 0] = 1;
            conv[0, 1] = 2;
            conv[0, 2] = 1;
            conv[1, 0] = 2;
            conv[1, 1] = 4;
            conv[1, 2] = 2;
            conv[2, 0] = 1;
            conv[2, 1] = 2;
            conv[2, 2] = 1;
            sum = 16;
            offset = 0;
            mult = 1;
        }

        /// <summary>
        /// Only the four corners carry weight, 4 × 3 = 12, matching sum.
        /// </summary>
        public void setgaussianblur1()
        {
            conv[0, 0] = 3;
            conv[0, 1] = 0;
            conv[0, 2] = 3;
            conv[1, 0] = 0;
            conv[1, 1] = 0;
            conv[1, 2] = 0;
            conv[2, 0] = 3;
            conv[2, 1] = 0;
            conv[2, 2] = 3;
            sum = 12;
            offset = 0;
            mult = 1;
        }
        /// <summary>
        /// Rows of 1, 2, 1 and −1, −2, −1 cancel to a total of 0, so sum is 0 and offset is 1;
        /// setsobelv holds the same kernel with the two indices swapped.
        /// </summary>
        public void setsobelh()
        {
            conv[0, 0] = 1;
            conv[0, 1] = 2;
            conv[0, 2] = 1;
            conv[1, 0] = 0;
            conv[1, 1] = 0;
            conv[1, 2] = 0;
            conv[2, 0] = -1;
            conv[2, 1] = -2;
            conv[2, 2] = -1;
            sum = 0;
            offset = 1;
            mult = 1;
        }

        public void setsobelv()
        {
            conv[0, 0] = 1;
            conv[0, 1] = 0;
            conv[0, 2] = -1;
            conv[1, 0] = 2;
            conv[1, 1] = 0;
            conv[1, 2] = -2;
            conv[2, 0] = 1;
            conv[2, 1] = 0;
            conv[2, 2] = -1;
            sum = 0;
            offset = 1;
            mult = 1;
        }

        /// <summary>
        /// The diagonal of 1, 1 and −1 totals 1, matching sum.
        /// </summary>
        public void setemboss1()
        {
            conv[0, 0] = 1;
            conv[0, 1] = 0;
            conv[0, 2] = 0;
            conv[1, 0] = 0;
            conv[1, 1] = 1;
            conv[1, 2] = 0;
            conv[2, 0] = 0;
            conv[2, 1] = 0;
            conv[2, 2] = -1;
            sum = 1;
            offset = 0;
            mult = 1;
        }
    }
}
