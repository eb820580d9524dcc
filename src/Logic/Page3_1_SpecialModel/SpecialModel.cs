/*
 * Holds user-entered enclosure dimensions (Height, Width, Deep), as plain integers that start at 0,
 * plus the k-factor picker's index, -1 until set; the setters accept any value, including zero or
 * negative ones.
 */
using System;

namespace AlvaLor.Logic.Page3_1_SpecialModel
{
    public class SpecialModel
    {
        private int height;
        private int width;
        private int deep;

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public int Width
        {
            get { return width; }
            set{ width = value; }
        }

        public int Deep
        {
            get { return deep; }
            set{ deep = value; }
        }

        private int index = -1;

        public int Index
        {
            get{ return index; }
            set{ index = value; }
        }


        

    }
}
