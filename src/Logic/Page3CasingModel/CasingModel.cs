/*
 * Holds one integer index for the casing step, 0 until set.
 */
using System;

namespace AlvaLor.Logic.Page3CasingModel
{
    public class CasingModel
    {

        private int index;

        public int Index
        {
            get{ return index; }
            set{ index = value; }
        }


    }
}
