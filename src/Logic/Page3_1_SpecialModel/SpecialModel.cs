/*
 * Holds user-entered enclosure dimensions (Height, Width, Deep) plus an index, as plain integers
 * that start at 0; the setters accept any value, including zero or negative ones.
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

        private int index;

        public int Index
        {
            get{ return index; }
            set{ index = value; }
        }


        

    }
}
